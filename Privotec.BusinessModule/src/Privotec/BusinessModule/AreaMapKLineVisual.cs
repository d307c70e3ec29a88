/*
 * Draws a price series as an area chart into the visual itself. DoPlot walks the visible candles
 * and folds candles that share a pixel column into one. It hands each kept candle to
 * CalculatePointToList, which turns the chosen source price into a screen point in list_point.
 * DoPlot then strokes those points as an open polyline and fills the polygon they form with two
 * corners on the plot bottom, using a vertical gradient. The point lists and geometries are fields
 * reused on every call, and CalculatePointToList is only reached from DoPlot.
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
    /// <summary>
    /// Because AsDrawingVisual returns this instance, DoPlot renders straight into its own content,
    /// and each RenderOpen call replaces what the previous call drew.
    /// </summary>
    public class AreaMapKLineVisual : CandleVisual
    {
        private Pen linePen;
        /// <summary>
        /// Holds a Color, not a brush; it is reloaded from CandleParameter on each DoPlot, so the
        /// alpha values set while building the gradient do not carry into the next plot.
        /// </summary>
        private Color fillBrush;
        List<Point> list_point = new List<Point>();
        /// <summary>
        /// Fill polygon: the line points plus a bottom corner under the first and under the last
        /// point.
        /// </summary>
        List<Point> list_background_point = new List<Point>();
        StreamGeometry streamGeoLine = new StreamGeometry();
        StreamGeometry streamGeoBackground = new StreamGeometry();


        public override void DoPlot()
        {
            linePen = CandleParameter.line_pen;
            fillBrush = CandleParameter.area_fill_color;
            // Every early return below still closes the context, which leaves the visual with no
            // drawn content.
            DrawingContext dc = this.RenderOpen();

            dc.PushClip(new RectangleGeometry(CandleParameter.plot_area));
            list_point.Clear();
            list_background_point.Clear();
            if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
            {
                dc.Close();
                return;
            }

            // 獲得目前顯示資訊
            CandleLineDataSet current_series_data = CandleParameter.series_data;
            // Truncated count of stick slots across the plot, e.g. width 600 with stickWidth 5 and
            // stickInterval 1 gives 100, so candles from slot 100 on are not plotted.
            int pixel_count = (int)(CandleParameter.plot_area.Width / (current_series_data.stickInterval + current_series_data.stickWidth));  // 每個pixel 寬度多少資料容量
            // Zero slots means the plot is narrower than one stick plus its gap, so nothing is
            // drawn.
            if (pixel_count == 0)
            {
                dc.Close();
                return;
            }

            int i = 0;

            CandlePoint statckCandlePoint = null;
            int unionIndex = -1; // 如果間距寬度小於1，表示一個pixel裡面要容納2根K棒以上

            foreach (CandlePoint point_data in current_series_data.points)
            {
                // The slot is skipped but i still advances, so later candles keep their x
                // positions and the line joins the neighbours across the gap.
                if (double.IsNaN(point_data.close))
                {
                    i++;
                    continue;
                }

                if (i == pixel_count)
                {
                    if (statckCandlePoint != null)
                    {
                        CalculatePointToList(dc, i, statckCandlePoint, current_series_data, CandleParameter.plot_area);
                        statckCandlePoint = null;
                    }
                    break;
                }

                // 若寬度大於且剛好到最後 直接畫該根
                if (current_series_data.stickWidth >= 1 || current_series_data.points.Count - 1 == i)
                {
                    if (statckCandlePoint != null)
                    {
                        CalculatePointToList(dc, i, statckCandlePoint, current_series_data, CandleParameter.plot_area);
                        statckCandlePoint = null;
                    }
                    CalculatePointToList(dc, i, point_data, current_series_data, CandleParameter.plot_area);
                }
                else
                {
                    // Pixel column of this candle, e.g. stickWidth 0.25 and leftDefaultMargin 3
                    // put i = 0..3 in column 3 and i = 4 in column 4.
                    int nowUnionIndex = (int)(i * current_series_data.stickWidth + current_series_data.leftDefaultMargin);
                    // On entering a new column the previous column's merge is emitted first,
                    // placed at the current i.
                    if (unionIndex != nowUnionIndex && statckCandlePoint != null)
                    {
                        CalculatePointToList(dc, i, statckCandlePoint, current_series_data, CandleParameter.plot_area);
                        statckCandlePoint = null;
                    }
                    if (statckCandlePoint == null)
                    {
                        // A new CandlePoint is built so that merging never changes the candle held
                        // in the series.
                        statckCandlePoint = new CandlePoint(point_data.date_time, point_data.high, point_data.low, point_data.open, point_data.close);
                    }

                    // The first candle of a column is only copied; later ones in the same column
                    // widen the range to the highest high and lowest low.
                    bool isContinue = unionIndex == nowUnionIndex;
                    if (isContinue)
                    {
                        if (point_data.high > statckCandlePoint.high)
                        {
                            statckCandlePoint.high = point_data.high;
                        }
                        if (point_data.low < statckCandlePoint.low)
                        {
                            statckCandlePoint.low = point_data.low;
                        }
                        statckCandlePoint.close = point_data.close; // 疊加的資料永遠都取下一根的close
                        statckCandlePoint.date_time = point_data.date_time; // 疊加的資料永遠都取下一根的date_time
                    }
                    unionIndex = nowUnionIndex;
                }

                i++;
            }

            streamGeoLine.Clear();
            streamGeoBackground.Clear();

            // Every candle may have been skipped (NaN closes, or a negative slot for a non-main
            // series), leaving nothing to draw.
            if (list_point.Count == 0)
            {
                dc.Close();
                return;
            }

            list_background_point.Add(new Point(list_point[0].X, CandleParameter.plot_area.Height + CandleParameter.plot_area.TopLeft.Y));
            using (StreamGeometryContext sgc = streamGeoLine.Open())
            {
                for (int pointIndex = 0; pointIndex < list_point.Count; pointIndex++)
                {
                    // Each fill vertex sits one pixel below its line point.
                    list_background_point.Add(new Point(list_point[pointIndex].X, list_point[pointIndex].Y + 1));
                    if (pointIndex == 0)
                    {
                        // The line figure is neither filled nor closed, so the brush passed to
                        // DrawGeometry paints nothing and the last point is not joined back to the
                        // first.
                        sgc.BeginFigure(list_point[0], false, false);
                    }
                    else
                    {
                        sgc.LineTo(list_point[pointIndex], true, true);
                    }
                }
                sgc.Close();
            }
            // The closed figure built below joins this corner back to the first bottom corner.
            list_background_point.Add(new Point(list_point[list_point.Count - 1].X, CandleParameter.plot_area.Height + CandleParameter.plot_area.TopLeft.Y));

            dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], (Pen)this.linePen, (Geometry)this.streamGeoLine);

            using (StreamGeometryContext sgc = streamGeoBackground.Open())
            {
                for (int pointIndex = 0; pointIndex < list_background_point.Count; pointIndex++)
                {
                    if (pointIndex == 0)
                    {
                        sgc.BeginFigure(list_background_point[0], true, true);
                    }
                    else
                    {
                        sgc.LineTo(list_background_point[pointIndex], true, true);
                    }
                }
                sgc.Close();
            }


            LinearGradientBrush fillBackground = new LinearGradientBrush();
            // In the default relative units these points run the gradient from the top to the
            // bottom of the fill's bounds.
            fillBackground.StartPoint = new Point(0.5, 0);
            fillBackground.EndPoint = new Point(0.5, 1);


            // Color is a struct, so each GradientStop keeps the alpha set just before it: 70 at
            // the top, fading to fully transparent at the bottom.
            fillBrush.A = (byte)70;
            GradientStop gradientStop_1 = new GradientStop();
            gradientStop_1.Offset = 0;
            gradientStop_1.Color = fillBrush;
            fillBackground.GradientStops.Add(gradientStop_1);

            fillBrush.A = (byte)0;
            GradientStop gradientStop_2 = new GradientStop();
            gradientStop_2.Offset = 1;
            gradientStop_2.Color = fillBrush;
            fillBackground.GradientStops.Add(gradientStop_2);

            dc.DrawGeometry(fillBackground, null, (Geometry)this.streamGeoBackground);

            // The lists are emptied after drawing, while the geometries keep their figures until
            // the next plot clears them.
            list_point.Clear();
            list_background_point.Clear();

            dc.Close();
        }

        public override DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        /// <summary>
        /// Converts one candle into a point in plot coordinates and appends it to list_point. X is
        /// the centre of the candle's stick slot; Y is the chosen source price mapped through
        /// axis_y with the first candle's open as reference.
        /// </summary>
        private void CalculatePointToList(DrawingContext dc, int i, CandlePoint point_data, 
            CandleLineDataSet current_series_data, Rect plot_area)
        {
            Point point_plot_area_top_left = plot_area.TopLeft;            
            double plot_area_width = plot_area.Width;
            double plot_area_height = plot_area.Height;

            // A main candle uses its slot index, while any other series looks its slot up from
            // date_time on axis_x; a negative result drops the point.
            int indexX = CandleParameter.isMainCandle ? i : CandleParameter.axis_x.value_to_index(point_data.date_time);


            if (indexX < 0) return;

            // 計算貨品高度

            double stickWidth = current_series_data.stickWidth;
            // Example: indexX 4, stickWidth 5, stickInterval 2 and leftDefaultMargin 3 give left
            // 31 and horizontal 33, the centre of a stick covering 31..35.
            double left = indexX * (stickWidth + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
            double horizontal = left + (stickWidth - 1) / 2;
            double hor = ChartHelpers.fix_delta_value((int)(horizontal + point_plot_area_top_left.X));

            switch (this.SourcePrice)
            {
                case KLineSourcePrice.High:
                    // The ratio is flipped because screen Y grows downward: with a plot height of
                    // 200, a ratio of 0.25 lands 150 pixels below the plot top.
                    double high = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.high, current_series_data.points[0].open, IsUsePercentage));
                    double ver_high = ChartHelpers.fix_delta_value((int)(high + point_plot_area_top_left.Y));
                    list_point.Add(new Point(hor, ver_high));
                    break;

                case KLineSourcePrice.Low:
                    // -------底部畫線----------------
                    double low = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.low, current_series_data.points[0].open, IsUsePercentage));
                    double ver_low = ChartHelpers.fix_delta_value((int)(low + point_plot_area_top_left.Y));
                    list_point.Add(new Point(hor, ver_low));
                    break;

                case KLineSourcePrice.Open:
                    double open = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
                    double ver_open = ChartHelpers.fix_delta_value((int)(open + point_plot_area_top_left.Y));
                    list_point.Add(new Point(hor, ver_open));
                    break;

                case KLineSourcePrice.Average:
                    // Average is the mean of high and low only.
                    double average = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low) / 2, current_series_data.points[0].open, IsUsePercentage));
                    double ver_average = ChartHelpers.fix_delta_value((int)(average + point_plot_area_top_left.Y));
                    list_point.Add(new Point(hor, ver_average));
                    break;

                case KLineSourcePrice.TOHLC:
                    // TOHLC is the mean of high, low and close.
                    double tohlc = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low + point_data.close) / 3, current_series_data.points[0].open, IsUsePercentage));
                    double ver_tohlc = ChartHelpers.fix_delta_value((int)(tohlc + point_plot_area_top_left.Y));
                    list_point.Add(new Point(hor, ver_tohlc));
                    break;

                case KLineSourcePrice.Undefined:
                case KLineSourcePrice.OHLC:
                    // Undefined falls back to the mean of all four prices.
                    double ohlc = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio((point_data.high + point_data.low + point_data.open + point_data.close) / 4, current_series_data.points[0].open, IsUsePercentage));
                    double ver_ohlc = ChartHelpers.fix_delta_value((int)(ohlc + point_plot_area_top_left.Y));
                    list_point.Add(new Point(hor, ver_ohlc));
                    break;

                case KLineSourcePrice.Close:
                // Close and any value not listed plot the closing price.
                default:
                    double close = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                    double ver_close = ChartHelpers.fix_delta_value((int)(close + point_plot_area_top_left.Y));
                    list_point.Add(new Point(hor, ver_close));
                    break;
            }
        }
    }
}
