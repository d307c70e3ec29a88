/*
 * Test page that sends the box's text as a subscription request through a trend or a watch push
 * subscriber and lists one line per result. Check lists a failed send at once. Any other result is
 * listed only when the static ReceiveResponseHandler is called, and that handler points at the
 * newest page's ShowResult.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 数据检测: 按请求报文订阅趋势或异动推送, 列出每次检测的结果
    /// </summary>
    public class PushJobPage : UserControl
    {
        /// <summary>
        /// 推送检测收到第一条推送后报告结果
        /// </summary>
        public static Action<SecurityPackage> ReceiveResponseHandler;

        private readonly ObservableCollection<string> _results = new ObservableCollection<string>();
        private readonly TextBox _tbMessage = new TextBox { Margin = new Thickness(4), MinWidth = 300 };

        public PushJobPage()
        {
            var btnTrend = new Button { Content = "趋势推送检测", Margin = new Thickness(4) };
            var btnWatch = new Button { Content = "异动推送检测", Margin = new Thickness(4) };
            btnTrend.Click += (s, e) => this.Check("趋势推送", new TrendPushDoSubcribe());
            btnWatch.Click += (s, e) => this.Check("异动推送", new WatchPushDoSubcribe());
            var bar = new DockPanel();
            DockPanel.SetDock(btnTrend, Dock.Right);
            DockPanel.SetDock(btnWatch, Dock.Right);
            bar.Children.Add(btnTrend);
            bar.Children.Add(btnWatch);
            bar.Children.Add(this._tbMessage);
            var root = new DockPanel();
            DockPanel.SetDock(bar, Dock.Top);
            root.Children.Add(bar);
            root.Children.Add(new ListBox { ItemsSource = this._results });
            this.Content = root;
            // Each new page overwrites the static handler, so only the last page built receives
            // reports, and the handler keeps that page reachable.
            ReceiveResponseHandler = this.ShowResult;
        }

        private void Check(string business, IPushDoSubcribe subcribe)
        {
            var package = new SecurityPackage(business, "订阅", this._tbMessage.Text, subcribe);
            subcribe.PushPackage(package);
            if (package._Result == ResultType.Fail)
            {
                this.ShowResult(package);
            }
        }

        private void ShowResult(SecurityPackage package)
        {
            // Invoke runs the add on the page's UI thread and blocks the caller until it is done,
            // so reports may come from any thread.
            this.Dispatcher.Invoke(() => this._results.Add($"{package._Business} {package._SendMessage}: {package._ResultString}"));
        }
    }
}
