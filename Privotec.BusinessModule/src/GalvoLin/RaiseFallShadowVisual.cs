/*
 * Shades the area between the series line and a horizontal base value, one filled shape per run of
 * points above or below it. A first pass splits the screen points into runs held in two
 * dictionaries keyed by an X value. Only after the axes are found does a second pass turn each run
 * into a closed polygon reaching down to the base line. Each polygon is filled with a vertical
 * gradient, using RaiseBrush above the base and FallBrush below it.
 */
using GalvoLin.Abstractions;

using Privotec.UI;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GalvoLin
{
    public class RaiseFallShadowVisual : PointsSeriesVisual
    {
        public string RaiseBrush { get; set; }
        public string FallBrush { get; set; }
        /// <summary>
        /// This is the Y value in data units that divides rise from fall. Points exactly on it join
        /// a run only as its end points.
        /// </summary>
        public double RaiseFallBase { get; set; }

        public override void PlotToDc(DrawingContext dc)
        {
            // Counts the points seen, so that a first point lying on the base does not try to
            // close a run.
            int i = 0;

            var croods = Croods;

            if (croods.Count == 0)
            {
                return;
            }

            var old = croods[0];
            var raiseDic = new Dictionary<IVariable, List<Point>>();
            var fallDic = new Dictionary<IVariable, List<Point>>();

            // Runs are keyed by the X of the latest point lying exactly on the base or of the
            // first point past a crossing, or by the first point's X before any such point. A
            // series that crosses the base without landing on it starts a new key at the first
            // point on the other side, so each run collects into its own list.
            var key = croods[0].X;
            foreach (var item in croods)
            {
                // A point on the base closes the preceding run by appending itself, so the shape
                // ends on the base line, and then it starts a new key.
                if (item.Y.Data == RaiseFallBase)
                {
                    if (i != 0)  //绘制上一段
                    {
                        if (old.Y.Data > RaiseFallBase)
                        {
                            if (raiseDic.ContainsKey((key)))
                            {
                                raiseDic[key].Add(item.Point);
                            }
                        }
                        else if (old.Y.Data < RaiseFallBase)
                        {
                            if (fallDic.ContainsKey((key)))
                            {
                                fallDic[key].Add(item.Point);
                            }
                        }

                    }

                    key = item.X;

                }
                else if (item.Y.Data > RaiseFallBase) // up
                {
                    if (old.Y.Data < RaiseFallBase)
                    {
                        key = item.X;
                    }
                    // A run that starts right after a base point is reset to begin with that
                    // point, replacing any older list under the same key.
                    if (old.Y.Data == RaiseFallBase)
                    {
                        raiseDic[key] = new List<Point> { old.Point };
                    }
                    if (raiseDic.ContainsKey(key))
                    {
                        raiseDic[key].Add(item.Point);
                    }
                    else
                    {
                        raiseDic[key] = new List<Point> { item.Point };
                    }

                }
                else if (item.Y.Data < RaiseFallBase) // down
                {
                    if (old.Y.Data > RaiseFallBase)
                    {
                        key = item.X;
                    }

                    if (old.Y.Data == RaiseFallBase)
                    {
                        fallDic[key] = new List<Point> { old.Point };
                    }
                    if (fallDic.ContainsKey(key))
                    {
                        fallDic[key].Add(item.Point);
                    }
                    else
                    {
                        fallDic[key] = new List<Point> { item.Point };
                    }

                }


                old = item;
                i++;
            }


            if (!Tools.TryTransformVisualData<TwoDimensionalContextData>(VisualData, out var data))
            {
                return;
            }

            var v = Assembly as ChartAssembly;
            var axisY = v.GetMappingAxisY(Id) as ContinuousAxis;
            if (axisY == null)
            {
                return;
            }

            var axisX = v.FindXById(Id) as DiscreteAxis;
            if (axisX == null)
            {
                return;
            }

            var yvalue = axisX.Start.Y;
            var fillArea = PlotArea;

            var rect = new RectangleGeometry() { Rect = fillArea };
            dc.PushClip(rect);

            foreach (var it in raiseDic)
            {
                // A single point cannot enclose an area, so it is skipped.
                if (it.Value.Count < 2)
                {
                    continue;
                }

                // This is the pixel offset of the base value along the Y axis: the axis vector
                // scaled by the base's share of the range. Example: Start.Y 400, End.Y 0,
                // Range.Min -100, Range.Sum 200 and a base of 0 give (0,-400) times 0.5, which is
                // an offset of -200 added to yvalue.
                var ssss = Vector.Multiply(axisY.End - axisY.Start, (RaiseFallBase - axisY.Range.Min.Data) / axisY.Range.Sum).Y;

                var geometry = new StreamGeometry();

                using (StreamGeometryContext context = geometry.Open())
                {
                    var ggg = new List<Point>();

                    // The run is framed by two base-line points under its first and last X, so the
                    // closed figure encloses the area between the curve and the base.
                    ggg.Add(new Point(it.Value[0].X, yvalue + ssss));

                    ggg.AddRange(it.Value);
                    ggg.Add(new Point(it.Value[it.Value.Count - 1].X, yvalue + ssss));

                    context.BeginFigure(ggg[0], true, true);//isFilled为false是只显示描边，看不到填充的颜色。
                    context.PolyLineTo(ggg, false, true);//第二个false为连线不添加圆角矩形线条链接效果，true为添加。
                }


                var linearGradientBrush = new LinearGradientBrush();
                // Gradient points are relative to the shape's bounding box, so the gradient runs
                // from the shape's top edge to its bottom edge.
                linearGradientBrush.StartPoint = new Point(0.5, 0);
                linearGradientBrush.EndPoint = new Point(0.5, 1);
                linearGradientBrush.Opacity = 0.5;

                var gradientStopRed = new GradientStop();
                gradientStopRed.Offset = 0;
                var r = Theme.SolidColorBrushes[RaiseBrush].Color;
                // Color is a struct, so setting alpha on this copy leaves the theme brush
                // unchanged, and r can be reused for the next stop. Rise areas fade from half
                // alpha at the top to clear at the bottom, and the brush opacity halves them
                // again.
                r.A = 0x7f;
                gradientStopRed.Color = r;
                linearGradientBrush.GradientStops.Add(gradientStopRed);

                var gradientStopWhite = new GradientStop();
                gradientStopWhite.Offset = 1;
                r.A = 0x00;
                gradientStopWhite.Color = r;
                linearGradientBrush.GradientStops.Add(gradientStopWhite);

                dc.DrawGeometry(linearGradientBrush, null, geometry);

            }

            foreach (var it in fallDic)
            {
                if (it.Value.Count < 2)
                {
                    continue;
                }

                var ssss = Vector.Multiply(axisY.End - axisY.Start, (RaiseFallBase - axisY.Range.Min.Data) / axisY.Range.Sum).Y;
                var geometry = new StreamGeometry();

                using (StreamGeometryContext context = geometry.Open())
                {
                    var ggg = new List<Point>();

                    ggg.Add(new Point(it.Value[0].X, yvalue + ssss));

                    ggg.AddRange(it.Value);
                    ggg.Add(new Point(it.Value[it.Value.Count - 1].X, yvalue + ssss));

                    context.BeginFigure(ggg[0], true, true);//isFilled为false是只显示描边，看不到填充的颜色。
                    context.PolyLineTo(ggg, false, true);//第二个false为连线不添加圆角矩形线条链接效果，true为添加。
                }

                var linearGradientBrush = new LinearGradientBrush();
                linearGradientBrush.StartPoint = new Point(0.5, 0);
                linearGradientBrush.EndPoint = new Point(0.5, 1);
                linearGradientBrush.Opacity = 0.5;

                var gradientStopRed = new GradientStop();
                gradientStopRed.Offset = 0;
                var r = Theme.SolidColorBrushes[FallBrush].Color;
                // Fall areas fade the other way, from clear at the top to half alpha at the
                // bottom, so the colour is strongest away from the base.
                r.A = 0x00;
                gradientStopRed.Color = r;
                linearGradientBrush.GradientStops.Add(gradientStopRed);

                var gradientStopWhite = new GradientStop();
                gradientStopWhite.Offset = 1;
                r.A = 0x7f;
                gradientStopWhite.Color = r;
                linearGradientBrush.GradientStops.Add(gradientStopWhite);
                dc.DrawGeometry(linearGradientBrush, null, geometry);
            }

            dc.Pop();
        }

    }
}
