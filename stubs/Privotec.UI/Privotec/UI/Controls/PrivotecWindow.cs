// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 程序的窗口: 标题栏内容可替换
    /// </summary>
    public class PrivotecWindow : Window
    {
        public static readonly DependencyProperty CanHitInTitleProperty =
            DependencyProperty.RegisterAttached("CanHitInTitle", typeof(bool), typeof(PrivotecWindow), new PropertyMetadata(false));

        public PrivotecWindow() : this(true, true)
        {
        }

        public PrivotecWindow(bool canResize) : this(canResize, true)
        {
        }

        public PrivotecWindow(bool canResize, bool showInTaskbar)
        {
            this.ResizeMode = canResize ? ResizeMode.CanResize : ResizeMode.NoResize;
            this.ShowInTaskbar = showInTaskbar;
        }

        /// <summary>窗口的日志 (打开, 关闭)</summary>
        public static event System.Action<string> PrintLogEvent;

        protected override void OnClosed(System.EventArgs e)
        {
            PrintLogEvent?.Invoke("window closed: " + this.GetType().Name + " " + this.Title);
            base.OnClosed(e);
        }

        public void SetTitleContent(object content)
        {
            if (content is string title)
            {
                this.Title = title;
            }
        }

        /// <summary>
        /// 标题栏里的元素可以点击 (不作拖动区)
        /// </summary>
        public static void SetCanHitInTitle(UIElement element)
        {
            element.SetValue(CanHitInTitleProperty, true);
        }

        /// <summary>showCloseButton 为 false 时不显示关闭按钮</summary>
        public PrivotecWindow(bool canResize, bool showInTaskbar = true, bool showCloseButton = true) : this(canResize, showInTaskbar)
        {
            this.CloseButton.Visibility = showCloseButton ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>标题栏: 标题文字</summary>
        public class CaptionBarPart
        {
            public TextBlock Title { get; } = new TextBlock();
        }

        public CaptionBarPart CaptionBar { get; } = new CaptionBarPart();

        public Button MinimizeButton { get; } = new Button { Content = "-" };

        public Button MaximizeButton { get; } = new Button { Content = "□" };

        public Button CloseButton { get; } = new Button { Content = "×" };

        /// <summary>不显示最大化和最小化按钮(窗口也不能改变大小)</summary>
        /// <summary>
        /// 隐藏最小化按钮
        /// </summary>
        public void HideMInBtn()
        {
            MinimizeButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 标题栏文字
        /// </summary>
        public string title
        {
            get => CaptionBar.Title.Text;
            set => CaptionBar.Title.Text = value;
        }

        public void HideMaxAndMinBtn()
        {
            this.MinimizeButton.Visibility = Visibility.Collapsed;
            this.MaximizeButton.Visibility = Visibility.Collapsed;
            this.ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>释放面板里(逐层)所有可释放的模块</summary>
        public static void DisposeAllInWidget(Panel panel)
        {
            if (panel == null)
            {
                return;
            }
            foreach (var child in panel.Children)
            {
                if (child is Panel inner)
                {
                    DisposeAllInWidget(inner);
                }
                if (child is IDisposable disposable)
                {
                    disposable.Dispose();
                }
                else if (child is Privotec.Sdk.ModuleModel.Widget widget)
                {
                    widget.Dispose();
                }
            }
        }
    }
}
