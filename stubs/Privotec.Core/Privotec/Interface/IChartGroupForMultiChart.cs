// Stand-in for the maker's framework: only the members the program calls.
using System;
using Privotec.Core;

namespace Privotec.Interface
{
    /// <summary>多周期图里的图表组: 十字线联动与标题</summary>
    public interface IChartGroupForMultiChart
    {
        string SelectIndicatorName { get; set; }

        string SelectIndicatorSize { get; set; }

        string TrendMainShortCutKeyIndicators { get; set; }

        string TrendViceShortCutKeyIndicators { get; set; }

        string CandleMainShortCutKeyIndicators { get; set; }

        string CandleViceShortCutKeyIndicators { get; set; }

        bool ShowSimpleTrendTitle { get; set; }

        bool ShowSimpleCandleTitle { get; set; }

        void SetTitleEmptyWidth(double width, bool isLeft = true);

        /// <summary>十字线所在时间; 没有十字线时为 DateTime.MinValue</summary>
        DateTime GetCrossDateTime();

        DateTime GetPreDateTime(DateTime time);

        bool IsOutPlotRange();

        void SetShadowEnable(bool enable);

        void HideCrossLines();

        void MoveToDate(DateTime periodTime, DateTime crossTime, Period period, DateTime tradeTime, bool isFocus, bool showShadow);
    }
}
