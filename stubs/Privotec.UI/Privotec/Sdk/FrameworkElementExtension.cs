// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;

namespace Privotec.Sdk
{
    public static class FrameworkElementExtension
    {
        /// <summary>
        /// 元素所在的窗口
        /// </summary>
        public static Window GetOwnerWindow(this FrameworkElement element)
        {
            return Window.GetWindow(element);
        }
    }
}
