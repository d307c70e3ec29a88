// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;

namespace Privotec.Sdk
{
    /// <summary>
    /// 程序打开的窗口: 按键(窗口的 Tag, 否则标题)查找
    /// </summary>
    public class WindowsControlCenter
    {
        public static WindowsControlCenter instance { get; } = new WindowsControlCenter();

        /// <summary>
        /// 找打开着的窗口; 没有时为 null
        /// </summary>
        public Window GetWindow(string key)
        {
            if (Application.Current == null || string.IsNullOrEmpty(key)) return null;
            foreach (Window window in Application.Current.Windows)
            {
                if (window.Tag as string == key || window.Title == key)
                {
                    return window;
                }
            }
            return null;
        }
    }
}
