// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Input;

namespace Privotec.UI.Controls
{
    public static class PrivotecWindowExtension
    {
        /// <summary>
        /// 按 Esc 关闭窗口
        /// </summary>
        public static void EnableEscapeQuit(this Window window)
        {
            window.PreviewKeyDown += (sender, e) =>
            {
                if (e.Key == Key.Escape)
                {
                    e.Handled = true;
                    window.Close();
                }
            };
        }
    

        /// <summary>
        /// 按住窗口任意处可拖动
        /// </summary>
        public static void EnableDragging(this Window window)
        {
            window.MouseLeftButtonDown += (sender, e) =>
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    window.DragMove();
                }
            };
        }

        public static void SetShowInTaskbar(this Window window, bool show)
        {
            window.ShowInTaskbar = show;
        }

        /// <summary>
        /// 不显示标题栏
        /// </summary>
        public static void HideCaptionBar(this PrivotecWindow window)
        {
            window.WindowStyle = WindowStyle.None;
        }

        /// <summary>
        /// 标题取资源里该键的文字; 没有这个资源时用键本身
        /// </summary>
        public static void SetTitleContentByKey(this PrivotecWindow window, string key)
        {
            var text = Application.Current?.TryFindResource(key) as string ?? key;
            window.SetTitleContent(text);
            window.Title = text;
        }
    }
}
