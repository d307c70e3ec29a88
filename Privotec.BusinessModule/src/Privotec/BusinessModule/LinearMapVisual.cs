/*
 * Draws the series as a line in one of three styles chosen by CandleParameter.linear_type: a plain
 * polyline, a polyline with a dot on each point, or a step line. DoPlot walks the candles and
 * merges those that share a pixel column when sticks are narrower than a pixel.
 * CalculatePointToList turns each candle it keeps into a center point, plus a pair of points
 * spanning the candle's slot for the step style. Both methods share the two point lists, which
 * DoPlot clears before and after drawing.
 */
using Privotec.Interface;
using Privotec.Interface.Axis;
using Privotec.Interface.DataProvider;
using Privotec.UI;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Privotec.BusinessModule
{
    public class LinearMapVisual : CandleVisual
    {
        /// <summary>
        /// Center point of each plotted candle, used by the plain and dot styles.
        /// </summary>
        private List<Point> list_point = new List<Point>();
        /// <summary>
        /// Two points per candle at the same y, from the stick center to one slot step further
        /// right; consecutive pairs form the step line.
        /// </summary>
        private List<Point> list_trapezoid_point = new List<Point>();
        private StreamGeometry streamGeoLine = new StreamGeometry();
        private Pen linePen;
        private Color fillBrush;

        /// <summary>
        /// Dot radius in pixels; the dot style sets it again from the stick width on every pass.
        /// </summary>
        int radius = 2;

        public override DrawingVisual AsDrawingVisual()
        {
            return this;
        }
        /// <summary>
        /// Rebuilds the drawing on each call; RenderOpen discards earlier content, and the early
        /// return still closes the context.
        /// </summary>
        public override void DoPlot()
        {
            linePen = CandleParameter.line_pen;
            fillBrush = CandleParameter.area_fill_color;

            DrawingContext dc = this.RenderOpen();
            dc.PushClip(new RectangleGeometry(CandleParameter.plot_area));

            list_point.Clear();
            list_trapezoid_point.Clear();

            if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
            {
                dc.Close();
                return;
            }

            CandleLineDataSet current_series_data = CandleParameter.series_data;
            // Stick slots that fit across the plot area; reaching this index stops the loop.
            int total = (int)(CandleParameter.plot_area.Width / (current_series_data.stickInterval + current_series_data.stickWidth));

            double highest = current_series_data.highest, lowest = current_series_data.lowest;

            int plot_count_in_area = 0;
            CandlePoint percision_point = null;
            int last_index = -1;

            foreach (CandlePoint point_data in current_series_data.points)
            {
                // NaN closes still use up a slot so later candles keep their x positions; the line
                // simply joins the neighbouring points.
                if (double.IsNaN(point_data.close))
                {
                    ++plot_count_in_area;
                    continue;
                }

                // At the slot limit a pending merged candle is flushed before stopping, so the
                // last column is not lost.
                if (plot_count_in_area == total)
                {
                    if (percision_point != null)
                    {
                        CalculatePointToList(dc, plot_count_in_area, percision_point, current_series_data, CandleParameter.plot_area
                            , highest, lowest);
                        percision_point = null;
                    }
                    break;
                }

                // Wide sticks plot every candle; the last candle also plots directly, after any
                // pending merge is flushed.
                if (current_series_data.stickWidth >= 1 || current_series_data.points.Count - 1 == plot_count_in_area)
                {
                    if (percision_point != null)
                    {
                        CalculatePointToList(dc, plot_count_in_area, percision_point, current_series_data, CandleParameter.plot_area
                            , highest, lowest);
                        percision_point = null;
                    }
                    CalculatePointToList(dc, plot_count_in_area, point_data, current_series_data, CandleParameter.plot_area
                        , highest, lowest);
                }
                else
                {
                    // Integer pixel column of this slot for sub-pixel sticks; candles in one
                    // column merge into one point, e.g. width 0.5 puts slots 0 and 1 in column 0.
                    int curIndex = (int)(plot_count_in_area * current_series_data.stickWidth + current_series_data.leftDefaultMargin);
                    if (last_index != curIndex && plot_count_in_area != 0 && percision_point != null)
                    {
                        CalculatePointToList(dc, plot_count_in_area, percision_point, current_series_data, CandleParameter.plot_area
                            , highest, lowest);
                        percision_point = null;
                    }
                    if (null == percision_point)
                    {
                        percision_point = new CandlePoint(point_data.date_time, point_data.high, point_data.low, point_data.open, point_data.close);
                    }
                    // Same column: widen the merged high and low and keep the latest close and
                    // time.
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
            streamGeoLine.Clear();

            switch (CandleParameter.linear_type)
            {
                case LinearType.native:
                    using (StreamGeometryContext src = streamGeoLine.Open())
                    {
                        // Points are joined in order into one open, unfilled figure, so only the
                        // pen is visible.
                        for (int i = 0; i < list_point.Count; i++)
                        {
                            if (0 == i)
                            {
                                src.BeginFigure(list_point[0], false, false);
                            }
                            else
                            {
                                src.LineTo(list_point[i], true, true);
                            }
                        }
                        src.Close();
                    }
                    dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], linePen, streamGeoLine);
                    break;
                case LinearType.dot:
                    {
                        // Dot size follows stick width: above 5 gives 3, below 3 gives 1,
                        // otherwise 2.
                        if (current_series_data.stickWidth > 5)
                            radius = 3;
                        else if (current_series_data.stickWidth < 3)
                            radius = 1;
                        else
                            radius = 2;
                        using (StreamGeometryContext src = streamGeoLine.Open())
                        {
                            for (int i = 0; i < list_point.Count; i++)
                            {
                                if (0 == i)
                                {
                                    src.BeginFigure(list_point[0], false, false);
                                }
                                else
                                {
                                    src.LineTo(list_point[i], true, true);
                                }
                                // Each dot is filled and outlined with the line pen at the point.
                                dc.DrawEllipse(linePen.Brush, linePen, list_point[i], radius, radius);
                            }

                            src.Close();
                        }
                        dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], linePen, streamGeoLine);
                    }

                    break;
                case LinearType.ladder:
                    using (StreamGeometryContext src = streamGeoLine.Open())
                    {
                        // Guarded because an empty list has no first point; the loop then adds
                        // nothing either.
                        if (list_trapezoid_point.Count > 0)
                            src.BeginFigure(list_trapezoid_point[0], false, false);
                        for (int i = 1; i < list_trapezoid_point.Count; i++)
                        {
                            // Joins are not smoothed, so step corners stay square; e.g. centers 30
                            // and 38 with an 8 px step give roughly
                            // (30,y0),(38,y0),(38,y1),(46,y1): flat at y0, a vertical jump, flat
                            // at y1.
                            src.LineTo(list_trapezoid_point[i], true, false);
                        }
                        src.Close();
                    }
                    dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], linePen, streamGeoLine);
                    break;
                default:
                    break;
            }



            // Point data is dropped once drawn.
            list_point.Clear();
            list_trapezoid_point.Clear();

            dc.Close();
        }

        /// <summary>
        /// Turns one candle into its center point and its slot-wide step pair; i is the slot index.
        /// </summary>
        private void CalculatePointToList(DrawingContext dc, int i,
                                          CandlePoint point_data,
                                          CandleLineDataSet current_series_data,
                                          Rect plot_area, double highest, double lowest)
        {
            Point TopLeft = plot_area.TopLeft;
            var width = plot_area.Width;
            var height = plot_area.Height;

            // The main candle uses the slot index; other series look up the candle's time on the x
            // axis and skip it when the index is negative.
            var tmp_i = CandleParameter.isMainCandle ? i : CandleParameter.axis_x.value_to_index(point_data.date_time);
            if (tmp_i < 0)
                return;

            var stick_width = current_series_data.stickWidth;
            var x_offset = tmp_i * (stick_width + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
            // Center of the stick; e.g. slot 3, width 6, interval 2 and margin 4 give 28 + 2.5 =
            // 30.5 before the left edge is added.
            var x_scoord = x_offset + (stick_width - 1) / 2;

            var delta_value = ChartHelpers.fix_delta_value((int)(x_scoord + TopLeft.X));
            var line_x1 = ChartHelpers.fix_delta_x_value((int)(x_scoord + TopLeft.X));
            // Right end of the step: one full slot (stick width plus interval) past the center,
            // where the next candle's step begins.
            var line_x2 = ChartHelpers.fix_delta_x_value((int)(x_scoord + TopLeft.X + stick_width + current_series_data.stickInterval));

            double line_y;
            // Y for the chosen price, with the first candle's open as reference; modified_close
            // shares the HLC4 average, and close is the fallback.
            switch (SourcePrice)
            {
                case KLineSourcePrice.high:
                    var high_y = height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.high, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(high_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.low:
                    var low_y = height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.low, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(low_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.open:
                    var open_y = height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(open_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.HL2:
                    var HL2_y = height * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low) / 2, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(HL2_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.HLC3:
                    var HLC3_y = height * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low + point_data.close) / 3, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(HLC3_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.modified_close:
                case KLineSourcePrice.HLC4:
                    var HLC4_y = height * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low + point_data.open + point_data.close) / 4, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(HLC4_y + TopLeft.Y));
                    break;
                case KLineSourcePrice.close:
                default:
                    var close_y = height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                    line_y = ChartHelpers.fix_delta_value((int)(close_y + TopLeft.Y));
                    break;
            }
            list_point.Add(new Point(delta_value, line_y));
            list_trapezoid_point.Add(new Point(line_x1, line_y));
            list_trapezoid_point.Add(new Point(line_x2, line_y));
        }

    }
}
