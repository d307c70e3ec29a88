// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System;
using System.Runtime.InteropServices;

namespace Privotec.UI
{
    public static class ScreenHelper
    {
        [DllImport("user32.dll")]
        private static extern uint GetDpiForWindow(IntPtr hWnd);

        /// <summary>
        /// 窗口所在屏幕的缩放比例 (DPI/96); 取不到时为 1
        /// </summary>
        public static double SystemDpiScaling(IntPtr hWnd)
        {
            uint dpi = hWnd == IntPtr.Zero ? 0 : GetDpiForWindow(hWnd);
            return dpi == 0 ? 1.0 : dpi / 96.0;
        }

        /// <summary>鼠标位置(与 DPI 无关的单位)</summary>
        public static Point GetDpiAdaptiveMousePoint()
        {
            var window = Application.Current?.MainWindow;
            if (window == null)
            {
                return new Point(0, 0);
            }
            var relative = System.Windows.Input.Mouse.GetPosition(window);
            return new Point(window.Left + relative.X, window.Top + relative.Y);
        }

        /// <summary>点所在屏幕的工作区(与 DPI 无关的单位); 这里取主屏工作区</summary>
        public static Rect GetDpiAdaptiveWorkingAreaFromPoint(Point point)
        {
            return SystemParameters.WorkArea;
        }
    }
}
