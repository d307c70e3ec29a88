/*
 * Declares the chart contract: a widget that exposes its component list, the element forming its
 * body, a drawing canvas, an interaction canvas and a switch to turn interaction on or off.
 */
using GalvoLin.Interactions;

namespace GalvoLin.Abstractions
{
    public abstract class Chart : Privotec.Sdk.ModuleModel.Widget
    {
        /// <summary>
        /// 元素列表
        /// </summary>
        public abstract IChartComponentizable Components { get; }
        /// <summary>
        /// 实体部分
        /// </summary>
        public abstract System.Windows.FrameworkElement Certain { get; }
        public abstract RectDrawingCanvas DrawingCanvas { get; }
        public abstract AxisInteractionCanvas InteractionCanvas { get; }
        /// <summary>
        /// 必须是可更新上下文的图表才能更改该项
        /// </summary>
        public abstract bool EnableInteraction { get; set; }
    }
}
