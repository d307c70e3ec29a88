/*
 * Abstract base for visuals that draw a price series into themselves; subclasses implement DoPlot
 * from the shared CandleParameter, source price and percentage flag.
 */
using Privotec.Interface;
using System.Windows.Media;
using System.Windows;

namespace Privotec.BusinessModule
{
    public abstract class CandleVisual : DrawingVisual, IPaintDrawingVisual
    {
        public CandleParameter CandleParameter { get; set; } = new CandleParameter();
        /// <summary>
        /// Chooses which candle price subclasses plot; close is also their fallback.
        /// </summary>
        public KLineSourcePrice SourcePrice { get; set; } = KLineSourcePrice.close;
        /// <summary>
        /// 是否使用百分比绘图
        /// </summary>
        public bool IsUsePercentage { get; set; } = false;
        /// <summary>
        /// 是否使用连接线
        /// </summary>
        public bool IsUseDrawLine { get; set; } = true;

        public bool IsOverTurn { get; set; } = false;

        public abstract void DoPlot();
        public abstract DrawingVisual AsDrawingVisual();
    }
}
