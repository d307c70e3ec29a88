/*
 * Draws a round marker for each plotted price point of the series and adds dashed guide lines for
 * the special points, taking each marker's colour from Fill. The clip to the plot area is pushed
 * once around the loop and popped at the end. Every early return comes before the push, so the
 * drawing context's clip stack stays balanced.
 */
using GalvoLin.Abstractions;

using Privotec.UI;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GalvoLin
{
    public class OptionProfitMarkVisual : PointsSeriesVisual
    {
        /// <summary>
        /// Colour is resolved in order: an explicitly set base colour wins, then the theme brush
        /// named by Fill, then C1. Because Fill has a default, the last branch is reached only when
        /// Fill is set to null.
        /// </summary>
        public override Func<Dictionary<string, DataGroup>, Brush> Color {
            get {
                if (base.Color != null)
                {
                    return base.Color;
                }

                if (Fill != null)
                {
                    return groups => Theme.Brushes[Fill(groups)];
                }
                return groups => Theme.Brushes[BrushKeys.C1];
            }
            set => base.Color = value;
        }
        public Func<Dictionary<string, DataGroup>, string> Fill { get; set; } = groups => BrushKeys.C1;
        public Func<Tuple<string, string>> GetOptionInfo { get; set; }

        public override void PlotToDc(DrawingContext dc)
        {
            var croods = Croods;

            if (croods.Count == 0)
            {
                return;
            }

            if (!Tools.TryTransformVisualData<TwoDimensionalContextData>(VisualData, out var data))
            {
                return;
            }

            var axis = Assembly as ChartAssembly;
            DiscreteAxis axisX = axis.FindXById(Id) as DiscreteAxis;
            ContinuousAxis axisY = axis.FindYById(Id) as ContinuousAxis;

            var start = axisX.Start;
            var area = PlotArea;
            // A single-entry dash array gives dashes and gaps of equal length, three pen widths
            // each.
            var verticalLineDashStyle = new DashStyle(new List<double> { 3 }, 1);
            var xyVerticalLineBrush = Theme.Brushes[BrushKey];
            var xyVerticalPen = Theme.Pens.MakePen(BrushKey, 1, dashstyle: verticalLineDashStyle);
            var xPositions = new List<double>();
            var yPositions = new List<double>();

            var rect = new RectangleGeometry() { Rect = area };
            dc.PushClip(rect);

            foreach (var item in croods)
            {
                double pq = 0;
                // Only points whose X is a double value are marked; any other point is skipped.
                if (item.X is Value<double> p)
                {
                    pq = p.Data;
                }
                else
                {
                    continue;
                }


                var pos = axisX.GetPosition(item.X);
                if (Tools.IsBad(pos))
                {
                    continue;
                }

                var groups = GetGroups(item.X, item.Y);
                if (groups.Count == 0)
                {
                    continue;
                }

                var name = groups[""].Name;
                // Current-price and strike points get a dashed line from the X axis baseline up to
                // the marker. Break-even points also get a horizontal line at the marker's height,
                // running the full plot width from the axis start.
                if (name == "现价" || name == "行权价")
                {
                    dc.DrawLine(xyVerticalPen, new Point(item.Point.X, start.Y), item.Point);

                }
                else if (name == "盈亏平衡点")
                {
                    dc.DrawLine(xyVerticalPen, new Point(item.Point.X, start.Y), item.Point);
                    dc.DrawLine(xyVerticalPen, new Point(start.X, item.Point.Y), new Point(start.X + area.Width, item.Point.Y));
                }

                var bkName = Fill != null ? Fill(groups) : BrushKeys.C1;
                var brush = Theme.Brushes[bkName];
                var pen = Theme.Pens.MakePen(bkName);
                var target = new Point((item.Point.X), (item.Point.Y));
                // A radius of 3 in both directions gives a 6-pixel dot centred on the point.
                dc.DrawEllipse(brush, pen, target, 3, 3);
            }

            dc.Pop();
        }
    }
}
