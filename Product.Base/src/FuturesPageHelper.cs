/*
 * Static helpers for a futures page. The class holds the context-menu item lists for each chart
 * kind and builds a two-column layout: a main element on the left and two stacked chart containers
 * on the right. It also creates small trend (tick family) and candle chart groups, each with a
 * fixed indicator set, a mini menu and chart functions. A double-click on the small trend chart
 * opens the quotation page's trend sub page for that chart's security. Each chart builder runs in
 * the same order: create the group, initialize its layout and options, then bind the menu, build
 * the functions and register them.
 */
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Product.Base
{
    public class FuturesPageHelper
    {
        /// <summary>
        /// Division entries sit between groups of related items. This field is static and not
        /// readonly, so changing the list in place changes every menu built from it afterwards.
        /// </summary>
        public static List<MenuItemType> BaseMenuList = new List<MenuItemType>()
        {
            MenuItemType.TimePeriod2,MenuItemType.Division,
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.Division,
            MenuItemType.BarResize,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting,
        };
        /// <summary>
        /// Same as BaseMenuList with a Crosshair group added after the time period entry. Only the
        /// field is readonly; the list's contents can still be changed.
        /// </summary>
        public static readonly List<MenuItemType> MultiPeriodMenuList = new List<MenuItemType>()
        {
            MenuItemType.TimePeriod2,MenuItemType.Division,
            MenuItemType.Crosshair,
            MenuItemType.Division,
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.Division,
            MenuItemType.BarResize,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting
        };
        /// <summary>
        /// Full menu for a trend chart. It adds indicator, yesterday-close, axis transform, alert
        /// and order-price entries, and it ends with HideSymbolToolbar.
        /// </summary>
        public static List<MenuItemType> TrendMenuList = new List<MenuItemType>()
        {
            MenuItemType.TimePeriod2,MenuItemType.Indicator,MenuItemType.Division,
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.ShowYesterdayClosePrice,
            MenuItemType.HighlightPreRegionColors,MenuItemType.ToggleCrossHairAcrossGrid,
            MenuItemType.Division,
            MenuItemType.CoordinatesAxisTransform,
            MenuItemType.Division,
            MenuItemType.TradingPeriodDifferentColors,
            MenuItemType.Division,
            MenuItemType.HighCondition,MenuItemType.PriceAlert,MenuItemType.EntrustPrice,MenuItemType.Strategy,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting,MenuItemType.MoreSetting,
            MenuItemType.Division,
            MenuItemType.HideSymbolToolbar
        };
        /// <summary>
        /// TrendMenuList without TimePeriod2, Indicator, HighlightPreRegionColors,
        /// ToggleCrossHairAcrossGrid, TradingPeriodDifferentColors and HideSymbolToolbar; unlike
        /// the other lists, it ends with a Division.
        /// </summary>
        public static List<MenuItemType> IntelliTradeTrendMenuList = new List<MenuItemType>()
        {
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.ShowYesterdayClosePrice,
            MenuItemType.Division,
            MenuItemType.CoordinatesAxisTransform,
            MenuItemType.Division,
            MenuItemType.HighCondition,MenuItemType.PriceAlert,MenuItemType.EntrustPrice,MenuItemType.Strategy,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting,MenuItemType.MoreSetting,
            MenuItemType.Division,
        };
        /// <summary>
        /// Context menu bound to the small trend chart built by MakeMiniTrendChart.
        /// </summary>
        public static List<MenuItemType> TrendMiniMenuList = new List<MenuItemType>()
        {
            MenuItemType.TimePeriod2,MenuItemType.Division,
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.Division,
            MenuItemType.HighCondition,MenuItemType.Strategy,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting
        };
        /// <summary>
        /// Full candle chart menu, with calculation tools, KDJGoMenu, BarResize and the mini-chart
        /// toolbar setting entry.
        /// </summary>
        public static List<MenuItemType> CandleMenuList = new List<MenuItemType>()
        {
            MenuItemType.TimePeriod2,MenuItemType.Indicator,MenuItemType.Division,
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.HighlightPreRegionColors,MenuItemType.ToggleCrossHairAcrossGrid,MenuItemType.Division,
            MenuItemType.Crosshair,MenuItemType.Division,
            MenuItemType.TradingPeriodDifferentColors,
            MenuItemType.Division,
            MenuItemType.PriceCalculationTools,MenuItemType.UpDownCalculationTool,MenuItemType.TransactionStatisticsCalculationTool,
            MenuItemType.EntrustPrice,MenuItemType.KDJGoMenu,MenuItemType.Strategy,
            MenuItemType.BarResize,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting,MenuItemType.MoreSetting,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting_MiniChart,MenuItemType.HideSymbolToolbar
        };
        /// <summary>
        /// CandleMenuList without TimePeriod2, Indicator and the highlight, cross-grid and
        /// trading-period colour entries; it adds BarPointBg and CrossHairSizeAndColor and has no
        /// HideSymbolToolbar.
        /// </summary>
        public static List<MenuItemType> IntelliTradeCandleMenuList = new List<MenuItemType>()
        {
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.Division,
            MenuItemType.Crosshair,MenuItemType.Division,
            MenuItemType.BarPointBg,MenuItemType.CrossHairSizeAndColor,
            MenuItemType.Division,
            MenuItemType.PriceCalculationTools,MenuItemType.UpDownCalculationTool,MenuItemType.TransactionStatisticsCalculationTool,
            MenuItemType.EntrustPrice,MenuItemType.KDJGoMenu,MenuItemType.Strategy,
            MenuItemType.BarResize,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting,MenuItemType.MoreSetting,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting_MiniChart
        };
        /// <summary>
        /// Context menu bound to the small candle chart built by MakeMiniCandleChart.
        /// </summary>
        public static List<MenuItemType> CandleMiniMenuList = new List<MenuItemType>()
        {
            MenuItemType.TimePeriod2,MenuItemType.Division,
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.Division,
            MenuItemType.BarPointBg,
            MenuItemType.Division,
            MenuItemType.TransactionStatisticsCalculationTool,MenuItemType.Strategy,MenuItemType.BarResize,
            MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting,
            MenuItemType.Division,
            MenuItemType.ChartAndToolbarSetting_MiniChart,
        };
        /// <summary>
        /// Short tick chart menu; SearchGroupInBlox runs straight into ChartAndToolbarSetting with
        /// no Division between them.
        /// </summary>
        public static List<MenuItemType> TickMenuList = new List<MenuItemType>()
        {
            MenuItemType.TimePeriod2,MenuItemType.Division,
            MenuItemType.ScalingToFit,MenuItemType.ShowLatestPrice,MenuItemType.MagnetMode,MenuItemType.Division,
            MenuItemType.AddToWatchList,MenuItemType.SearchGroupInBlox,
            MenuItemType.ChartAndToolbarSetting,
            MenuItemType.Division,
            MenuItemType.HideSymbolToolbar
        };
        /// <summary>
        /// Returns a root layout whose left column shows wid and whose right column is split into
        /// two equal rows holding chart1 (top) and chart2 (bottom), each wrapped in its own
        /// container.
        /// </summary>
        public static FuturesLayout MakeLayouter(UIElement wid,Widget chart1, Widget chart2,GridLength right_column_length)
        {
            // Each chart gets a separate container holding only that widget, so the two rows can
            // be sized and handled on their own.
            WidgetContainer container_chart1 = new WidgetContainer(false);
            container_chart1.HideHeader(false);
            container_chart1.SetSingleWidget(chart1);
            WidgetContainer container_chart2 = new WidgetContainer(false);
            container_chart2.HideHeader(false);
            container_chart2.SetSingleWidget(chart2);
            FuturesLayout root_layout = new FuturesLayout();

            // The left column is 100 star, so it takes whatever space right_column_length leaves.
            // If right_column_length is a fixed pixel size, the left column fills the rest; if it
            // is also star, the two share by ratio, e.g. 50 star gives a 100:50 split, two thirds
            // to the left.
            var column = root_layout.DivideToChilds(Dock.Left, new GridLength(100, GridUnitType.Star), right_column_length);
            FuturesLayout chart_column = column[0];
            FuturesLayout right_column = column[1];

            // Indexes 0 and 1 are read below, so this split must yield at least two child layouts.
            var panel_rows = right_column.DivideToChildsAverage(Dock.Top);//图表区
            FuturesLayout upRow = panel_rows[0];//图表1
            FuturesLayout downRow = panel_rows[1];//图表2

            // The name is set on the third column definition of the root, not the second, so the
            // earlier split must create at least three column definitions or this index throws.
            root_layout.ColumnDefinitions[2].Name = "RightColumn";//标记两列

            chart_column.SetContent(wid);
            upRow.SetContent(container_chart1);//图表1
            downRow.SetContent(container_chart2);//图表2

            return root_layout;
        }

        /// <summary>
        /// Builds a tick-family chart group showing only the trend volume indicator, with the
        /// indicator panel and its title turned off, a cross line enabled and no main-chart button.
        /// </summary>
        public static Widget MakeMiniTrendChart(List<ComponentType> listType,LayoutWindow window)
        {
            // The agent is created with the owning window; the group and the later casts use as,
            // so if a different type comes back, the next member access throws
            // NullReferenceException.
            IChartGroupAgent chart_group_agent = ModuleHost.CreateObject(WidgetKeys.RefactoryChartGroup, window) as IChartGroupAgent;
            Widget cur_chart_group = chart_group_agent.MakeChartGroup(ChartFamily.Tick, false) as Widget;
            // is_have_cross_line is set before InitializeLayout, and every other option here is
            // set on the group after its layout is initialized.
            cur_chart_group.CastGroup = WidgetGroups.InLayout;
            (cur_chart_group as IRefactoryChartGroup).is_have_cross_line = true;
            (cur_chart_group as IRefactoryChartGroup).InitializeLayout();
            (cur_chart_group as IRefactoryChartGroup).IsShowMainChartBtn = false;
            (cur_chart_group as IRefactoryChartGroup).OuterSetIndicatorPanelVisible(false, false);//不显示副图区
            (cur_chart_group as IRefactoryChartGroup).IsEnableIndicatorTitlePanel = false;
            (cur_chart_group as IRefactoryChartGroup).AllIndicatorKeys = new HashSet<string>()
            {
                IndicatorIds.TrendVolumeIndicatorId,
            };
            (cur_chart_group as IRefactoryChartGroup).ShowIndicatorKeys = new HashSet<string>()
            {
                IndicatorIds.TrendVolumeIndicatorId,
            };


            // fuctions is filled in two passes through ref: first with the entries bound to the
            // context menu, then with those for each component type in listType. Registration
            // comes last, so it sees both sets.
            IComponentAgent component_agent = ModuleHost.CreateObject(WidgetKeys.RefactoryComponent) as IComponentAgent;
            List<IChartFunction> fuctions = new List<IChartFunction>();
            component_agent.BindChartGroupContextMenu(cur_chart_group as IRefactoryChartGroup, TrendMiniMenuList, ref fuctions);
            component_agent.InitFunctionByComponentType(ChartFamily.Tick, listType, ref fuctions, false);//初始化图表组件的功能条目
            component_agent.RegisterFunctionByComponentType(cur_chart_group as IChartRegisterable, fuctions);

            // Only the trend chart gets this handler; the candle chart instead sets
            // IsDoubleClickToMainChartGroup.
            cur_chart_group.MouseLeftButtonDown += MiniTrendChartGroup_MouseLeftButtonDown;

            return cur_chart_group;
        }
        /// <summary>
        /// Builds a candle chart group in the same way as the trend one, but with volume and MA
        /// indicators. Settings and the close icon of the main indicator are disabled, and a
        /// double-click goes to the main chart group.
        /// </summary>
        public static Widget MakeMiniCandleChart(List<ComponentType> listType, LayoutWindow window)
        {
            IChartGroupAgent chart_group_agent = ModuleHost.CreateObject(WidgetKeys.RefactoryChartGroup, window) as IChartGroupAgent;
            Widget cur_chart_group = chart_group_agent.MakeChartGroup(ChartFamily.Candle, false) as Widget;
            (cur_chart_group as IRefactoryChartGroup).is_have_cross_line = true;
            (cur_chart_group as IRefactoryChartGroup).InitializeLayout();
            // Here CastGroup is assigned after InitializeLayout, while the trend builder assigns
            // it before.
            cur_chart_group.CastGroup = WidgetGroups.InLayout;
            (cur_chart_group as IRefactoryChartGroup).IsDoubleClickToMainChartGroup = true;
            (cur_chart_group as IRefactoryChartGroup).IsShowMainChartBtn = false;
            (cur_chart_group as IRefactoryChartGroup).OuterSetIndicatorPanelVisible(false, false);//不显示副图区
            (cur_chart_group as IRefactoryChartGroup).IsEnableIndicatorTitlePanel = false;
            (cur_chart_group as IRefactoryChartGroup).IsMainIndicatorSettingEnable = false;
            (cur_chart_group as IRefactoryChartGroup).IsMainIndicatorCloseIconEnable = false;
            (cur_chart_group as IRefactoryChartGroup).AllIndicatorKeys = new HashSet<string>()
            {
                IndicatorIds.CandleVolumeIndicatorId,
                IndicatorIds.CandleMaIndicatorId
            };
            (cur_chart_group as IRefactoryChartGroup).ShowIndicatorKeys = new HashSet<string>()
            {
                IndicatorIds.CandleVolumeIndicatorId,
                IndicatorIds.CandleMaIndicatorId
            };


            // Same three-step function setup as the trend chart, using the candle family and
            // CandleMiniMenuList.
            IComponentAgent component_agent = ModuleHost.CreateObject(WidgetKeys.RefactoryComponent) as IComponentAgent;
            List<IChartFunction> fuctions = new List<IChartFunction>();
            component_agent.BindChartGroupContextMenu(cur_chart_group as IRefactoryChartGroup, CandleMiniMenuList, ref fuctions);
            component_agent.InitFunctionByComponentType(ChartFamily.Candle, listType, ref fuctions, false);//初始化图表组件的功能条目
            component_agent.RegisterFunctionByComponentType(cur_chart_group as IChartRegisterable, fuctions);
            return cur_chart_group;
        }

        /// <summary>
        /// Opens the quotation page's trend sub page for the security of the chart that was
        /// clicked.
        /// </summary>
        public static void MiniTrendChartGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Single clicks return here; a double-click (ClickCount 2) or a triple-click (3) goes
            // on.
            if (e.ClickCount < 2)
                return;
            // Senders that carry no security are ignored, so nothing is navigated.
            if (sender is not ISecuritySettable security_setting)
                return;
            // from_type marks the security change as coming from a mouse event rather than from
            // keyboard input.
            var result = new KeyboardElfResultCastArgs
            {
                new_security = security_setting.security,
                from_type = where_from_type.FromMouseEvent,
            };
            // The sender must also be a Widget; otherwise chart is null and GetOwnerWindow throws.
            Widget chart = sender as Widget;
            LayoutWindow layout_window = chart.GetOwnerWindow();

            
            // The three steps run in this order: switch to the quotation page, send the new
            // security to that window, then select the trend sub-page tab.
            layout_window.MainWidget.GotoPage(PageNames.QuotationPage,null);
            ConsoleCommands.keyboard_elf_result_cast.ExecuteCommand(result, layout_window);
            // The path puts the trend period key at the first level and leaves the second and
            // third levels empty.
            ConsoleCommands.quotation_active_sub_page_tabitem.ExecuteCommand(new sub_page_path_args(Privotec.Core.Periods.trend.Key, "", ""), layout_window); // page_path是三级路径
        }
    }
}
