// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk
{
    /// <summary>
    /// 管理程序的布局窗口
    /// </summary>
    public static class LayoutWindowManager
    {
        /// <summary>主窗口; 程序建好第一个布局窗口后设置</summary>
        public static LayoutWindow PrimaryWindow { get; set; }

        /// <summary>打开着的布局窗口</summary>
        public static List<LayoutWindow> AllWindows { get; } = new List<LayoutWindow>();

        /// <summary>
        /// 为一个页面新建布局窗口; setPrimary 为真且还没有主窗口时它成为主窗口
        /// </summary>
        public static LayoutWindow MakeLayoutWindow(string pageName, bool setPrimary = true)
        {
            var window = new LayoutWindow();
            AllWindows.Add(window);
            if (setPrimary && PrimaryWindow == null)
            {
                PrimaryWindow = window;
            }
            return window;
        }

        public static void RemoveWindow(LayoutWindow window)
        {
            AllWindows.Remove(window);
            if (PrimaryWindow == window)
            {
                PrimaryWindow = null;
            }
        }

        /// <summary>鼠标所在的布局窗口; 找不到时为主窗口</summary>
        public static LayoutWindow GetWindowWithInCursor()
        {
            foreach (System.Windows.Window window in System.Windows.Application.Current?.Windows ?? new System.Windows.WindowCollection())
            {
                if (window is LayoutWindow layoutWindow && layoutWindow.IsMouseOver)
                {
                    return layoutWindow;
                }
            }
            return PrimaryWindow;
        }
    }
}
