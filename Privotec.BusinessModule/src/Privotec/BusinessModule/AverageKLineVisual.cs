/*
 * Draws candles whose open and close are derived from running averages rather than taken from the
 * data. DoPlot walks the visible candles and merges those that share a pixel column when sticks
 * are narrower than a pixel. It passes each kept candle to CalculatePointToList, which computes
 * that candle's averaged body and its high-low line and files them as rising or falling. DoPlot
 * then strokes all lines with the rise or fall pen and, unless sticks are exactly one pixel wide,
 * fills the body rectangles. Each body depends on the previous call through _previewOpenPrice and
 * _previewClosePrice, so candles must be processed left to right starting at i = 0.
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
    /// <summary>
    /// Renders into itself, as AsDrawingVisual returns this instance.
    /// </summary>
    public class AverageKLineVisual : CandleVisual
    {
        /// <summary>
        /// Averaged open and close of the previously processed candle; the next candle's body
        /// starts at their midpoint. They persist between plots but are not read when i is 0.
        /// </summary>
        private double _previewOpenPrice;
        private double _previewClosePrice;

        /// <summary>
        /// Lines and body rectangles split by direction, each held as two points; all four lists
        /// are emptied at the start of each DoPlot.
        /// </summary>
        private List<LinePoint> list_rise_line = new List<LinePoint>();
        private List<LinePoint> list_rise_rectangle = new List<LinePoint>();
        private List<LinePoint> list_fall_line = new List<LinePoint>();
        private List<LinePoint> list_fall_rectangle = new List<LinePoint>();
        /// <summary>
        /// Reused geometries for the batched line path; both are cleared before being reopened.
        /// </summary>
        StreamGeometry streamGeoRedLine = new StreamGeometry();
        StreamGeometry streamGeoGreenLine = new StreamGeometry();

        public override void DoPlot()
        {
            DrawingContext dc = this.RenderOpen();

            dc.PushClip(new RectangleGeometry(CandleParameter.plot_area));
            list_rise_line.Clear();
            list_rise_rectangle.Clear();
            list_fall_line.Clear();
            list_fall_rectangle.Clear();

            if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
            {
                dc.Close();
                return;
            }

            // 獲得目前顯示資訊
            CandleLineDataSet current_series_data = CandleParameter.series_data;

            // With 0 slots the loop below stops at its first candle, since i starts at 0 and
            // equals pixel_count.
            int pixel_count = (int)(CandleParameter.plot_area.Width / (current_series_data.stickInterval + current_series_data.stickWidth));  // 每個pixel 寬度多少資料容量

            int i = 0;

            CandlePoint statckCandlePoint = null;
            int unionIndex = -1; // 如果間距寬度小於1，表示一個pixel裡面要容納2根K棒以上
            foreach (CandlePoint point_data in current_series_data.points)
            {
                if (i == pixel_count) break;

                // 若寬度大於且剛好到最後 直接畫該根
                if (current_series_data.stickWidth >= 1 || current_series_data.points.Count - 1 == i)
                {
                    if (statckCandlePoint != null)
                    {
                        CalculatePointToList(i, statckCandlePoint, current_series_data, CandleParameter.plot_area);
                        statckCandlePoint = null;
                    }
                    CalculatePointToList(i, point_data, current_series_data, CandleParameter.plot_area);
                }
                else
                {
                    // Pixel column of the candle, e.g. stickWidth 0.5 and leftDefaultMargin 2 map
                    // i = 0 and 1 to column 2 and i = 2 and 3 to column 3.
                    int nowUnionIndex = (int)(i * current_series_data.stickWidth + current_series_data.leftDefaultMargin);
                    // After the first candle, a change of column emits the pending merge at the
                    // current i before a new one starts.
                    if (unionIndex != nowUnionIndex && i != 0)
                    {
                        CalculatePointToList(i, statckCandlePoint, current_series_data, CandleParameter.plot_area);
                        statckCandlePoint = null;
                    }
                    if (statckCandlePoint == null)
                    {
                        // A fresh CandlePoint keeps merging from changing the series' own candle.
                        statckCandlePoint = new CandlePoint(point_data.date_time, point_data.high, point_data.low, point_data.open, point_data.close);
                    }

                    bool isContinue = unionIndex == nowUnionIndex;
                    // The first candle of a column is only copied; later ones widen the range to
                    // the highest high and lowest low.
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

            // A merge left pending by the break at the slot limit is emitted here, with i equal to
            // pixel_count.
            if (statckCandlePoint != null)
            {
                CalculatePointToList(i, statckCandlePoint, current_series_data, CandleParameter.plot_area);
                statckCandlePoint = null;
            }

            streamGeoRedLine.Clear();
            streamGeoGreenLine.Clear();
            // IsUseDrawLine issues one DrawLine per line; otherwise each direction's lines are
            // gathered into one geometry and drawn in a single call.
            if (IsUseDrawLine)
            {
                foreach (LinePoint line in list_rise_line)
                {
                    dc.DrawLine(CandleParameter.line_rise_pen, line.Start, line.End);
                }

                foreach (LinePoint line in list_fall_line)
                {
                    dc.DrawLine(CandleParameter.line_fall_pen, line.Start, line.End);
                }
            }
            else
            {
                using (StreamGeometryContext sgc = streamGeoRedLine.Open())
                {
                    foreach (LinePoint line in list_rise_line)
                    {
                        // Each line is its own open, unfilled figure, so only the pen shows and
                        // lines are not joined to each other.
                        sgc.BeginFigure(line.Start, false, false);
                        sgc.LineTo(line.End, true, false);
                    }
                    sgc.Close();
                }
                dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], (Pen)CandleParameter.line_rise_pen, (Geometry)this.streamGeoRedLine);

                using (StreamGeometryContext sgc = streamGeoGreenLine.Open())
                {
                    foreach (LinePoint line in list_fall_line)
                    {
                        sgc.BeginFigure(line.Start, false, false);
                        sgc.LineTo(line.End, true, false);
                    }
                    sgc.Close();
                }
                dc.DrawGeometry(CandleParameter.body_fall_brush, (Pen)CandleParameter.line_fall_pen, (Geometry)this.streamGeoGreenLine);
            }


            // 若是是折線圖就不畫蠟燭了
            if (current_series_data.stickWidth == 1)
            {
                dc.Close();
                return;
            }

            // Bodies are drawn after the lines, so they cover the part of each line inside them;
            // rectangles exist only when stickWidth is above 1.
            foreach (LinePoint line in list_rise_rectangle)
            {
                Point start = line.Start;
                Point end = line.End;
                // A Rect built from two points covers both whatever their order.
                dc.DrawRectangle(CandleParameter.body_rise_brush, CandleParameter.border_rise_pen, new Rect(start, end));
            }

            foreach (LinePoint line in list_fall_rectangle)
            {
                Point start = line.Start;
                Point end = line.End;
                dc.DrawRectangle(CandleParameter.body_fall_brush, CandleParameter.border_fall_pen, new Rect(start, end));
            }

            dc.Close();
        }

        public override DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        /// <summary>
        /// Computes one candle's body and line and files them by direction. The body runs from
        /// lastAverage, the midpoint of the previous body, to currentAverage, the mean of the four
        /// prices, both rounded to MinMaxDecimal digits. The line spans from the higher of high and
        /// the body top down to the lower of low and the body bottom.
        /// </summary>
        private void CalculatePointToList(int i, CandlePoint point_data, 
            CandleLineDataSet current_series_data, Rect plot_area)
        {
            Point point_plot_area_top_left = plot_area.TopLeft;
            double plot_area_height = plot_area.Height;

            // 均價 = OHLC / 4
            double currentAverage = (point_data.open + point_data.close + point_data.high + point_data.low) / 4d;
            // Example with MinMaxDecimal 2: open 10, high 13, low 11 and close 12 average to 11.5.
            currentAverage = Math.Round(currentAverage, (int)CandleParameter.MinMaxDecimal);

            // 開始均價算法是第一根開盤的價格
            double lastAverage;
            // The first candle's body starts at its own open; later ones start at the midpoint of
            // the previous body, e.g. a previous body of 10 and 12 gives 11.
            if (i == 0)
                lastAverage = point_data.open;
            else
                lastAverage = (_previewOpenPrice + _previewClosePrice) / 2;
            // The previews are stored before the indexX check below, so a candle that is not drawn
            // still feeds the next one; the stored open is still unrounded here.
            _previewOpenPrice = lastAverage;
            _previewClosePrice = currentAverage;

            lastAverage = Math.Round(lastAverage, (int)CandleParameter.MinMaxDecimal); // 必須另外宣告，否則會有異常的線段出現
            // Example: lastAverage 11 and currentAverage 12 give a rising candle.
            bool IsUp = currentAverage > lastAverage;
            // 若相等，比較高低
            if (currentAverage == lastAverage && i > 0)
            {
                // On a tie the direction comes from the raw four-price mean of the series candle
                // at i − 1, read from points rather than from any merged candle; the candle rises
                // when that mean is below lastAverage.
                double previewAverage = (current_series_data.points[i - 1].open + current_series_data.points[i - 1].close + current_series_data.points[i - 1].high + current_series_data.points[i - 1].low) / 4;
                previewAverage = Math.Round(previewAverage, (int)CandleParameter.MinMaxDecimal);
                IsUp = previewAverage < lastAverage;

            }

            // 考慮到折線圖的情況
            else if (point_data.close == point_data.open && i == 0)
            {
                // Reached only for the first candle; direction then compares close with the
                // series' pre_close, and an equal value counts as falling.
                IsUp = point_data.close > current_series_data.pre_close;
            }

            // A main candle uses its slot index; other series look the slot up by date_time on
            // axis_x, and a negative result skips the drawing.
            int indexX = CandleParameter.isMainCandle ? i : CandleParameter.axis_x.value_to_index(point_data.date_time);


            if (indexX < 0) return;
            // 判斷K棒是漲是跌
            double open = 0, close = 0;
            // Example continuing the rise above: high 14 and low 10 give close 14 and open 10, so
            // the line spans 10 to 14; with high 11.8 instead, close would be the body top 12.
            if (IsUp)
            {
                if (point_data.high < currentAverage)
                {
                    close = currentAverage; // 漲的話最高點就是收盤價
                }
                else
                {
                    close = point_data.high;
                }

                if (point_data.low > lastAverage)
                {
                    open = lastAverage; // 漲的話最低點就是開盤價
                }
                else
                {
                    open = point_data.low;
                }
            }
            else
            {
                if (point_data.high < lastAverage)
                {
                    close = lastAverage; // 跌的話最高點就是開盤價
                }
                else
                {
                    close = point_data.high;
                }

                if (point_data.low > currentAverage)
                {
                    open = currentAverage; // 跌的話最低點就是收盤價
                }
                else
                {
                    open = point_data.low;
                }
            }

            // 計算貨品高度
            double stickWidth = current_series_data.stickWidth;
            // Example: indexX 2, stickWidth 7, stickInterval 3 and leftDefaultMargin 0 give left
            // 20 and a line centre of 23.
            double left = indexX * (stickWidth + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
            double horizontal = left + (stickWidth - 1) / 2;


            // -------底部畫線----------------
            double bottom = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(close, ((current_series_data.points[0].open + current_series_data.points[0].close) / 2), IsUsePercentage));
            // Both ends use the mean of the first candle's open and close as the axis reference,
            // not its open alone.
            double ver_bottom = bottom;
            double top = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(open, ((current_series_data.points[0].open + current_series_data.points[0].close) / 2), IsUsePercentage));
            double ver_Top = top;

            // -------上方畫線----------------
            Point Pointbottom = new Point(horizontal + point_plot_area_top_left.X, ver_bottom + point_plot_area_top_left.Y);
            Point Pointtop = new Point(horizontal + point_plot_area_top_left.X, ver_Top + point_plot_area_top_left.Y);
            var linepoint = ChartHelpers.FixStraightLinePoints(Pointbottom, Pointtop, 1);
            Point startPoint_line = linepoint[0];
            Point endPoint_line = linepoint[1];
            if (IsUp)
            {
                list_rise_line.Add(new LinePoint() { Start = startPoint_line, End = endPoint_line });
            }
            else
            {
                list_fall_line.Add(new LinePoint() { Start = startPoint_line, End = endPoint_line });
            }

            // ------中間部分畫長方形----------------
            double topRect = double.NaN;
            double bottomRect = double.NaN;
            // Only sticks wider than one pixel get a body; narrower sticks show the line alone.
            if (stickWidth > 1)
            {
                double height = double.NaN;
                if (IsUp)
                {
                    // .Y座標正方向在下方
                    // 高度從下面開始疊加到上面
                    topRect = plot_area_height * ( 1 - CandleParameter.axis_y.ConvertValueToRatio(currentAverage, ((current_series_data.points[0].open + current_series_data.points[0].close) / 2), IsUsePercentage));
                    bottomRect = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(lastAverage, ((current_series_data.points[0].open + current_series_data.points[0].close) / 2), IsUsePercentage));
                    height = bottomRect - topRect;
                }
                else
                {
                    // .Y座標正方向在下方
                    // 高度從上面開始，到下方結束
                    topRect = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(lastAverage, ((current_series_data.points[0].open + current_series_data.points[0].close) / 2), IsUsePercentage));
                    bottomRect = plot_area_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(currentAverage, ((current_series_data.points[0].open + current_series_data.points[0].close) / 2), IsUsePercentage));
                    height = bottomRect - topRect;
                }

                // ------畫一支K棒----------------
                Point start = new Point(left + point_plot_area_top_left.X, topRect + point_plot_area_top_left.Y);
                // The rectangle spans the full stick width starting at left, not at the centre
                // used for the line, e.g. left 20 and width 7 cover x 20 to 27 before the plot
                // offset.
                Point end = new Point(left + point_plot_area_top_left.X + stickWidth, topRect + height + point_plot_area_top_left.Y); // 高度X

                //K棒的座標x,y常常會有小數點取不到一致的值，有可能導致互相閃爍，需要避免掉
                start.X = ChartHelpers.fix_delta_value(start.X); //小數點位移一致
                start.Y = ChartHelpers.fix_delta_value(start.Y);

                end.X = ChartHelpers.fix_delta_x_value(end.X);	//進行X軸特別對局處理
                end.Y = ChartHelpers.fix_delta_value(end.Y);

                // The rectangle goes to the same direction list as the line built above.
                if (IsUp)
                {
                    list_rise_rectangle.Add(new LinePoint() { Start = start, End = end });
                }
                else
                {
                    list_fall_rectangle.Add(new LinePoint() { Start = start, End = end });
                }
            }
            else
            {
                // ------畫折線圖----------------
                if (IsOverTurn)
                {
                    if (double.IsNaN(topRect))
                    {
                        topRect = ver_bottom;
                    }
                    if (double.IsNaN(bottomRect))
                    {
                        bottomRect = ver_Top;
                    }
                }
            }
        }
    }
}
