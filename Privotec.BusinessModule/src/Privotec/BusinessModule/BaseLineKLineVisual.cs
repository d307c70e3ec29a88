/*
 * Draws a baseline chart: a price line split at a horizontal baseline into runs above and below
 * it, a gradient-filled area between the line and the baseline, and the baseline itself. DoPlot
 * walks the series and merges candles that share a pixel column when sticks are narrower than one
 * pixel. It hands each candle it keeps to CalculatePointToList, which turns the candle into a
 * screen point and files it into the current top or bottom run, cutting the run wherever the line
 * crosses the baseline using GetCorssPointX. The point lists are instance fields shared by both
 * methods and cleared at the start and end of each DoPlot, so CalculatePointToList only makes
 * sense inside a DoPlot pass.
 */
using Privotec.Interface;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Privotec.Interface.Axis;
using Privotec.Interface.DataProvider;
using Privotec.UI;

namespace Privotec.BusinessModule
{
    public class BaseLineKLineVisual : CandleVisual
    {
        /// <summary>
        /// Finished runs of the line at or above the baseline (smaller screen y); each inner list
        /// is stroked as its own figure.
        /// </summary>
        private List<List<Point>> list_top_point_list = new List<List<Point>>();
        /// <summary>
        /// Finished runs below the baseline, stroked the same way with the bottom pen.
        /// </summary>
        private List<List<Point>> list_bottom_point_list = new List<List<Point>>();
        /// <summary>
        /// Runs still being built on each side; at a crossing the finished one is moved into its
        /// list of runs and replaced by a new list.
        /// </summary>
        private List<Point> list_top_point = new List<Point>();
        private List<Point> list_bottom_point = new List<Point>();
        /// <summary>
        /// Start and end of the baseline stroke: the first point's x, then after the loop the last
        /// point's x, both at the baseline y.
        /// </summary>
        private List<Point> baseline_point = new List<Point>();
        /// <summary>
        /// Outline of the filled area: starts on the baseline under the first point, follows every
        /// point, then returns along the baseline to close.
        /// </summary>
        private List<Point> list_background_point = new List<Point>();
        /// <summary>
        /// Every plotted point in order; an empty list marks the first call, and its first and last
        /// entries give the baseline's x span.
        /// </summary>
        private List<Point> list_all_point = new List<Point>();
        private StreamGeometry streamGeoTopLine = new StreamGeometry();
        private StreamGeometry streamGeoBottomLine = new StreamGeometry();
        private StreamGeometry streamGeoBackground = new StreamGeometry();
        private Pen line_top_pen, line_bottom_pen;
        private Pen baseline_pen;
        private Color top_fill_color, bottom_fill_color;
        /// <summary>
        /// Previous plotted point, compared with the current one to detect baseline crossings; it
        /// is only read once list_all_point is non-empty.
        /// </summary>
        private Point _lastPoint;
        /// <summary>
        /// Rebuilds the whole drawing on each call: RenderOpen replaces earlier content, and every
        /// early return still closes the context so the visual commits an empty result.
        /// </summary>
        public override void DoPlot()
        {
            line_top_pen = CandleParameter.baseline_topline_pen;
            line_bottom_pen = CandleParameter.baseline_bottomline_pen;
            baseline_pen = CandleParameter.baseline_pen;
            top_fill_color = CandleParameter.baseline_topfill_color;
            bottom_fill_color = CandleParameter.baseline_bottomfill_color;

            DrawingContext dc = this.RenderOpen();
            dc.PushClip(new RectangleGeometry(CandleParameter.plot_area));

            // Clearing before the checks keeps points from a previous pass out of this one, even
            // when it returns early.
            list_top_point_list.Clear();
            list_bottom_point_list.Clear();
            list_top_point.Clear();
            list_bottom_point.Clear();
            baseline_point.Clear();
            list_background_point.Clear();
            list_all_point.Clear();

            if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
            {
                dc.Close();
                return;
            }
            CandleLineDataSet current_series_data = CandleParameter.series_data;
            // Number of stick slots that fit across the plot area; e.g. width 800 with interval 2
            // and stick width 6 gives 800 / 8 = 100.
            int total = (int)(CandleParameter.plot_area.Width / (current_series_data.stickInterval + current_series_data.stickWidth));
            if (total == 0)
            {
                dc.Close();
                return;
            }

            double highest = current_series_data.highest, lowest = current_series_data.lowest;

            // The baseline value sits at baseline_position of the way from lowest to highest; e.g.
            // lowest 90, highest 110 and position 0.5 give 100.
            double base_line_value = lowest + (highest - lowest) * CandleParameter.baseline_position;

            // Converts the value to a ratio on the y axis, with the first candle's open as
            // reference, and flips it because screen y grows downward.
            double base_line_y = CandleParameter.plot_area.Height * (1 - CandleParameter.axis_y.ConvertValueToRatio(base_line_value, current_series_data.points[0].open,IsUsePercentage));


            base_line_y = ChartHelpers.fix_delta_value((int)(base_line_y + CandleParameter.plot_area.TopLeft.Y));

            int plot_count_in_area = 0;
            CandlePoint percision_point = null;
            int last_index = -1;
            // plot_count_in_area is the slot index used as the x position; NaN closes still use up
            // a slot, so later candles keep their places.
            foreach (CandlePoint point_data in current_series_data.points)
            {
                if (double.IsNaN(point_data.close))
                {
                    ++plot_count_in_area;
                    continue;
                }

                if (plot_count_in_area == total)
                {
                    break;
                }

                // With sticks at least one pixel wide every candle is plotted; the last candle is
                // also plotted directly, after any pending merged candle is flushed.
                if (current_series_data.stickWidth >= 1 || current_series_data.points.Count - 1 == plot_count_in_area)
                {
                    if (percision_point != null)
                    {
                        CalculatePointToList(dc, plot_count_in_area, percision_point, current_series_data, CandleParameter.plot_area, base_line_y, total - 1);
                        percision_point = null;
                    }
                    CalculatePointToList(dc, plot_count_in_area, point_data, current_series_data, CandleParameter.plot_area, base_line_y, total - 1);
                }
                else
                {
                    // Sub-pixel sticks put several candles in one integer column; e.g. stick width
                    // 0.25 and margin 0 put slots 0 to 3 in column 0 and slot 4 in column 1.
                    int curIndex = (int)(plot_count_in_area * current_series_data.stickWidth + current_series_data.leftDefaultMargin);
                    // Leaving a column flushes the merged candle of the previous column at the
                    // current slot index before a new merge starts.
                    if (last_index != curIndex && plot_count_in_area != 0 && percision_point != null)
                    {
                        CalculatePointToList(dc, plot_count_in_area, percision_point, current_series_data, CandleParameter.plot_area, base_line_y, total - 1);
                        percision_point = null;
                    }
                    if (null == percision_point)
                    {
                        percision_point = new CandlePoint(point_data.date_time, point_data.high, point_data.low, point_data.open, point_data.close);
                    }
                    // Same column as the previous candle: widen high and low and take the later
                    // close and time, so the merged candle covers the whole column.
                    if (last_index == curIndex)
                    {
                        if (point_data.high > percision_point.high)
                            percision_point.high = point_data.high;

                        if (percision_point.low > point_data.low)
                            percision_point.low = point_data.low;

                        percision_point.close = point_data.close;
                        percision_point.date_time = point_data.date_time;
                    }
                    last_index = curIndex;
                }
                plot_count_in_area++;
            }

            // A merge still pending after the loop is plotted at the last slot reached.
            if (percision_point != null)
            {
                CalculatePointToList(dc, plot_count_in_area - 1, percision_point, current_series_data, CandleParameter.plot_area, base_line_y, total - 1);
                percision_point = null;
            }

            // CalculatePointToList already adds the open run when it reaches the end index or the
            // last candle; Contains compares list references, so that run is not added twice.
            if (list_top_point.Count > 0 && !list_top_point_list.Contains(list_top_point))
            {
                list_top_point_list.Add(list_top_point);
            }
            if (list_bottom_point.Count > 0 && !list_bottom_point_list.Contains(list_bottom_point))
            {
                list_bottom_point_list.Add(list_bottom_point);
            }

            // No candle produced a point (all closes NaN, or every index negative), so nothing is
            // drawn.
            if (list_all_point.Count == 0)
            {
                dc.Close();
                return;
            }

            // Completes the baseline and closes the fill outline: down to the baseline at the last
            // x, then back along it to the first x.
            baseline_point.Add(new Point(list_all_point[list_all_point.Count - 1].X, base_line_y));
            list_background_point.Add(new Point(list_all_point[list_all_point.Count - 1].X, base_line_y));
            list_background_point.Add(new Point(list_all_point[0].X, base_line_y));

            streamGeoTopLine.Clear();
            streamGeoBottomLine.Clear();
            streamGeoBackground.Clear();

            // Each run becomes its own open, unfilled figure; neighbouring runs share their
            // crossing point, so the stroked line looks continuous while each side gets its own
            // pen.
            using (StreamGeometryContext srcTopLine = streamGeoTopLine.Open())
            {
                foreach (var item in list_top_point_list)
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        if (0 == i)
                        {
                            srcTopLine.BeginFigure(item[0], false, false);
                        }
                        else
                        {
                            srcTopLine.LineTo(item[i], true, false);
                        }
                    }
                }
                srcTopLine.Close();
            }
            dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], line_top_pen, streamGeoTopLine);

            using (StreamGeometryContext srcBottomLine = streamGeoBottomLine.Open())
            {
                foreach (List<Point> list in list_bottom_point_list)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (0 == i)
                        {
                            srcBottomLine.BeginFigure(list[0], false, false);
                        }
                        else
                        {
                            srcBottomLine.LineTo(list[i], true, true);
                        }
                    }
                }
                srcBottomLine.Close();
            }
            dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], line_bottom_pen, streamGeoBottomLine);

            // The fill outline is one closed, filled figure, so the area between the line and the
            // baseline is painted on both sides by one brush.
            using (StreamGeometryContext src = streamGeoBackground.Open())
            {
                for (int i = 0; i < list_background_point.Count; i++)
                {
                    if (0 == i)
                    {
                        src.BeginFigure(list_background_point[0], true, true);
                    }
                    else
                    {
                        src.LineTo(list_background_point[i], true, true);
                    }
                }
                src.Close();
            }

            // Vertical gradient over the fill geometry's bounding box: the top color fades from
            // alpha 70 at the top to 0 just above offset 1 - baseline_position, and the bottom
            // color rises from 0 just below it to 70 at the bottom; e.g. position 0.3 puts the
            // switch near offset 0.7, and the 0.002 gap makes the change of color sharp.
            LinearGradientBrush myLinearGradientBrush = new LinearGradientBrush();
            myLinearGradientBrush.StartPoint = new Point(0.5, 0);
            myLinearGradientBrush.EndPoint = new Point(0.5, 1);

            // Color is a value type, so each GradientStop keeps the alpha set just before it, even
            // though the same field is changed again afterwards.
            top_fill_color.A = 70;
            GradientStop top_gs_1 = new GradientStop();
            top_gs_1.Offset = 0;
            top_gs_1.Color = top_fill_color;
            myLinearGradientBrush.GradientStops.Add(top_gs_1);
            top_fill_color.A = 0;
            GradientStop top_gs_2 = new GradientStop();
            top_gs_2.Offset = 1 - CandleParameter.baseline_position - 0.001;
            top_gs_2.Color = top_fill_color;
            myLinearGradientBrush.GradientStops.Add(top_gs_2);

            bottom_fill_color.A = 0;
            GradientStop bottom_gs_1 = new GradientStop();
            bottom_gs_1.Offset = 1 - CandleParameter.baseline_position + 0.001;
            bottom_gs_1.Color = bottom_fill_color;
            myLinearGradientBrush.GradientStops.Add(bottom_gs_1);
            bottom_fill_color.A = 70;
            GradientStop bottom_gs_2 = new GradientStop();
            bottom_gs_2.Offset = 1;
            bottom_gs_2.Color = bottom_fill_color;
            myLinearGradientBrush.GradientStops.Add(bottom_gs_2);

            dc.DrawGeometry(myLinearGradientBrush, null, streamGeoBackground);

            if (baseline_point.Count == 2)
            {
                dc.DrawLine(baseline_pen, baseline_point[0], baseline_point[1]);
            }

            // Clearing again drops the point data once it has been turned into geometry.
            list_top_point_list.Clear();
            list_bottom_point_list.Clear();
            list_top_point.Clear();
            list_bottom_point.Clear();
            baseline_point.Clear();
            list_background_point.Clear();
            list_all_point.Clear();

            dc.Close();
        }


        /// <summary>
        /// The visual draws into itself, so it is returned as is.
        /// </summary>
        public override DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        /// <summary>
        /// Maps one candle to a screen point and files it into the current top or bottom run and
        /// the fill outline. i is the slot index; endIndex is the last slot that fits, and it is
        /// used together with the last candle index to push the open run when the series ends.
        /// </summary>
        private void CalculatePointToList(DrawingContext dc, int i,
                CandlePoint point_data,
                CandleLineDataSet current_series_data,
                Rect plot_area, double baseline_y, int endIndex)
        {
            Point TopLeft = plot_area.TopLeft;
            var x = plot_area.Width;
            var y = plot_area.Height;

            var is_first = list_all_point.Count == 0;
            // For the main candle the slot index is the x position; otherwise the candle's time is
            // looked up on the x axis, and a negative index skips the candle.
            var tmp_i = CandleParameter.isMainCandle ? i : CandleParameter.axis_x.value_to_index(point_data.date_time);
            if (tmp_i < 0)
                return;
            var stick_width = current_series_data.stickWidth;
            // Center of the stick; e.g. slot 3, stick width 6, interval 2 and margin 4 give 3 * 8
            // + 4 = 28, plus (6 - 1) / 2 = 2.5, so 30.5 before the plot area's left edge is added
            // and the value truncated.
            var x_offset = tmp_i * (stick_width + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
            var x_scoord = x_offset + (stick_width - 1) / 2;
            var xx = (int)(x_scoord + TopLeft.X);
            var delta_value = ChartHelpers.fix_delta_value(xx);
            double line_y;
            // Picks the price to plot; modified_close shares the four-price average of HLC4, and
            // close is also the fallback for any other value.
            switch (SourcePrice)
            {
                case KLineSourcePrice.high:
                    var high_y = y * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.high, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(high_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.low:
                    var low_y = y * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.low, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(low_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.open:
                    var open_y = y * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(open_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.HL2:
                    var HL2_y = y * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low) / 2, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(HL2_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.HLC3:
                    var HLC3_y = y * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low + point_data.close) / 3, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(HLC3_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.modified_close:
                case KLineSourcePrice.HLC4:
                    var HLC4_y = y * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low + point_data.open + point_data.close) / 4, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(HLC4_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.close:
                default:
                    var close_y = y * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(close_y + TopLeft.Y));
                    break;
            }
            var cur_point = new Point(delta_value, line_y);
            list_all_point.Add(cur_point);


            // The first point opens the baseline, the fill outline (at the baseline, then up or
            // down to the point) and a run on whichever side it lies; a point exactly on the
            // baseline counts as top.
            if (is_first)
            {
                baseline_point.Add(new Point(delta_value, baseline_y));

                if (line_y <= baseline_y)
                {
                    list_top_point.Add(new Point(delta_value, line_y));
                }
                else
                {
                    list_bottom_point.Add(new Point(delta_value, line_y));
                }
                list_background_point.Add(new Point(delta_value, baseline_y));
                if (line_y != baseline_y)
                {
                    list_background_point.Add(new Point(delta_value, line_y));
                }
            }
            else
            {
                // Smaller y is higher on screen, so this branch handles a point at or above the
                // baseline.
                if (line_y <= baseline_y)
                {
                    if (_lastPoint.Y <= baseline_y)
                    {
                        list_top_point.Add(new Point(delta_value, line_y));
                    }
                    else
                    {
                        // The previous point was below, so the segment crosses the baseline: the
                        // bottom run ends at the crossing and a fresh top run starts there,
                        // keeping the line joined.
                        var x1 = GetCorssPointX(_lastPoint.X, _lastPoint.Y, delta_value, line_y, baseline_y);
                        list_bottom_point.Add(new Point(x1, baseline_y));

                        list_bottom_point_list.Add(list_bottom_point);
                        list_bottom_point = new List<Point>();
                        list_top_point = new List<Point>();

                        list_top_point.Add(new Point(x1, baseline_y));
                        if (baseline_y != line_y)
                        {
                            list_top_point.Add(new Point(delta_value, line_y));
                        }
                    }

                    // At the last slot or last candle the open run is pushed now, and DoPlot's
                    // Contains check then skips it.
                    if (i == endIndex || i == current_series_data.points.Count - 1)
                    {
                        list_top_point_list.Add(list_top_point);
                    }
                }
                else
                {
                    // The previous point was strictly above: the top run is cut at the crossing
                    // and a bottom run starts from it.
                    if (_lastPoint.Y < baseline_y)
                    {
                        var x2 = GetCorssPointX(_lastPoint.X, _lastPoint.Y, delta_value, line_y, baseline_y);
                        list_top_point.Add(new Point(x2, baseline_y));
                        list_top_point_list.Add(list_top_point);

                        list_top_point = new List<Point>();
                        list_bottom_point = new List<Point>();

                        list_bottom_point.Add(new Point(x2, baseline_y));
                        if (baseline_y != line_y)
                        {
                            list_bottom_point.Add(new Point(delta_value, line_y));
                        }
                    }
                    else if (_lastPoint.Y == baseline_y)
                    {
                        // The previous point lay exactly on the baseline and went into the top
                        // run; that run ends there and the bottom run starts from the same point,
                        // so no crossing needs computing.
                        list_top_point_list.Add(list_top_point);
                        list_top_point = new List<Point>();
                        list_bottom_point.Add(_lastPoint);
                        list_bottom_point.Add(new Point(delta_value, line_y));
                    }
                    else
                    {
                        list_bottom_point.Add(new Point(delta_value, line_y));
                    }

                    if (i == endIndex || i == current_series_data.points.Count - 1)
                    {
                        list_bottom_point_list.Add(list_bottom_point);
                    }
                }
                // The outline follows the plotted points only; crossing points are not added, so
                // the fill's edge runs straight between points on both sides.
                list_background_point.Add(new Point(delta_value, line_y));
            }
            _lastPoint = cur_point;
        }

        /// <summary>
        /// Returns the x where the segment from (x1, y1) to (x2, y2) meets baseline_y; e.g. (10,
        /// 40) to (20, 60) with baseline 50 gives 20 - 10 * (-10) / (-20) = 15. Both callers pass
        /// points on opposite sides, at least one of them strictly, so y1 never equals y2.
        /// </summary>
        private double GetCorssPointX(double x1, double y1, double x2, double y2, double baseline_y)
        {
            //根据两点坐标得到线性方程
            return x2 - (x2 - x1) * (baseline_y - y2) / (y1 - y2);
        }
    }
}
