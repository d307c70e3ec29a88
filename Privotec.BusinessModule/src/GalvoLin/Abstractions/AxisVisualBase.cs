/*
 * The untyped part of an axis: where it lies (Start to End, on the side given by Position), the
 * label shown beside it and how its split values are written.
 */
using Privotec.UI;
using System.Windows;

namespace GalvoLin.Abstractions
{
    public abstract class AxisVisual : VisualModule
    {
        protected AxisVisual()
        {
        }

        public AxisPosition Position { get; set; }
        public Point Start { get; set; }
        public Point End { get; set; }
        public AxisLabel AxisLabel { get; set; } = new AxisLabel();
        public GridLength AxisLabelOffset { get; set; } = new GridLength(2, GridUnitType.Pixel);
        public DisplayScheme SplitDisplayScheme { get; set; } = new DisplayScheme();
        public string SplitForeColor { get; set; } = BrushKeys.Gray1;
        public double SplitFontSize { get; set; } = 12;

        /// <summary>
        /// 计算绘制所需的数据
        /// </summary>
        public virtual void CalculateRequireData()
        {
        }

        // Nothing plots an axis here; the first commit's axes still need the abstract Plot.
        public override void Plot()
        {
        }
    }
}
