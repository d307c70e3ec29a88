/*
 * Base of every drawable part of a chart (axes and series): a drawing visual that knows its id,
 * the assembly it belongs to, its plot area and its drawing data, and redraws itself in Plot.
 */
using System.Windows;
using System.Windows.Media;

namespace GalvoLin
{
    public abstract class VisualModule : DrawingVisual
    {
        protected VisualModule()
        {
        }

        public int Id { get; set; }

        public ChartAssembly Assembly { get; set; }

        public Rect PlotArea { get; set; }

        private ContextData _visualData;

        /// <summary>
        /// 绘图数据，未设置时使用默认数据
        /// </summary>
        public ContextData VisualData
        {
            get { return _visualData ?? (_visualData = DefaultData); }
            set { _visualData = value; }
        }

        public abstract ContextData DefaultData { get; }

        public abstract void Plot();
    }
}
