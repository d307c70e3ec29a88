/*
 * Builds the Hevo debug console, a tabbed window that gathers market, trade, log, test and tool
 * pages, including the HTTP replacement page. Two tabs are added only when
 * NewProtocol.CurrentToken is set while the constructor runs. Loading turns on quote debug
 * logging, starts the network page and installs a title bar with an always-on-top check box.
 * Closing turns that logging off and stops and clears the page, so the two handlers work as a
 * pair.
 */
using Privotec.UI;
using Privotec.UI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Privotec.Util;
using Privotec.Sdk.ModuleModel;
using Jalsavan.Sdk;

namespace Privotec.BusinessModule
{
    class MonitorWindow : PrivotecWindow
    {
        private PrivotecTabControl MainTab { get; }
        /// <summary>
        /// Kept as a field because the Loaded and Closing handlers start, stop and clear this page.
        /// </summary>
        NetWorkPage WorkPage;
        /// <summary>
        /// Kept so SelectionChanged can recognise the event tool tab by reference.
        /// </summary>
        private TabItem eventToolItem;
        public MonitorWindow() : base(true) 
        {
            MainTab = new PrivotecTabControl { Margin = new Thickness(0, 0, 0, 0) };
            WorkPage = new NetWorkPage();

            // Uses the style keyed by the PrivotecWindow type as a resource reference, so this
            // subclass picks up the base window style.
            this.SetResourceReference(StyleProperty, typeof(PrivotecWindow));
            this.Title = "Hevo控制台";
            {
                MainTab.Items.Add(new TabItem() { Header = "行情", Content = WorkPage });
            }
            {
                MainTab.Items.Add(new TabItem() { Header = "交易", Content = ModuleHost.CreatTradeWidget(TradeWidgetKeys.TradeCapturePackage) });
            }
            {
                // Checked only once, so a token obtained later does not add this tab to an
                // existing window.
                if(NewProtocol.CurrentToken != null)
                MainTab.Items.Add(new TabItem() { Header = "消息中心",Content = new NotificationCapturePage() });
            }
            {
                MainTab.Items.Add(new TabItem() { Header = "日志", Content = new LoggerPage() });
            }
            {
                if (NewProtocol.CurrentToken != null)
                    MainTab.Items.Add(new TabItem() { Header = "其他测试", Content = new OtherTestPage() });
            }
            {
                MainTab.Items.Add(new TabItem() { Header = "数据检测", Content = new PushJobPage() });
            }
            {
                MainTab.Items.Add(new TabItem() { Header = "加载日志", Content = new PerformancePage() });
            }
            {
                MainTab.Items.Add(new TabItem() { Header = "远航版图标", Content = new PrivotecIconPage() });
            }
            {
                MainTab.Items.Add(new TabItem() { Header = "账户分析", Content = ModuleHost.CreatTradeWidget(TradeWidgetKeys.AccountAnalyze)});
            }
            {
                MainTab.Items.Add(new TabItem() { Header = "Http替换", Content = new HttpUrlReplacePage() });
            }
            {
                eventToolItem = new TabItem() { Header = "事件注册分析", Content = new EventMessageToolPage() };
                MainTab.Items.Add(eventToolItem);
            }
            MainTab.SelectionChanged += MainTab_SelectionChanged;

            this.Closing += MonitorWindow_Closing;
            this.Loaded += MonitorWindow_Loaded;
            this.Content = MainTab;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Rebuilds the event tool page when its tab content is null; the constructor fills that
        /// content, so on a fresh window this does nothing.
        /// </summary>
        private void MainTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MainTab.SelectedItem == eventToolItem )
            {
                if(((TabItem)MainTab.SelectedItem).Content == null)
                {
                    ((TabItem)MainTab.SelectedItem).Content = new EventMessageToolPage();
                }
            }
        }

        private void MonitorWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Undoes what MonitorWindow_Loaded turned on, so debug logging does not continue after
            // the console closes.
            LogHelper.Quote.EnableDebugLog = false;
            WorkPage.Stop();
            WorkPage.Clear();
        }

        private void MonitorWindow_Loaded(object sender, RoutedEventArgs e)
        {
            LogHelper.Quote.EnableDebugLog = true;
            WorkPage.Start();
            {
                // Starts unchecked to match the window's default Topmost of false; the two
                // handlers keep Topmost in step with the box.
                CheckBox checkBox = new()
                {
                    Content = "置顶",
                    IsChecked = false,
                    Margin = new Thickness(10, 5, 10, 5),
                    VerticalAlignment = VerticalAlignment.Center,
                };
                checkBox.Checked += (o, i) => { this.Topmost = true; };
                checkBox.Unchecked += (o, p) => { this.Topmost = false; };
                // LastChildFill is false so the check box keeps its natural size instead of
                // stretching over the rest of the title area.
                DockPanel dockPanel = new DockPanel { LastChildFill = false };
                TextBlock textBlock = new TextBlock
                {
                    Text = "Hevo控制台",
                    VerticalAlignment = VerticalAlignment.Center,
                };
                dockPanel.AddChild(textBlock);
                dockPanel.AddChild(checkBox);
                this.SetTitleContent(dockPanel);
                PrivotecWindow.SetCanHitInTitle(dockPanel);
            }
        }
    }
}
