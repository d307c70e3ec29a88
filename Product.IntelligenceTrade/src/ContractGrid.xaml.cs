/*
 * Builds a trading window that keeps a watch list, a chart group, a security header, a bid/ask
 * board, a brief board and a trade history on one selected security. The constructor creates and
 * places the widgets, then subscribes to keyboard-helper results and to the IPC manager's LinkCode
 * event. Both paths end in SetSecurity, which pushes the security to every dependent widget and
 * shows or hides the trade panels. When the grid is loaded, a default security is picked from the
 * SelfStock query. Dispose removes the two event subscriptions.
 */
using Privotec.Api.Quotes;
using Privotec.Base.Collections;
using Privotec.Core;
using Privotec.Core.HsfApi;
using Privotec.Core.IPC;
using Privotec.Interface;
using Privotec.Protocol.BusinessObjects;
using Privotec.Reader;
using Privotec.Sdk;
using Privotec.Sdk.ConsoleModule;
using Privotec.Sdk.HsfBusinessModel;
using Privotec.Sdk.IntelligenceTrade;
using Privotec.Sdk.MessageCenter;
using Privotec.Sdk.ModuleModel;
using Privotec.UI.Chart;
using Privotec.UI.Chart.MainChart;
using Privotec.UI.Chart.MainChart.MouseController;
using Privotec.UI.Chart.TradeCenter;
using Privotec.UI.Chart.TradeCenter.Agent7x24;
using Privotec.UI.Chart.TradeCenter.Agent7x24.HBus;
using Privotec.UI.Chart.TradeCenter.Agent7x24.HBus.JSBridge;
using Privotec.UI.Chart.TradeCenter.BrokerProvider;
using Privotec.UI.Chart.TradeCenter.BrokerProvider.HSTrade;
using Privotec.UI.Chart.TradeCenter.BrokerProvider.MarginTrade;
using Privotec.UI.Chart.TradeCenter.BrokerProvider.PlanTrade;
using Privotec.UI.Chart.TradeCenter.BrokerProvider.UserProxy;
using Privotec.UI.Chart.TradeCenter.BrokClass;
using Privotec.UI.Chart.TradeCenter.DataAdapter;
using Privotec.UI.Chart.TradeCenter.Mode;
using Privotec.UI.Chart.TradeCenter.View;
using Privotec.UI.Controls;
using Privotec.UI.TransformSign;
using Product.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static BusinessModule.FuntionalComponentHelper;

namespace Product.IntelligenceTrade
{
    public partial class ContractGrid : Grid, IDisposable
    {
        /// <summary>
        /// Each widget is created once in InitLayout and later retargeted together by SetSecurity,
        /// which casts each one to ISecuritySettable.
        /// </summary>
        private Widget _widgetSecurityList;
        private Widget _widgetChart;
        private Widget _widgetSecurityHeader;
        private Widget _widgetBidAskBoard;
        private Widget _widgetSecurityBriefBoard;
        private Widget _widgetTradeHistory;
        

        #region IDisposable Support

        /// <summary>
        /// Guards Dispose(bool) so repeated calls do nothing after the first.
        /// </summary>
        private bool disposedValue = false;

        #endregion IDisposable Support

        /// <summary>
        /// The host window, used to create widgets and to reach the keyboard command binding in
        /// both the constructor and Dispose.
        /// </summary>
        private LayoutWindow _window;

        public ContractGrid(LayoutWindow window)
        {
            // InitializeComponent must run before InitLayout, because InitLayout adds children to
            // the XAML-declared _gridSecurityHeader and _gridScrollViewer.
            InitializeComponent();

            _window = window;
            // _window is assigned first because InitLayout passes it to CreateWidget and
            // MakeChartGroup.
            InitLayout();

            // The keyboard helper reports its result through the keyboard_elf_result_cast command
            // bound to this window, which is handled by HandledKeyboardEvent.
            var keyboardElf = ModuleHost.CreateWidget(WidgetKeys.FutureKeyboardElf) as IKeyboardElf;
            keyboardElf.BindToWindow(window);
            ConsoleCommands.keyboard_elf_result_cast.GetCommandBinding(window).Executed += HandledKeyboardEvent;

            // External code changes arrive here; the static instance keeps a delegate to this grid
            // until Dispose removes it.
            IntelliTradeIPCManager.Instance.LinkCode += SetSecurity;

            //mouse Event
            _scrollViewer.AddHandler(MouseWheelEvent,
                new MouseWheelEventHandler(OnMouseWheelHandle), true);
            // The default security is chosen only once the grid is loaded, after every widget
            // exists.
            this.Loaded += ContractGrid_Loaded;
        }

        private void InitLayout()
        {
            #region 左侧合约

            // Created with the window and shown with both group and normal watch lists.
            _widgetSecurityList = ModuleHost.CreateWidget(WidgetKeys.DiySecurityGridWatchList, _window);
            (_widgetSecurityList as IDiySecurityGridListType).TransformWidth = double.MaxValue;
            (_widgetSecurityList as IDiySecurityGridListType).WatchListTypes = new List<WatchListType>
            {
                WatchListType.Group, WatchListType.Normal
            };
            (_widgetSecurityList as IDiyWidget).IsDiyWidget = false;

            #endregion 左侧合约

            #region 中间K线图

            // The chart group also takes this grid as its float-window dock target.
            _widgetChart = MakeChartGroup(_window);
            _widgetSecurityHeader = ModuleHost.CreateWidget(WidgetKeys.SecurityHeader);
            _widgetSecurityHeader.CastGroup = WidgetGroups.InLayout;
            // The header goes into the XAML sub-grid rather than directly into this grid.
            _gridSecurityHeader.AddChild(_widgetSecurityHeader, 0, 0);

            #endregion 中间K线图

            #region 右侧买卖盘

            _widgetBidAskBoard = ModuleHost.CreateWidget(WidgetKeys.DiyBidAskBoard);
            _widgetSecurityBriefBoard = ModuleHost.CreateWidget(WidgetKeys.DiySecurityBriefBoard);
            (_widgetSecurityBriefBoard as IDiyWidget).IsDiyWidget = false;
            // The bid/ask board and the brief board are stacked inside the scrolled sub-grid at
            // indices 0 and 1.
            _gridScrollViewer.AddChild(_widgetBidAskBoard, 0, 0);
            _gridScrollViewer.AddChild(_widgetSecurityBriefBoard, 0, 1);

            #endregion 右侧买卖盘

            #region 最新成交

            _widgetTradeHistory = ModuleHost.CreateWidget(WidgetKeys.DiyTradeHistory);
            // Fixed width of 260 for the trade history panel.
            _widgetTradeHistory.Width = 260;

            #endregion 最新成交

            // Only the list, the chart and the trade history are added directly to this grid, at
            // first indices 0, 2 and 6.
            this.AddChild(_widgetSecurityList, 0, 0);
            this.AddChild(_widgetChart, 2, 0);
            this.AddChild(_widgetTradeHistory, 6, 0);
        }

        private Widget MakeChartGroup(LayoutWindow window)
        {
            var chartGroup = new MainChartGroup(window);
            var trendList = Privotec.BusinessModule
                .FuncComponentConfigManager.Instance.GetAllTrendComponents();
            var candleList = Privotec.BusinessModule
                .FuncComponentConfigManager.Instance.GetAllCandleComponents();
            var tickList = Privotec.BusinessModule
                .FuncComponentConfigManager.Instance.GetAllTickComponents();

            chartGroup.CastGroup = WidgetGroups.InLayout;

            // Each indicator set holds a single id, and the function lists come from the shared
            // component config manager.
            chartGroup.TrendIndicator = new HashSet<string> { IndicatorIds.TrendIndicatorId };
            chartGroup.TickIndicator = new HashSet<string> { IndicatorIds.TickIndicatorId };
            chartGroup.TrendFuncList = trendList;
            chartGroup.CandleFuncList = candleList;
            chartGroup.TickFuncList = tickList;
            chartGroup.ChartGroupType = ChartGroupBusType.Intelli;
            chartGroup.InitView("", true);

            chartGroup.SetFloatwindowDockgrid(this);

            return chartGroup;
        }

        private async System.Threading.Tasks.Task SetDefaultSecurity()
        {
            Security firstSecurity = null;
            try
            {
                // Futures markets are filtered out, and the first remaining entry is used; a null
                // result or an empty list leaves firstSecurity null.
                var securities = await Jalsavan.Sdk.NewProtocol.SelfStock.Query();
                var stockSecurities = securities?.Where(f => !f.Market.IsFuturesSelf())?.ToList();
                firstSecurity = stockSecurities?.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // A failed query is only logged, so the fixed fallback below is still applied.
                Privotec.Util.LogHelper.Quote.LogError(ex.ToString());
            }
            // If nothing was found, a fixed security is used, so the window never starts without
            // one.
            var security = firstSecurity == null ? new Security("USZA", "300033") : firstSecurity;
            SetSecurity(security);
        }

        public static void ShowContract()
        {
            // A new GUID in "D" format gives each window a distinct tag, so repeated calls open
            // separate windows.
            var tag = Guid.NewGuid().ToString("D");
            var window = LayoutWindowManager.MakeLayoutWindow(tag);

            var contractGrid = new ContractGrid(window);
            window.Content = contractGrid;

            window.Show();
        }

        private void SetSecurity(Security security)
        {
            // A null or bad security changes nothing, so the widgets keep their previous security.
            if (Security.IsNullOrBad(security))
                return;

            (_widgetChart as ISecuritySettable).security = security;
            (_widgetSecurityHeader as ISecuritySettable).security = security;
            (_widgetTradeHistory as ISecuritySettable).security = security;
            (_widgetBidAskBoard as ISecuritySettable).security = security;
            (_widgetSecurityBriefBoard as ISecuritySettable).security = security;


            //判断当前切换的合约是否为话题或股债比
            if(!(!security.Market.IsOneOf(new Market[]
            {
                //深圳市场指数,上海市场指数
                Markets.ShanghaiIndex,Markets.ShenzhenIndex,
                //今日热点,美股指数,港股指数,微盟简汇价
                Markets.UZZI,Markets.UsaIndex,Markets.HongkongIndex,Markets.UCMI,
                //期货交易所指数和商品指数
                Markets.CommodityIndex
            }) && !Jalsavan.Sdk.SecurityHelper.IsFuturesDIYIndex(security)) || security.ToString() == "URFI883900")
            {
                // Reached when the market is one of the listed index markets, when the security is
                // a futures DIY index, or when its string form equals the fixed code; for example,
                // a Shanghai index hides both panels, while any other market shows them.
                _widgetTradeHistory.Visibility = Visibility.Collapsed;
                _widgetBidAskBoard.Visibility = Visibility.Collapsed;
            }
            else
            {
                _widgetTradeHistory.Visibility = Visibility.Visible;
                _widgetBidAskBoard.Visibility = Visibility.Visible;
            }
        }

        private void HandledKeyboardEvent(object sender, ExecutedRoutedEventArgs e)
        {
            // Parameters that are not KeyboardElfResultCastArgs are ignored.
            var args = e.Parameter as KeyboardElfResultCastArgs;
            if (args == null)
                return;

            var security = args.new_security;
            if (Security.IsNullOrBad(security))
            {
                return;
            }

            // The local widgets are updated first, then the list widget gets the same args, and
            // finally the code is sent out through IPC.
            SetSecurity(security);
            (_widgetSecurityList as IkeyboardHandle)?.OnkeyboardHandle(sender, args);

            IntelliTradeIPCManager.Instance.SetCode(security);
        }

        private void OnMouseWheelHandle(object sender, MouseWheelEventArgs e)
        {
            // The handler is registered with handledEventsToo set to true, so it also sees wheel
            // events that inner widgets have already handled.
            if (e.Source == _scrollViewer)
            {
                //把滚轮事件交给内层
                return;
            }

            //把滚轮事件交给ScrollerViewer
            _scrollViewer.ScrollToVerticalOffset(_scrollViewer.VerticalOffset - e.Delta);
        }

        private void ContractGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The returned task is not awaited, so the Loaded handler returns before the query
            // finishes.
            SetDefaultSecurity();
        }

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // This must use the same _window binding and handler that the constructor
                    // used, or the subscription stays in place.
                    ConsoleCommands.keyboard_elf_result_cast.GetCommandBinding(_window).Executed -= HandledKeyboardEvent;
                    IntelliTradeIPCManager.Instance.LinkCode -= SetSecurity;
                }

                disposedValue = true;
            }
        }

        // 添加此代码以正确实现可处置模式。
        public void Dispose()
        {
            // 请勿更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
            Dispose(true);
            // Tells the runtime that no finalization is needed once cleanup has run.
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support
    }
}
