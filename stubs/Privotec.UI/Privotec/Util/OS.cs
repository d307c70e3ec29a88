// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Media;

namespace Privotec.Util
{
    public static class OS
    {
        /// <summary>
        /// 主窗口的显示缩放比例 (设备像素/逻辑像素); 没有主窗口时为 1
        /// </summary>
        public static double dpi_scale
        {
            get
            {
                var window = Application.Current?.MainWindow;
                return window == null ? 1.0 : VisualTreeHelper.GetDpi(window).DpiScaleX;
            }
        }
    }
}
