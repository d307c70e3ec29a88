/*
 * Draws column or candle bodies for several series into one drawing, one geometry slot per series.
 * Each point is mapped to an axis index and handed to CalculatePoint, which draws directly on the
 * shared drawing context. For candles narrower than one pixel, DoPlot holds back a pending point
 * and draws only the last point that lands in each integer pixel column, which limits the number
 * of overlapping draws.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Privotec.Interface;
using Privotec.Interface.Axis;
using Privotec.UI;

namespace Privotec.BusinessModule
{
    public class CandleColumnVisual : DrawingVisual, IColumnVisual
    {
        public CandleColumnLineParameter columnParameter { set; get; } = new CandleColumnLineParameter();
        /// <summary>
        /// One StreamGeometry per series position, reused across plots and grown on demand, then
        /// cleared before each use.
        /// </summary>
        private List<StreamGeometry> _geometryList = new List<StreamGeometry>();

        public void DoPlot()
        {
            // When there are no series, RenderOpen is never called, so the previous drawing stays
            // visible.
            if (columnParameter.seriesDatas == null)
                return;
            var dc = RenderOpen();
            var dcRect = columnParameter.plot_area;
            var index_2th = 0;
            foreach (var series in columnParameter.seriesDatas) {
                if (_geometryList.Count == index_2th) {
                    _geometryList.Add(new StreamGeometry());
                }
                _geometryList[index_2th].Clear();
                // A negative series width means the series inherits the parameter-wide width.
                var width = series.LineWidth < 0 ? columnParameter.LineWidth: series.LineWidth;
                using (var geomertryCtx = _geometryList[index_2th].Open()) {
                    var candleCount = 0;
                    ColumnPonit stayPoint = null;
                    int targetStayIndexDeciamals = -1;
                    int stayIndex = -1;
                    // Sub-pixel candles go through the pending-point path; every other series
                    // draws each valid point at once.
                    bool shouldCachePoints = series.IsCandle&& width > 0 && width < 1;
                    foreach (var p in series.points) {
                        candleCount++;
                        // candleCount has already counted this point, so it still matches
                        // series.points.Count on the last element even when earlier points were
                        // skipped.
                        var index_10th = columnParameter.axis_x.value_to_index(p.date_time);
                        if (double.IsNaN(p.endValue) || double.IsNaN(p.beginValue) || index_10th == -1) {
                            continue;
                        }
                        // The last point always draws. A pending point is flushed first only when
                        // it sits in a different pixel column, so two points in the same column
                        // draw just once.
                        if (!shouldCachePoints || candleCount == series.points.Count) {
                            if (stayPoint != null && targetStayIndexDeciamals != (int)(index_10th * (columnParameter.stickWidth + columnParameter.stickInterval) +
                                           columnParameter.leftDefaultMargin)) {
                                CalculatePoint(width, dcRect, series, stayPoint, stayIndex, dc);
                            }
                            stayPoint = null;
                            CalculatePoint(width, dcRect, series, p, index_10th, dc);
                            continue;
                        }

                        // The integer pixel column of this slot. With stickWidth 0.2, interval 0.1
                        // and margin 2, indexes 0 to 3 map to 2, 2.3, 2.6 and 2.9, which is column
                        // 2, and index 4 maps to 3.2, column 3, so index 3 is drawn when index 4
                        // arrives.
                        var targetIndexDecimals = (int)(index_10th * (columnParameter.stickWidth + columnParameter.stickInterval) +
                                           columnParameter.leftDefaultMargin);
                        if (targetStayIndexDeciamals != targetIndexDecimals&&candleCount != 1 && stayPoint != null){
                            CalculatePoint(width, dcRect, series, stayPoint, stayIndex, dc);
                        }

                        targetStayIndexDeciamals = targetIndexDecimals;
                        stayPoint = p;
                        stayIndex = index_10th;
                    }
                    // Flushes the pending point when the loop ends on a skipped point or on a
                    // non-final one.
                    if (stayPoint != null) {
                        CalculatePoint(width, dcRect, series, stayPoint, stayIndex, dc);
                    }
                    geomertryCtx.Close();
                }
                
                // Unfilled series, and series one pixel wide or thinner, get no fill brush.
                if (series.isFill == false || width <= 1){
                    dc.DrawGeometry(null, series.pen, _geometryList[index_2th]);
                }
                else{
                    dc.DrawGeometry(series.pen.Brush, series.pen, _geometryList[index_2th]);
                }
                index_2th++;
            }
            dc.Close();
        }

        /// <summary>
        /// Converts both values to y positions, then draws a vertical line, a rectangle or a body
        /// depending on the series type and width.
        /// </summary>
        private void CalculatePoint(double width, Rect dcRect, ColumnDataSet series, ColumnPonit p, int index, DrawingContext dc) {
            Point offset_point = dcRect.TopLeft;
            double x_width = dcRect.Width;
            double y_height = dcRect.Height;

            double endY = y_height * (1 - columnParameter.axis_y.ConvertValueToRatio(p.endValue)) + offset_point.Y;
            double beginY = y_height * (1 - columnParameter.axis_y.ConvertValueToRatio(p.beginValue)) + offset_point.Y;
            // A non-candle series spreads indexes over the whole width; one with an axis count of
            // zero falls through to the candle layout.
            if (series.IsCandle == false && columnParameter.axis_x.count != 0) {
                double x = (x_width * index) / columnParameter.axis_x.count + offset_point.X;
                Point p1 = new Point(x, endY);//左上
                Point p2 = new Point(x, beginY);//右下
                var points = ChartHelpers.FixStraightLinePoints(p1, p2, 1);
                p1 = points[0];
                p2 = points[1];
          
                dc.DrawLine(series.pen, p1, p2);
            } else {
                // When the width is exactly 1 and begin and end share a pixel row, a rectangle is
                // drawn so the pen still leaves a mark.
                if (width == 1 && (int)endY == (int)beginY) {

                    double x = index * (columnParameter.stickWidth + columnParameter.stickInterval) + columnParameter.leftDefaultMargin + offset_point.X + columnParameter.stickWidth / 2;
                    Point p1 = new Point(x, endY);//左上
                    Point p2 = new Point(x, beginY);//右下
                    dc.DrawRectangle(series.pen.Brush, series.pen, new Rect(p1, p2));
                }else if (width > 1) {
                   
                    // The body is centred in the slot. For example, index 3, stickWidth 7,
                    // interval 2 and margin 4 give a slot at 31 and a centre at 34.5, so width 5
                    // spans 32 to 37 before snapping.
                    double x = index * (columnParameter.stickWidth + columnParameter.stickInterval) + columnParameter.leftDefaultMargin + offset_point.X;
                    double px = x + columnParameter.stickWidth / 2;
                    x = px - width / 2;
                    var x1 = px + width / 2;
                    x = ChartHelpers.fix_delta_value(x);
                    x1 = ChartHelpers.fix_delta_x_value(x1);
                    endY= ChartHelpers.fix_delta_value(endY);
                    beginY = ChartHelpers.fix_delta_value(beginY);
                    Point p1 = new Point(x, endY);//左上
                    Point p2 = new Point(x1, beginY);//右下
                    if (series.isFill){
                        dc.DrawRectangle(series.pen.Brush, series.pen, new Rect(p1, p2));
                    }else{
                        // Hollow bodies are filled with the theme brush and outlined by the series
                        // pen.
                        dc.DrawRectangle(Theme.Brushes[BrushKeys.F1], series.pen, new Rect(p1, p2));
                    }
                   
                } else {

                    // Narrow candles, or width 1 spanning several rows, reduce to a pixel-snapped
                    // vertical line at the slot centre.
                    double x = index * (columnParameter.stickWidth + columnParameter.stickInterval) + columnParameter.leftDefaultMargin + offset_point.X + columnParameter.stickWidth / 2;
                    Point p1 = new Point(x, endY);//左上
                    Point p2 = new Point(x, beginY);//右下
                    var points = ChartHelpers.FixStraightLinePoints(p1, p2, 1);
                    p1 = points[0];
                    p2 = points[1];
                    dc.DrawLine(series.pen, p1, p2);
                }
            }
        }
        public DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        /// <summary>
        /// Returns the index as a fraction of the axis, for example 5 of 11 slots gives 0.5; an
        /// unmapped time gives NaN.
        /// </summary>
        private double GetTimeRatio(ColumnPonit ppt, CandleColumnLineParameter paramter) {
            var index_10th = paramter.axis_x.value_to_index(ppt.date_time);
            if (index_10th == -1)
                return double.NaN;
            return (double)index_10th / (paramter.axis_x.count - 1);
        }
    }
}
