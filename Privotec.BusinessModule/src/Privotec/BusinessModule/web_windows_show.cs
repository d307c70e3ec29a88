/*
 * Opens popup windows: one that hosts a browser for a given address, and one that shows a detail
 * control at a chosen screen point. Each instance holds at most one window of each kind and reuses
 * it while it is open. Closing a window clears the instance's references, so the next call creates
 * a fresh window. The detail popup must be created with ShowDetialWindow and then placed and shown
 * with SetPosition.
 */
using CefSharp;
using CefSharp.Wpf;
using Privotec.Core;
using Privotec.CompositeControl;
using Privotec.Sdk;
using Privotec.Sdk.WebIntegration;
using Privotec.UI.Controls;
using Privotec.Util;
using Serilog;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privotec.BusinessModule
{
    public class web_windows_show
    {
        private CefWPFBrowser cefWinform;
        private string current_url = string.Empty;
        public PrivotecWindow web_window = null;
        private static web_windows_show _limit_instance = new web_windows_show();
        private static web_windows_show _important_instance = new web_windows_show();
        public static OfflinedWarnWidget OfflinedPanel = new OfflinedWarnWidget();
        /// <summary>
        /// url must not be null, because its length is read. An empty address, or the one already
        /// shown, does nothing.
        /// </summary>
        public void show_cef_window(UserControl cn, string url, double width = 900, double height = 620)
        {
            if (url.Length == 0 || current_url == url) return;

            #region title
            var name = string.Empty;
            var c = cn.Content as DockPanel;
            // The window title is taken from the first Label found inside a DockPanel content;
            // otherwise it stays empty.
            if (cn.Content != null && (c = cn.Content as DockPanel) != null)
            {
                var lable = c.FindVisualChildren<Label>().FirstOrDefault();
                if (lable?.Content is string text)
                    name = text;
            }
            #endregion
            if (cefWinform == null)
            {
                var web_window = new PrivotecWindow(true, false);
                web_window.EnableEscapeQuit();
                cefWinform = new CefWPFBrowser(DispatchType.Web, DispatchType.Important, DispatchType.Limit) { Url = url };
                cefWinform.Background = System.Windows.Media.Brushes.White;
                web_window.Content = cefWinform;
                web_window.Width = width;
                web_window.Height = height;
                web_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                web_window.Owner = Window.GetWindow(cn);
                #region Focusable
                web_window.Focusable = true;
                web_window.Loaded += (sender2, e2) => {
                    FocusManager.SetFocusedElement(web_window, cefWinform);
                    web_window.BorderThickness = new System.Windows.Thickness(1);
                    web_window.SetTitleContent(name);
                    web_window.Title = name;
                };
                #endregion
                // Clearing current_url on close lets the same address open again in a new window.
                web_window.Closed += delegate { cefWinform?.CefDisposed(); cefWinform = null; web_window = null;  current_url = string.Empty; };
                web_window.Show();
            }
            else
            {
                // When a browser window is already open, it only navigates; its size, owner and
                // title stay as they were.
                cefWinform.nagevite(url);
            }
            current_url = url;
        }
        public void ShowDetialWindow(FrameworkElement cn, UserControl content, double width = 355, double height = 255, bool noResize = false)
        {
            // Builds the window only when none exists and does not show it; SetPosition shows it.
            if (web_window == null)
            {
                web_window = new PrivotecWindow(true, false);
                web_window.EnableEscapeQuit();
                web_window.Focus();
                web_window.Content = content;
                web_window.Width = width;
                web_window.WindowStartupLocation = WindowStartupLocation.Manual;
                web_window.Owner = Window.GetWindow(cn);
                web_window.SetShowInTaskbar(false);
                web_window.HideCaptionBar();
                if (noResize) web_window.ResizeMode = ResizeMode.NoResize;
                web_window.Loaded += (sender2, e2) => {
                    web_window.BorderThickness = new System.Windows.Thickness(1);
                    // The width is fixed by the caller, and the height grows to fit the content
                    // once the window has loaded.
                    web_window.SizeToContent = SizeToContent.Height;
                };
                // Detaching the content on close lets the same control be given to a later window,
                // since a WPF element can have only one parent.
                web_window.Closed += (sender3, e3) => { web_window.Content = null; web_window = null; };
            }
        }
        /// <summary>
        /// pt is in device pixels and is divided by dpi_scale for placement. The Content must be a
        /// RankControl, because its MinHeight is read.
        /// </summary>
        public void SetPosition(Point pt)
        {
            if (web_window == null) return;
            var ctrl = web_window.Content as RankControl;
            var newPt = new Point(pt.X / OS.dpi_scale, pt.Y / OS.dpi_scale);
            var wth = SystemParameters.PrimaryScreenWidth * OS.dpi_scale;
            var hth = SystemParameters.PrimaryScreenHeight * OS.dpi_scale;
            var itemHeight = ctrl.MinHeight + 2;
            // Opens to the left if a 264-pixel-wide panel would run past the right edge. Example
            // with dpi_scale 1.5 and a screen width of 1920: wth is 2880, pt.X of 2700 gives 2964,
            // so X becomes 1800 − 274 = 1526.
            if (pt.X + 264 > wth)
            {
                newPt.X = newPt.X - 264 - 10;
            }
            // If the panel would go past the bottom edge, it opens above the point instead, moved
            // up by MinHeight + 2.
            if (pt.Y + itemHeight > hth)
            {
                newPt.Y -= itemHeight;
            }
            web_window.Left = newPt.X;
            web_window.Top = newPt.Y;
            if (web_window.Visibility != Visibility.Visible) web_window.Show();
        }
    }
}
