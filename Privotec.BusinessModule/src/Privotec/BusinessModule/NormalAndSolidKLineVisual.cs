/*
 * Draws candlestick series in two styles that share one layout. The two classes differ only in how
 * rising bodies are filled: NormalKLineVisual uses the theme brush under key F1, while
 * SolidKLineVisual uses the rise body brush. DoPlot empties the per-frame lists and walks the
 * points up to the number that fit the plot width. For each candle it calls CalculatePointToList,
 * or for a merged candle when sticks are under a pixel wide, and that method sorts wick and body
 * geometry into rise and fall lists. DoPlot then draws the wicks and, only for sticks wider than a
 * pixel, the bodies, all clipped to the plot area.
 */
using Privotec.Interface;
using Privotec.Interface.Axis;
using Privotec.Interface.DataProvider;
using Privotec.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Privotec.BusinessModule
{
    public class NormalKLineVisual : CandleVisual
    {
        /// <summary>
        /// Rebuilds the whole drawing on each call: RenderOpen replaces the previous content, and
        /// each return path closes the context so that the new drawing is committed.
        /// </summary>
        public override void DoPlot()
        {
            // render candles
            DrawingContext drawingContext = RenderOpen();

            // Keeps wicks and bodies of candles that reach past the plot area from drawing outside
            // it.
            drawingContext.PushClip(new RectangleGeometry(CandleParameter.plot_area));

            // These lists are fields kept between calls, so they are emptied before
            // CalculatePointToList appends this frame's candles.
            list_rise_line.Clear();
            list_rise_rectangle.Clear();

            list_fall_line.Clear();
            list_fall_rectangle.Clear();

            // With no data, an empty clipped drawing is committed, which removes the candles drawn
            // before.
            if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
            {
                drawingContext.Close();
                return;
            }

            CandleLineDataSet currentSeriesData = (CandleParameter.series_data as CandleLineDataSet);
            // Candles that fit the plot: width divided by one stick plus its gap, truncated. Width
            // 600 with stick 5 and gap 1 gives 100, and points after the hundredth are not drawn.
            int drawNum = (int)(CandleParameter.plot_area.Width / (currentSeriesData.stickInterval + currentSeriesData.stickWidth));

            int index = 0;
            CandlePoint pointTemp = null;
            int pre_margin_TempPoint = -1;

            foreach (var pointData in currentSeriesData.points)
            {
                if (index == drawNum) break;

                // Sticks at least a pixel wide, and the last point, are handled one per point.
                // Narrower sticks are merged: consecutive points whose margin truncates to the
                // same whole pixel fold into one candle that keeps the first open, the highest
                // high, the lowest low and the last close and time.
                if (currentSeriesData.stickWidth >= 1 || currentSeriesData.points.Count - 1 == index)
                {
                    CalculatePointToList(index, pointData, currentSeriesData, CandleParameter.plot_area);
                }
                else
                {
                    // With stick width 0.25 and margin 0, points 0 to 3 give pixel 0 and point 4
                    // gives pixel 1.
                    int margin = (int)(index * currentSeriesData.stickWidth + currentSeriesData.leftDefaultMargin);
                    // The pixel has changed, so the pending merged candle is emitted, using the
                    // current point's index, before a new group starts; with width 0.25, the group
                    // of points 0 to 3 is emitted with index 4.
                    if (pre_margin_TempPoint != margin && index != 0)
                    {
                        CalculatePointToList(index, pointTemp, currentSeriesData, CandleParameter.plot_area);
                        pointTemp = null;
                    }

                    if (pointTemp == null)
                    {
                        // A new group starts as a copy of this point, so the merging below changes
                        // the copy and not the series' own point.
                        pointTemp = new CandlePoint(pointData.date_time, pointData.high, pointData.low, pointData.open, pointData.close);
                    }

                    // Only points on the same pixel as the previous one are folded in; the point
                    // that opened the group is already in pointTemp.
                    if (pre_margin_TempPoint == margin)
                    {
                        if (pointData.high > pointTemp.high)
                        {
                            pointTemp.high = pointData.high;
                        }

                        if (pointData.low < pointTemp.low)
                        {
                            pointTemp.low = pointData.low;
                        }

                        pointTemp.close = pointData.close;
                        pointTemp.date_time = pointData.date_time;
                    }

                    pre_margin_TempPoint = margin;

                }

                index++;
            }

            // The group still open when the loop ends is emitted at the last processed index.
            if (pointTemp != null)
            {
                CalculatePointToList(index - 1, pointTemp, currentSeriesData, CandleParameter.plot_area);
                pointTemp = null;
            }

            // Both stream geometries are fields reused between frames and are cleared before being
            // refilled.
            streamGeoRedLine.Clear();
            streamGeoGreenLine.Clear();
            // IsUseDrawLine draws each wick with its own call. Otherwise all wicks of one colour
            // go into one stream geometry and are drawn with a single call.
            if (IsUseDrawLine)
            {
                foreach (LinePoint linePoint in list_rise_line)
                    drawingContext.DrawLine(CandleParameter.line_rise_pen, linePoint.Start, linePoint.End);

                foreach (LinePoint linePoint in list_fall_line)
                    drawingContext.DrawLine(CandleParameter.line_fall_pen, linePoint.Start, linePoint.End);
            }
            else
            {
                using (StreamGeometryContext stream = streamGeoRedLine.Open())
                {
                    foreach (LinePoint linePoint in list_rise_line)
                    {
                        // Each wick is its own open, unfilled figure with one stroked segment, so
                        // the brush given to DrawGeometry has nothing to fill and only the pen
                        // shows.
                        stream.BeginFigure(linePoint.Start, false, false);
                        stream.LineTo(linePoint.End, true, false);
                    }

                    stream.Close();
                }
                drawingContext.DrawGeometry(Theme.Brushes[BrushKeys.F1], CandleParameter.line_rise_pen, streamGeoRedLine);

                using (StreamGeometryContext stream = streamGeoGreenLine.Open())
                {
                    foreach (LinePoint linePoint in list_fall_line)
                    {
                        stream.BeginFigure(linePoint.Start, false, false);
                        stream.LineTo(linePoint.End, true, false);
                    }

                    stream.Close();
                }
                drawingContext.DrawGeometry(CandleParameter.body_fall_brush, CandleParameter.line_fall_pen, streamGeoGreenLine);
            }
                

            // Bodies need more than a pixel of width, and CalculatePointToList only builds body
            // rectangles under the same test. At one pixel or less only wicks are drawn.
            if (currentSeriesData.stickWidth <= 1)
            {
                drawingContext.Close();
                return;
            }


            foreach (LinePoint linePoint in list_rise_rectangle)
            {
                Point start = linePoint.Start;
                Point end = linePoint.End;
                // Rising bodies in this style are filled with the theme brush under key F1 and
                // outlined with the rise border pen.
                drawingContext.DrawRectangle(Theme.Brushes[BrushKeys.F1], CandleParameter.border_rise_pen, new System.Windows.Rect(start, end));
            }

            foreach (LinePoint linePoint in list_fall_rectangle)
            {
                Point start = linePoint.Start;
                Point end = linePoint.End;

                // Falling bodies take the fall body brush and the fall border pen.
                drawingContext.DrawRectangle(CandleParameter.body_fall_brush, CandleParameter.border_fall_pen, new System.Windows.Rect(start, end));
            }

            drawingContext.Close();
        }

        public override DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        /// <summary>
        /// Per-frame geometry appended by CalculatePointToList: each entry holds the two end points
        /// of a wick or the two opposite corners of a body.
        /// </summary>
        List<LinePoint> list_rise_line = new List<LinePoint>();
        List<LinePoint> list_rise_rectangle = new List<LinePoint>();
        List<LinePoint> list_fall_line = new List<LinePoint>();
        List<LinePoint> list_fall_rectangle = new List<LinePoint>();

        /// <summary>
        /// Computes one candle's wick and, when sticks are wider than a pixel, its body, and
        /// appends them to the rise or fall lists. The candle rises when close is above open. When
        /// they are equal, it rises if its open is above the previous point's close, or for the
        /// first point if its close is above pre_close; open 10 and close 10 after a close of 9.5
        /// counts as rising.
        /// </summary>
        private void CalculatePointToList(int i, CandlePoint point_data, CandleLineDataSet current_series_data, Rect plot_area)
        {
            Point plot_offset = plot_area.TopLeft;

            double plotAreaHeight = plot_area.Height;

            bool isRise = point_data.close > point_data.open;
            if (point_data.close == point_data.open && i > 0)
            {
                isRise = current_series_data.points[i - 1].close < point_data.open;
            }
            else if (point_data.close == point_data.open && i == 0)
            {
                isRise = point_data.close > current_series_data.pre_close;
            }

            int index;

            // The main candle series places a candle by the index it is given. Any other series
            // looks up the candle's time on the X axis and skips the candle when the returned
            // index is negative.
            if (CandleParameter.isMainCandle)
            {
                index = i;
            }
            else
            {
                var closeIndex = (CandleParameter.axis_x as DiscreteAxis<DateTime>).value_to_index(point_data.date_time);
                index = closeIndex;
                if (index < 0)
                {
                    return;
                }
            }

            double candleWidth = (current_series_data.stickWidth);
            // The stick's left edge is index times stick plus gap, plus the left margin. Index 3,
            // width 5, gap 1 and margin 2 give 20, and the wick sits at 20 + (5 - 1) / 2 = 22.
            double candleLeftMargin = index * (candleWidth + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
            var lineX = candleLeftMargin + (candleWidth - 1) / 2;
            double highY;
            double lowY;

            // Screen Y grows downward, so the axis ratio is flipped: ratio 0.8 on a height of 200
            // gives 200 × 0.2 = 40 from the top. The axis also receives the first point's open and
            // IsUsePercentage.
            highY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.high, current_series_data.points[0].open, IsUsePercentage));
            double highX = lineX;
            lowY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.low, current_series_data.points[0].open, IsUsePercentage));
            Point highPoint = new Point(lineX + plot_offset.X, highY + plot_offset.Y);
            Point lowPoint = new Point(highX + plot_offset.X, lowY + plot_offset.Y);
            // The pair that FixStraightLinePoints returns, not the raw high and low points, is
            // what gets stored and drawn.
            var twoMid = ChartHelpers.FixStraightLinePoints(highPoint, lowPoint, 1);
            var start = twoMid[0];
            var end = twoMid[1];

            if (isRise)
            {
                list_rise_line.Add(new LinePoint() { Start = start, End = end });
            }
            else
            {
                list_fall_line.Add(new LinePoint() { Start = start, End = end });
            }

            double openY = double.NaN;
            double closeY = double.NaN;
            // The body's top comes from the higher price of open and close: close for a rising
            // candle, open for a falling one. Close at y 40 and open at y 60 give a body 20 high
            // starting at y 40; equal prices give height 0.
            if (candleWidth > 1)
            {
                double height = double.NaN;

                if (isRise)
                {
                    openY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                    closeY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
                    height = closeY - openY;
                }
                else
                {
                    openY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
                    closeY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                    height = closeY - openY;
                }

                Point topLeft = new Point(candleLeftMargin + plot_offset.X, openY + plot_offset.Y);
                Point bottomRight = new Point(candleLeftMargin + plot_offset.X + candleWidth, openY + height + plot_offset.Y);

                // Corners go through the pixel helpers before they are stored, and the right edge
                // uses its own helper for X.
                topLeft.X = ChartHelpers.fix_delta_value(topLeft.X);
                topLeft.Y = ChartHelpers.fix_delta_value(topLeft.Y);
                bottomRight.X = ChartHelpers.fix_delta_x_value(bottomRight.X);
                bottomRight.Y = ChartHelpers.fix_delta_value(bottomRight.Y);
                if (isRise)
                {
                    list_rise_rectangle.Add(new LinePoint() { Start = topLeft, End = bottomRight });
                }
                else
                {
                    list_fall_rectangle.Add(new LinePoint() { Start = topLeft, End = bottomRight });
                }

            }
            else
            {
                if (IsOverTurn)
                {
                    if (double.IsNaN(openY))
                    {
                        openY = highY;
                    }
                    if (double.IsNaN(closeY))
                    {
                        closeY = lowY;
                    }
                }
            }
        }
        /// <summary>
        /// Kept between frames and cleared in DoPlot before each rebuild.
        /// </summary>
        private StreamGeometry streamGeoRedLine = new StreamGeometry();
        private StreamGeometry streamGeoGreenLine = new StreamGeometry();


    }
    /// <summary>
    /// Same layout and flow as NormalKLineVisual. Rising bodies here are filled with the rise body
    /// brush rather than the theme brush, while rising wicks drawn as geometry still take the theme
    /// brush under key F1.
    /// </summary>
    public class SolidKLineVisual : CandleVisual
    {
        /// <summary>
        /// Each call replaces the previous drawing; both early returns close the context so that
        /// the cleared or partial drawing is committed.
        /// </summary>
        public override void DoPlot()
        {
            // render candles
            DrawingContext drawingContext = RenderOpen();

            drawingContext.PushClip(new RectangleGeometry(CandleParameter.plot_area));
            list_rise_line.Clear();
            list_rise_rectangle.Clear();

            list_fall_line.Clear();
            list_fall_rectangle.Clear();
            // Without data, the lists are already empty and an empty clipped drawing replaces the
            // old candles.
            if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
            {
                drawingContext.Close();
                return;
            }

            CandleLineDataSet currentSeriesData = (CandleParameter.series_data as CandleLineDataSet);
            // Truncated count of stick-plus-gap slots across the plot width; points past it are
            // not drawn.
            int drawNum = (int)(CandleParameter.plot_area.Width / (currentSeriesData.stickInterval + currentSeriesData.stickWidth));

            int index = 0;
            CandlePoint pointTemp = null;
            int pre_margin_TempPoint = -1;

            foreach (var pointData in currentSeriesData.points)
            {
                if (index == drawNum) break;

                // One candle per point when sticks are at least a pixel wide, and always for the
                // last point. Narrower sticks fold runs of points that share a whole pixel into
                // one candle.
                if (currentSeriesData.stickWidth >= 1 || currentSeriesData.points.Count - 1 == index)
                {
                    CalculatePointToList(index, pointData, currentSeriesData, CandleParameter.plot_area);
                }
                else
                {
                    int margin = (int)(index * currentSeriesData.stickWidth + currentSeriesData.leftDefaultMargin);
                    // A new pixel flushes the pending group at the current index before this point
                    // starts the next group.
                    if (pre_margin_TempPoint != margin && index != 0)
                    {
                        CalculatePointToList(index, pointTemp, currentSeriesData, CandleParameter.plot_area);
                        pointTemp = null;
                    }

                    if (pointTemp == null)
                    {
                        pointTemp = new CandlePoint(pointData.date_time, pointData.high, pointData.low, pointData.open, pointData.close);
                    }

                    if (pre_margin_TempPoint == margin)
                    {
                        if (pointData.high > pointTemp.high)
                        {
                            pointTemp.high = pointData.high;
                        }

                        if (pointData.low < pointTemp.low)
                        {
                            pointTemp.low = pointData.low;
                        }

                        pointTemp.close = pointData.close;
                        pointTemp.date_time = pointData.date_time;
                    }

                    pre_margin_TempPoint = margin;
                }

                index++;
            }

            // Emits the group left open when the loop ends.
            if (pointTemp != null)
            {
                CalculatePointToList(index - 1, pointTemp, currentSeriesData, CandleParameter.plot_area);
                pointTemp = null;
            }

            streamGeoRedLine.Clear();
            streamGeoGreenLine.Clear();
            // Wicks are drawn either one call per line or as one stream geometry per colour, as in
            // the other style.
            if (IsUseDrawLine)
            {
                foreach (LinePoint linePoint in list_rise_line)
                    drawingContext.DrawLine(CandleParameter.line_rise_pen, linePoint.Start, linePoint.End);

                foreach (LinePoint linePoint in list_fall_line)
                    drawingContext.DrawLine(CandleParameter.line_fall_pen, linePoint.Start, linePoint.End);
            }
            else
            {
                using (StreamGeometryContext stream = streamGeoRedLine.Open())
                {
                    foreach (LinePoint linePoint in list_rise_line)
                    {
                        stream.BeginFigure(linePoint.Start, false, false);
                        stream.LineTo(linePoint.End, true, false);
                    }

                    stream.Close();
                }
                drawingContext.DrawGeometry(Theme.Brushes[BrushKeys.F1], CandleParameter.line_rise_pen, streamGeoRedLine);

                using (StreamGeometryContext stream = streamGeoGreenLine.Open())
                {
                    foreach (LinePoint linePoint in list_fall_line)
                    {
                        stream.BeginFigure(linePoint.Start, false, false);
                        stream.LineTo(linePoint.End, true, false);
                    }

                    stream.Close();
                }
                drawingContext.DrawGeometry(CandleParameter.body_fall_brush, CandleParameter.line_fall_pen, streamGeoGreenLine);
            }


            // Sticks of a pixel or less get no body rectangles, so drawing stops after the wicks.
            if (currentSeriesData.stickWidth <= 1)
            {
                drawingContext.Close();
                return;
            }


            foreach (LinePoint linePoint in list_rise_rectangle)
            {
                Point start = linePoint.Start;
                Point end = linePoint.End;

                // Rising bodies here use the rise body brush and the rise border pen.
                drawingContext.DrawRectangle(CandleParameter.body_rise_brush, CandleParameter.border_rise_pen, new System.Windows.Rect(start, end));
            }

            foreach (LinePoint linePoint in list_fall_rectangle)
            {
                Point start = linePoint.Start;
                Point end = linePoint.End;

                drawingContext.DrawRectangle(CandleParameter.body_fall_brush, CandleParameter.border_fall_pen, new System.Windows.Rect(start, end));
            }

            drawingContext.Close();
        }

        public override DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        List<LinePoint> list_rise_line = new List<LinePoint>();
        List<LinePoint> list_rise_rectangle = new List<LinePoint>();
        List<LinePoint> list_fall_line = new List<LinePoint>();
        List<LinePoint> list_fall_rectangle = new List<LinePoint>();
        /// <summary>
        /// Computes the wick and, for sticks wider than a pixel, the body of one candle, with the
        /// same rise test, placement and flipped Y as NormalKLineVisual, and appends them to this
        /// instance's own lists.
        /// </summary>
        private void CalculatePointToList(int i, CandlePoint point_data, CandleLineDataSet current_series_data, Rect plot_area)
        {
            Point plot_offset = plot_area.TopLeft;

            Pen linePen = null;;

            double plotAreaHeight = plot_area.Height;

            bool isRise = point_data.close > point_data.open;
            if(point_data.close == point_data.open && i > 0)
            {
                isRise = current_series_data.points[i - 1].close < point_data.open;
            }
            else if (point_data.close == point_data.open && i == 0)
            {
                isRise = point_data.close > current_series_data.pre_close;
            }

            linePen = isRise ? CandleParameter.rise_pen : CandleParameter.fall_pen;

            int index;

            // Non-main series are positioned by looking up the candle's time on the X axis, and a
            // negative index skips the candle.
            if (CandleParameter.isMainCandle)
            {
                index = i;
            }
            else
            {
                var closeIndex = (CandleParameter.axis_x as DiscreteAxis<DateTime>).value_to_index(point_data.date_time);
                index = closeIndex;
                if (index < 0)
                {
                    return;
                }
            }
             
            double candleWidth = (current_series_data.stickWidth);
            // Left edge is index × (width + gap) + left margin; the wick is offset by (width - 1)
            // / 2 from it.
            double candleLeftMargin = index * (candleWidth + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
            var lineX = candleLeftMargin + (candleWidth - 1) / 2;
            double highY;
            double lowY;

            // The Y axis ratio is flipped against the plot height, because screen Y runs downward.
            highY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.high, current_series_data.points[0].open, IsUsePercentage));
            double highX = lineX;
            lowY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.low, current_series_data.points[0].open, IsUsePercentage));
            Point highPoint = new Point(lineX + plot_offset.X, highY + plot_offset.Y);
            Point lowPoint = new Point(highX + plot_offset.X, lowY + plot_offset.Y);
            var twoMid = ChartHelpers.FixStraightLinePoints(highPoint, lowPoint, 1);
            var start = twoMid[0];
            var end = twoMid[1];

            if (isRise)
            {
                list_rise_line.Add(new LinePoint() { Start = start, End = end });
            }
            else
            {
                list_fall_line.Add(new LinePoint() { Start = start, End = end });
            }

            double openY = double.NaN;
            double closeY = double.NaN;
            // Body rectangles run from the Y of the higher price down to the Y of the lower price,
            // so their height is never negative when close and open differ in the expected
            // direction.
            if (candleWidth > 1)
            {
                double height = double.NaN;

                if(isRise)
                {
                    openY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                    closeY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
                    height = closeY - openY;
                }
                else
                {
                    openY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
                    closeY = plotAreaHeight * (1 - (CandleParameter.axis_y as ContinousAxis<double>).ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                    height = closeY - openY;
                }

                Point topLeft = new Point(candleLeftMargin + plot_offset.X, openY + plot_offset.Y);
                Point bottomRight = new Point(candleLeftMargin + plot_offset.X + candleWidth, openY + height + plot_offset.Y);

                topLeft.X = ChartHelpers.fix_delta_value(topLeft.X);
                topLeft.Y = ChartHelpers.fix_delta_value(topLeft.Y);
                bottomRight.X = ChartHelpers.fix_delta_x_value(bottomRight.X);
                bottomRight.Y = ChartHelpers.fix_delta_value(bottomRight.Y);
                if (isRise)
                {
                    list_rise_rectangle.Add(new LinePoint() { Start = topLeft, End = bottomRight });
                }
                else
                {
                    list_fall_rectangle.Add(new LinePoint() { Start = topLeft, End = bottomRight });
                }

            }
            else
            {
                if (IsOverTurn)
                {
                    if (double.IsNaN(openY))
                    {
                        openY = highY;
                    }
                    if (double.IsNaN(closeY))
                    {
                        closeY = lowY;
                    }
                }
            }
        }

        private StreamGeometry streamGeoRedLine = new StreamGeometry();
        private StreamGeometry streamGeoGreenLine = new StreamGeometry();


    }
}
