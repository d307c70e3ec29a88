/*
 * Opens a notification's link in a browser hosted by a new, non-modal window that is centred on
 * screen and owned by the caller's window. The isPt flag only decides whether the browser is built
 * with DispatchType.Important as well as DispatchType.Web.
 */
using System.Windows;
using Privotec.Sdk.WebIntegration;
using Privotec.UI.Controls;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 弹窗: 查看详情的网页窗
    /// </summary>
    public partial class NotificationPopu
    {
        /// <summary>
        /// 在网页窗里打开消息的链接; 平台自己的页面 (isPt) 可以调用程序的功能, 其他页面只作网页浏览
        /// </summary>
        private void ShowWebDialog(string url, bool isPt, Window ownerWindow)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            var web_window = new PrivotecWindow(true, false);
            web_window.EnableEscapeQuit();
            var browser = isPt ? new CefWPFBrowser(DispatchType.Web, DispatchType.Important) : new CefWPFBrowser(DispatchType.Web);
            browser.Url = url;
            browser.Background = System.Windows.Media.Brushes.White;
            web_window.Content = browser;
            web_window.Width = 900;
            web_window.Height = 620;
            web_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            web_window.Owner = ownerWindow;
            // Ties the browser's CefDisposed call to the window's Closed event, so the browser is
            // released however its window is closed.
            web_window.Closed += (sender, e) => browser.CefDisposed();
            web_window.Show();
        }
    }
}
