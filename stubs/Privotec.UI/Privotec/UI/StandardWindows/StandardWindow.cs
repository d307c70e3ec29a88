// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Privotec.UI.Controls;

namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 标准弹窗: 内容区 + 左右按钮, 结果是按下的按钮
    /// </summary>
    public class StandardWindow : PrivotecWindow
    {
        public StandardWindow() : base(false, false)
        {
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public new StandardDialogResult DialogResult { get; set; }

        /// <summary>
        /// 左 (确定) 按钮
        /// </summary>
        public Button BtnLeft { get; protected set; }

        public new StandardDialogResult ShowDialog()
        {
            base.ShowDialog();
            return this.DialogResult;
        }

        /// <summary>
        /// 按钮: 文字为空则不显示; 按下时记下结果并关闭
        /// </summary>
        protected Button MakeButton(string text, StandardDialogResult result)
        {
            var button = new Button { Content = text, MinWidth = 72, Margin = new Thickness(8, 0, 0, 0), Visibility = string.IsNullOrEmpty(text) ? Visibility.Collapsed : Visibility.Visible };
            button.Click += (s, e) =>
            {
                this.DialogResult = result;
                this.Close();
            };
            return button;
        }

        /// <summary>
        /// 外框: 内容 + 底部按钮
        /// </summary>
        protected Border Frame { get; } = new Border { Padding = new Thickness(16) };

        /// <summary>
        /// 取下外框 (交给调试工具展示)
        /// </summary>
        protected Border TakeFrame()
        {
            if (this.Content == this.Frame)
            {
                this.Content = null;
            }
            return this.Frame;
        }

        /// <summary>
        /// 视图模型每个文字属性一个编辑框, 改动写回视图模型后重建外观
        /// </summary>
        protected StackPanel MakeParaControls(object viewModel, System.Action rebuild)
        {
            var panel = new StackPanel();
            foreach (var property in viewModel.GetType().GetProperties())
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite)
                {
                    continue;
                }
                panel.Children.Add(new TextBlock { Text = property.Name, Margin = new Thickness(4, 4, 4, 0) });
                var box = new TextBox { Text = (string)property.GetValue(viewModel), Margin = new Thickness(4, 0, 4, 0) };
                box.TextChanged += (s, e) =>
                {
                    property.SetValue(viewModel, box.Text);
                    rebuild();
                };
                panel.Children.Add(box);
            }
            return panel;
        }

        /// <summary>
        /// 视图模型类名与已设属性的代码文字
        /// </summary>
        protected static Dictionary<string, string> MakeViewModelInfo(object viewModel)
        {
            var info = new Dictionary<string, string> { ["ClassName"] = viewModel.GetType().Name };
            foreach (var property in viewModel.GetType().GetProperties())
            {
                var value = property.GetValue(viewModel);
                if (value is string text)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        info[property.Name] = "\"" + text.Replace("\"", "\\\"") + "\"";
                    }
                }
                else if (value is bool flag)
                {
                    if (flag)
                    {
                        info[property.Name] = "true";
                    }
                }
                else if (value is System.Enum)
                {
                    info[property.Name] = value.GetType().Name + "." + value;
                }
            }
            return info;
        }
    }
}
