/*
 * Test control built in code: a docked strip holding a button and a path TextBox. Clicking the
 * button builds five sample NotifyData items of different NotificationTypes and opens a separate
 * NotificationPopu for each one. The TextBox is static and shared by every instance, so each new
 * page moves it into its own panel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Privotec.BusinessModule;
using Privotec.Core.Protocols;
using Privotec.Sdk;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;


namespace Privotec.BusinessModule
{
    public class OtherTestPage : UserControl
    {
        Button btn_Test = null;
        DockPanel panel_button = null;
        /// <summary>
        /// A single TextBox for all instances, so its text survives when a new page is created.
        /// </summary>
        static TextBox Pathbox = new TextBox { Width = 300, Margin = new Thickness(10, 0, 0, 0), Height = 27 };
        DockPanel MainPanel = null;

        #region 页面初始化
        public OtherTestPage()
        {
            btn_Test = new Button { Content = "弹窗测试", Margin = new Thickness(10, 5, 10, 5), VerticalAlignment = VerticalAlignment.Center };
            panel_button = new DockPanel { LastChildFill = false };
            MainPanel = new DockPanel { LastChildFill = true, VerticalAlignment = VerticalAlignment.Top };
            btn_Test.Click += Btn_Test_Click;

            panel_button.AddChild(btn_Test, Dock.Left);
            // A WPF element can have only one logical parent, so the box is detached from the
            // previous page's DockPanel before it is added here. The cast assumes that parent is a
            // DockPanel, which holds for boxes placed by this constructor.
            if (Pathbox.Parent != null)
            {
                var _dpPathbox = Pathbox.Parent as DockPanel;
                _dpPathbox.Children.Remove(Pathbox);
            }
            panel_button.AddChild(Pathbox, Dock.Left);
            panel_button.SetBackgroundKey(BrushKeys.F3);
            UserControlExtension.SetBackgroundKey(this, BrushKeys.F3);
            MainPanel.AddChild(panel_button, Dock.Top);
            // The Loaded handler is attached but has an empty body.
            this.Loaded += OtherTestPage_Loaded;
            this.Content = MainPanel;
        }

        private void OtherTestPage_Loaded(object sender, RoutedEventArgs e)
        {
        }


        #endregion 页面初始化


        //发送消息功能///
        #region 公告发送

        private void Btn_Test_Click(object sender, RoutedEventArgs e)
        {
            // Samples use different NotifyData constructor overloads (six or four arguments) to
            // exercise different field sets.
            NotifyData Notify1 = new NotifyData(NotificationTypes.TradeChance, "申购提醒", "今日新股：【彩讯股份300634】年后三剑齐发，快来一键搞定！", "", "", "1002");
            NotifyData Notify2 = new NotifyData(NotificationTypes.RealtimeAnalysis, "独家资金：今日主力买进前10股", "证监会昨日晚间表示次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低开9%、南都物业、华菱精工低开8%,次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低,次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低,证监会昨日晚间表示次新股积聚市场风险和泡沫,证监会昨日晚间表示次新股积聚市场风险和泡沫", "https://news.example/field/20180315/603428775.shtml#code=1A0001");
            NotifyData Notify3 = new NotifyData(NotificationTypes.SelfStockInfo, "【午间自选股公告】", "您的自选股龙津药业(002750)有新公告发布，快来看！", "https://news.example/field/20180315/603428775.shtml#code=1A0001");
            NotifyData Notify4 = new NotifyData(NotificationTypes.PrivotecPush, "独家资金：今日主力买进前10股", "证监会昨日晚间表示次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低开9%、南都物业、华菱精工低开8%,次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低,次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低", "https://news.example/field/20180315/603428775.shtml#code=1A0001");

            NotifyData Notify5 = new NotifyData(NotificationTypes.MustRead, "独家资金：今日主力买进前10股", "证监会昨日晚间表示次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低开9%、南都物业、华菱精工低开8%,次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低,次新股积聚市场风险和泡沫。次新股今日早盘开盘大幅杀跌，泰永长征、中科信低", "https://news.example/field/20180315/603428775.shtml#code=1A0001");

            // Each sample gets its own NotificationPopu instance, and the popups are started in
            // order 1 to 5.
            var popu1 = new NotificationPopu();
            popu1.StartPopu(Notify1);
            var popu2 = new NotificationPopu();
            popu2.StartPopu(Notify2);
            var popu3 = new NotificationPopu();
            popu3.StartPopu(Notify3);
            var popu4 = new NotificationPopu();
            popu4.StartPopu(Notify4);
            var popu5 = new NotificationPopu();
            popu5.StartPopu(Notify5);
        }

        #endregion 公告发送
    }
}
