// Stand-in for the maker's framework: the chart module's chart group (trend, candle, tick) shows as a blank placeholder that keeps what is set on it; with nothing plotted it has no cross line.
using System;
using System.Collections.Generic;
using Privotec.Core;
using Privotec.Interface;

namespace Privotec.Sdk.ModuleModel
{
    public class BlankChartGroup : Widget, IRefactoryChartGroup, IChartGroupForMultiChart, IChartChangePeriodEvent, ICandleChartGroupSettable, ITrendChartGroupSettable, IChartRegisterable, ISecuritySettable, IIndicatorManage
    {
        /// <summary>空白图表组不切换周期</summary>
        public event Action<object, string, int> ChartChangePeriodEventHandler { add { } remove { } }

        public Period module_period { get; set; }
        public ChartGroupBusType ChartGroupType { get; set; }
        public string IndicatorGroupName { get; set; }
        public bool is_have_cross_line { get; set; }
        public bool menu_is_show_cross_line { get; set; }
        public bool IsShowMainChartBtn { get; set; }
        public bool IsDoubleClickToMainChartGroup { get; set; }
        public bool IsEnableIndicatorTitlePanel { get; set; }
        public bool IsMainIndicatorSettingEnable { get; set; }
        public bool IsMainIndicatorCloseIconEnable { get; set; }
        public bool IsShowIndicatorListBtn { get; set; }
        public bool IsShowIndicatorSetBtn { get; set; }
        public bool IsLoadIndicatorsBySecurity { get; set; }
        public bool DrawlineControlVisibleChanged { get; set; }
        public HashSet<string> AllIndicatorKeys { get; set; }
        public HashSet<string> ShowIndicatorKeys { get; set; }
        public bool IsShowIndicatorManage { get; set; }
        public string SelectIndicatorName { get; set; }
        public string SelectIndicatorSize { get; set; }
        public string TrendMainShortCutKeyIndicators { get; set; }
        public string TrendViceShortCutKeyIndicators { get; set; }
        public string CandleMainShortCutKeyIndicators { get; set; }
        public string CandleViceShortCutKeyIndicators { get; set; }
        public bool ShowSimpleTrendTitle { get; set; }
        public bool ShowSimpleCandleTitle { get; set; }
        public ZoomIndexMemoryTypes ZoomIndexMemoryType { get; set; }
        public bool IsSupportMultipleTrend { get; set; }
        public Security security { get; set; }

        public void InitializeLayout()
        {
        }

        public void RestoreDefaultIndicators(HashSet<string> indicatorKeys) => ShowIndicatorKeys = indicatorKeys;

        public void OuterSetIndicatorPanelVisible(bool isVisible, bool isOuter)
        {
        }

        public void SetTitleEmptyWidth(double width, bool isLeft = true)
        {
        }

        public DateTime GetCrossDateTime() => DateTime.MinValue;

        public DateTime GetPreDateTime(DateTime time) => time;

        public bool IsOutPlotRange() => true;

        public void SetShadowEnable(bool enable)
        {
        }

        public void HideCrossLines() => menu_is_show_cross_line = false;

        public void MoveToDate(DateTime periodTime, DateTime crossTime, Period period, DateTime tradeTime, bool isFocus, bool showShadow)
        {
        }
    }
}
