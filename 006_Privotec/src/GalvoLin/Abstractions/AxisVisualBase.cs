/*
 * The untyped part of an axis: where it lies (Start to End, on the side given by Position), the
 * label shown beside it and how its split values are written. Plot draws the axis line.
 */
using Privotec.UI;
using System.Windows;
using System.Windows.Media;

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
        public string AxisLineBrushKey { get; set; } = BrushKeys.Gray1;

        /// <summary>
        /// 计算绘制所需的数据
        /// </summary>
        public virtual void CalculateRequireData()
        {
        }

        public override void Plot()
        {
            CalculateRequireData();
            using (DrawingContext dc = RenderOpen())
            {
                var pen = Theme.Pens.MakePen(AxisLineBrushKey);
                if (pen != null)
                {
                    dc.DrawLine(pen, Start, End);
                }
            }
        }
    }
}
