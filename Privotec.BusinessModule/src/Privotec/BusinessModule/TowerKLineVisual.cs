/*
 * Draws a tower-style chart of the candle series on CandleParameter from closing prices alone.
 * DoPlot seeds two block edges, _towerStartClose and _towerEndClose, then walks the points in
 * series order; when bars are under a pixel wide it packs points that share one pixel column. Each
 * bar goes to CalculatePointToList, which appends segments to the rise and fall lists and moves
 * both edges, so bars must pass through it in order and the edges must be reseeded on every
 * DoPlot. The lists are then drawn as lines for thin bars or as rectangles for wider ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Privotec.Interface;
using Privotec.Core;
using Privotec.Interface.Axis;
using Privotec.Interface.ConvexHull;
using Privotec.Util;
using Privotec.UI;
using Privotec.Interface.DataProvider;

namespace Privotec.BusinessModule
{
    public class TowerKLineVisual: CandleVisual
    {
        /// <summary>
        /// Segments that CalculatePointToList collects during one DoPlot: lines when stickWidth is
        /// at most 1, and rectangles stored as opposite corners when it is larger. Each list is
        /// emptied at the start of DoPlot because appends never remove anything.
        /// </summary>
        readonly List<LinePoint> list_rise_line = new List<LinePoint>();
        readonly List<LinePoint> list_rise_rectangle = new List<LinePoint>();
        readonly List<LinePoint> list_fall_line = new List<LinePoint>();
        readonly List<LinePoint> list_fall_rectangle = new List<LinePoint>();

        /// <summary>
        /// Reused between calls; each is cleared and refilled only on the batched line path.
        /// </summary>
        readonly StreamGeometry streamGeoRedLine = new StreamGeometry();
        readonly StreamGeometry streamGeoGreenLine = new StreamGeometry();
        /// <summary>
        /// One edge of the current tower block, reseeded at the start of every DoPlot and then
        /// rewritten as each bar is processed. Outside a breakout, a close beyond this edge, on the
        /// side away from _towerEndClose, becomes the new value, and the old value moves to
        /// _towerEndClose.
        /// </summary>
        private double _towerStartClose;
        /// <summary>
        /// The other edge of the block: a close between the two edges replaces it, and a close past
        /// it on the side away from _towerStartClose is a breakout, which is drawn as a split bar.
        /// </summary>
        private double _towerEndClose;

        public override DrawingVisual AsDrawingVisual()
        {
            return this;
        }


        public override void DoPlot()
        {
            DrawingContext dc = this.RenderOpen();
            // Clips everything to the plot area, so bars past its edges are cut off.
            dc.PushClip(new RectangleGeometry(CandleParameter.plot_area));

            list_rise_line.Clear();
            list_rise_rectangle.Clear();
            list_fall_line.Clear();
            list_fall_rectangle.Clear();
            // No data: closing the context now leaves the visual empty.
            if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
            {
                dc.Close();
                return;
            }

            CandleLineDataSet current_series_data = CandleParameter.series_data;
            // Number of bars that fit the plot width: a width of 800 with stickWidth 6 and
            // stickInterval 2 gives 800 / 8 = 100, and the cast drops any partial slot.
            int maxDrawBarCount = (int)(CandleParameter.plot_area.Width / (current_series_data.stickInterval + current_series_data.stickWidth));
            // Snapshot of the quote cache, so the entry before a bar can be read by index;
            // CalculatePointToList searches this untrimmed list, including any seeding entries.
            var fieldValueCacheList = CandleParameter.CurrentFieldValueCacheDic.ToList();
            var newFieldValueCacheList = new List<KeyValuePair<DateTime, Dictionary<Field, FieldValue>>>(fieldValueCacheList);
            // When the cache holds exactly five more entries than there are points, the first five
            // cache entries, in the order the cache enumerates them, replay the block rules to
            // seed both edges.
            if (CandleParameter.CurrentFieldValueCacheDic.Count - 5 == CandleParameter.series_data.points.Count) //最后5个数据要处理, 大的直接处理 .
            {
                CalculateStartAndCloseByMoreFive(newFieldValueCacheList);
                newFieldValueCacheList.RemoveRange(0, 5);
            }
            else
            {
                // Both edges start at pre_close, so the first bar is measured from it, and no
                // breakout is possible until the two edges differ.
                _towerStartClose = current_series_data.pre_close;
                _towerEndClose = current_series_data.pre_close;
            }

            int index = 0;
            CandlePoint pack_point = null;
            int pre_point_x = -1;
            // index counts the points visited, not the bars drawn; in thin mode several points
            // share one pack.
            foreach (CandlePoint point_data in current_series_data.points)
            {
                // Only the first maxDrawBarCount points are visited; a pending pack is flushed
                // before leaving, so its column is still drawn.
                if (index == maxDrawBarCount)
                {
                    if (pack_point != null)
                    {
                        CalculatePointToList(index, pack_point, current_series_data, CandleParameter.plot_area, fieldValueCacheList);
                        pack_point = null;
                    }
                    break;
                }

                // Bars a pixel wide or wider are drawn one per point. In thin mode the series'
                // last point also comes here, after any open pack is flushed, and is drawn alone.
                if (current_series_data.stickWidth >= 1 || current_series_data.points.Count - 1 == index)
                {
                    if (pack_point != null)
                    {
                        CalculatePointToList(index, pack_point, current_series_data, CandleParameter.plot_area, fieldValueCacheList);
                        pack_point = null;
                    }
                    CalculatePointToList(index, point_data, current_series_data, CandleParameter.plot_area, fieldValueCacheList);
                }
                else //小于1个像素，理应打包成一个  .
                {
                    // Pixel column of the point, computed without stickInterval. With stickWidth
                    // 0.4 and leftDefaultMargin 0, indexes 0, 1 and 2 give 0, 0.4 and 0.8, all
                    // truncated to column 0, and index 3 gives column 1. Points 0 to 2 therefore
                    // form one pack, which is flushed when index 3 arrives.
                    int current_point_x = (int)(index * current_series_data.stickWidth + current_series_data.leftDefaultMargin);

                    // Entering a new column flushes the finished pack with the current index,
                    // which is that of the new column's first point, so on the main candle the
                    // pack lands in that slot. Its date_time is that of its last merged point, and
                    // that date is what CalculatePointToList looks up.
                    if (pre_point_x != current_point_x && index != 0)
                    {
                        CalculatePointToList(index, pack_point, current_series_data, CandleParameter.plot_area, fieldValueCacheList);
                        pack_point = null;
                    }

                    if (pack_point == null)
                    {
                        // A pack starts as a copy of its column's first point, so that point is
                        // not merged twice.
                        pack_point = new CandlePoint(point_data.date_time, point_data.high, point_data.low, point_data.open, point_data.close);
                    }

                    // Later points in the same column widen high and low and take over close and
                    // date_time, so the pack ends with its last point's close and date.
                    if (pre_point_x == current_point_x)
                    {
                        if (point_data.high > pack_point.high)
                        {
                            pack_point.high = point_data.high;
                        }
                        if (point_data.low < pack_point.low)
                        {
                            pack_point.low = point_data.low;
                        }
                        pack_point.close = point_data.close;
                        pack_point.date_time = point_data.date_time;
                    }
                    pre_point_x = current_point_x;
                }

                index++;
            }

            /*红色收盘Tower线*/
            streamGeoRedLine.Clear();
            /*绿色收盘Tower线*/
            streamGeoGreenLine.Clear();
            //draw line
            if (IsUseDrawLine)
            {
                // This path draws each segment with its own DrawLine call; the other path batches
                // each list into one geometry.
                foreach (var data in list_rise_line)
                {
                    dc.DrawLine(CandleParameter.border_rise_pen,
                        data.Start, data.End);
                }
                foreach (var data in list_fall_line)
                {
                    dc.DrawLine(CandleParameter.border_fall_pen,
                        data.Start, data.End);
                }
            }
            else
            {
                // Each list becomes one geometry of open, unfilled figures, one figure per
                // segment, so the whole list is drawn with a single DrawGeometry call and the
                // brush passed with it fills nothing.
                using (StreamGeometryContext sgc = streamGeoRedLine.Open())
                {
                    foreach (var data in list_rise_line)
                    {
                        sgc.BeginFigure(data.Start, false, false);
                        sgc.LineTo(data.End, true, false);
                    }
                    sgc.Close();
                }
                dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], CandleParameter.border_rise_pen, streamGeoRedLine);

                using (StreamGeometryContext sgc = streamGeoGreenLine.Open())
                {
                    foreach (var data in list_fall_line)
                    {
                        sgc.BeginFigure(data.Start, false, false);
                        sgc.LineTo(data.End, true, false);
                    }
                    sgc.Close();
                }
                dc.DrawGeometry(
                    CandleParameter.body_fall_brush,
                    CandleParameter.border_fall_pen, streamGeoGreenLine);
            }
            // Lines are only made when stickWidth is at most 1, and rectangles only above it, so
            // returning here skips two empty lists.
            if (current_series_data.stickWidth <= 1)
            {
                dc.Close();
                return;
            }

            foreach (var data in list_rise_rectangle) {
                Point start = data.Start;
                // Rise rectangles start 0.3 pixel to the right of their left edge; fall rectangles
                // do not.
                start.X += 0.3;
                Point end = data.End;
                dc.DrawRectangle(Theme.Brushes[BrushKeys.F1],
                    CandleParameter.border_rise_pen, new Rect(start, end));
            }

            foreach (var data in list_fall_rectangle)
            {
                // A Rect built from two corners takes their minimum and maximum, so the corner
                // order from CalculatePointToList does not matter.
                dc.DrawRectangle(CandleParameter.body_fall_brush,
                    CandleParameter.border_fall_pen, new Rect(data.Start, data.End));
            }
            dc.Close();
        }

        /// <summary>
        /// Replays the block rules over the first five cache entries to seed both edges, without
        /// drawing anything. Entry 0 sets _towerStartClose to its close and _towerEndClose to its
        /// prev_close. Each later entry updates the edges as CalculatePointToList does, except that
        /// a breakout's direction uses the entry's own prev_close. Example: closes 10.2 (prev_close
        /// 10.0), 10.5 and 10.3 move the edges from 10.2/10.0 to 10.5/10.2 to 10.5/10.3. A close of
        /// 9.8 with prev_close 10.3 then breaks below 10.3, giving 9.8/10.3.
        /// </summary>
        private void CalculateStartAndCloseByMoreFive(List<KeyValuePair<DateTime, Dictionary<Field, FieldValue>>> list)
        {
            var list2 = list.Take(5).ToList();
            for (int i = 0; i < list2.Count; i++)
            {
                list2[i].Value.TryGetValue(QuoteFields.close, out var curFieldValue);
                list2[i].Value.TryGetValue(QuoteFields.prev_close, out var preFieldValue);
                var curPriceField = curFieldValue.ValueAsDouble();
                var preField = preFieldValue.ValueAsDouble();
                if (i == 0)
                {
                    _towerStartClose = curPriceField;
                    _towerEndClose = preField;
                }
                else
                {
                    bool isPositive = curPriceField > _towerStartClose;
                    // Breakout test, the same as in CalculatePointToList: the close passes
                    // _towerEndClose on the side away from _towerStartClose.
                    if ((_towerEndClose > _towerStartClose && _towerEndClose < curPriceField) || //突破上轨运动方向向上
                        (_towerEndClose < _towerStartClose && _towerEndClose > curPriceField))//突破下轨向下
                    {
                        bool isTurnPositive;
                        // A prev_close equal to _towerStartClose gives no direction, so the
                        // block's own direction decides.
                        if (preField - _towerStartClose == 0)
                        {
                            isTurnPositive = _towerEndClose > _towerStartClose;
                        }
                        else
                        {
                            isTurnPositive = preField > _towerStartClose;
                        }

                        if (isTurnPositive)
                        {
                            if (curPriceField > _towerEndClose)
                            {
                                _towerStartClose = curPriceField;
                            }
                            else
                            {
                                _towerEndClose = curPriceField;
                            }
                        }
                        else
                        {
                            if (curPriceField < _towerEndClose)
                            {
                                _towerStartClose = curPriceField;
                            }
                            else
                            {
                                _towerEndClose = curPriceField;
                            }
                        }
                    }
                    else
                    {
                        // No breakout: a close between the edges replaces _towerEndClose, while a
                        // close beyond _towerStartClose becomes the new _towerStartClose and
                        // pushes the old value into _towerEndClose.
                        if (isPositive)
                        {
                            if (curPriceField <= _towerEndClose)
                            {
                                _towerEndClose = curPriceField;
                            }
                            else
                            {
                                double swap = _towerStartClose;
                                if (curPriceField > _towerEndClose)
                                {
                                    _towerStartClose = curPriceField;
                                }
                                _towerEndClose = swap;
                            }
                        }
                        else
                        {
                            if (curPriceField >= _towerEndClose)
                            {
                                _towerEndClose = curPriceField;
                            }
                            else
                            {
                                double swap = _towerStartClose;
                                if (curPriceField < _towerEndClose)
                                {
                                    _towerStartClose = curPriceField;
                                }
                                _towerEndClose = swap;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns one bar into segments and moves the block edges. A close that breaks past
        /// _towerEndClose makes two parts split there, one from the close to _towerEndClose and one
        /// from _towerEndClose to _towerStartClose, placed in opposite lists. Any other close makes
        /// one part from _towerStartClose to the close. Thin bars become vertical lines and wider
        /// ones become rectangles.
        /// </summary>
        private void CalculatePointToList(int i, CandlePoint point_data,
            CandleLineDataSet current_series_data, Rect plot_area, List<KeyValuePair<DateTime, Dictionary<Field, FieldValue>>> fieldValueCacheList)
        {
            try
            {
                double stickWidth = current_series_data.stickWidth;
                Point area_pos = plot_area.TopLeft;
                double area_height = plot_area.Height;
                double? currentClose = double.NaN;
                double? currentPre = double.NaN;
                double newTowerStartClose = _towerStartClose;
                // Entries are matched by exact date. A date missing from the cache gives -1, so
                // the read at index -2 throws and the catch below only logs it; that bar is then
                // neither drawn nor applied to the edges.
                var currentIndex = fieldValueCacheList.FindIndex(a => a.Key == point_data.date_time);

                // The first cache entry has no entry before it, so pre_close is used as the
                // previous close.
                if (currentIndex == 0)
                {
                    currentClose = current_series_data.pre_close;
                    currentPre = current_series_data.pre_close;
                }
                else
                {


                    fieldValueCacheList[currentIndex - 1].Value.TryGetValue(QuoteFields.close, out var previousFl);
                    fieldValueCacheList[currentIndex - 1].Value.TryGetValue(QuoteFields.prev_close, out var previousFl2);
                    currentPre = previousFl2.ValueAsDouble();
                    currentClose = previousFl.ValueAsDouble();
                }


                // On the main candle the slot is the position that DoPlot passes; otherwise the
                // bar's date is looked up on the discrete x axis.
                int tickIndex;
                if (CandleParameter.isMainCandle)
                {
                    tickIndex = i;
                }
                else
                {
                    tickIndex = ((DiscreteAxis<DateTime>)CandleParameter.axis_x).value_to_index(point_data.date_time);
                }

                // A negative slot returns before any segment is added or either edge moves, so the
                // next bar is measured against the same edges.
                if (tickIndex < 0)
                {
                    return;
                }

                ContinousAxis<double> axis_y = (ContinousAxis<double>)CandleParameter.axis_y;
                double high = double.NaN;
                double low = double.NaN;
                // Slots sit stickWidth + stickInterval apart after leftDefaultMargin: slot 3 with
                // width 6, interval 2 and margin 4 gives left = 3 * 8 + 4 = 28.
                double left = tickIndex * (stickWidth + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
                // Centre x for thin lines: with stickWidth 1 it equals left, and with 0.4 it is
                // left - 0.3.
                double pos1 = left + (stickWidth - 1) / 2;
                double pos3 = double.NaN;
                double pos2 = pos1;
                double pos4 = double.NaN;
                // Breakout means either _towerEndClose lies above _towerStartClose and the close
                // rises past it, or _towerEndClose lies below and the close falls past it.
                // Example: start 12, end 11.5 and close 10.5 breaks downward. With a previous
                // close of 11.5 the bar is not rising, so it is drawn as a fall part from 11.5 to
                // 10.5 and a rise part from 12 to 11.5.
                if ((_towerEndClose > _towerStartClose && _towerEndClose < point_data.close) || //突破上轨运动方向向上
                    (_towerEndClose < _towerStartClose && _towerEndClose > point_data.close))//突破下轨向下
                {
                    bool isPositive;
                    // Direction comes from comparing the previous close with _towerStartClose;
                    // when the two are equal, it depends on whether _towerEndClose lies above
                    // _towerStartClose.
                    if (currentClose - _towerStartClose == 0)
                    {
                        isPositive = _towerEndClose > _towerStartClose;
                    }
                    else
                    {
                        isPositive = currentClose > _towerStartClose;//_towerStartClose包含今天的价格
                    }

                    // In thin mode the bar becomes two vertical lines at pos1, joined at
                    // _towerEndClose.
                    if (stickWidth <= 1)
                    {
                        if (isPositive)
                        {
                            // y is the plot height times one minus the axis ratio, taken against
                            // the first point's open: a ratio of 0.25 on a 400-pixel area gives
                            // 300, before area_pos.Y shifts it into the area.
                            pos3 = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                            pos4 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            pos2 = pos1;
                            Point post = new Point(pos1 + area_pos.X, pos3 + area_pos.Y);
                            Point posp = new Point(pos2 + area_pos.X, pos4 + area_pos.Y);
                            Point[] ots = ChartHelpers.FixStraightLinePoints(post, posp, 1);
                            Point _start = ots[0];
                            Point _end = ots[1];

                            list_rise_line.Add(new LinePoint
                            {
                                Start = _start,
                                End = _end
                            }); //红线!!!!!!!!!!!!!!!!!!!

                            pos3 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            pos4 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                            pos2 = pos1;
                            post = new Point(pos1 + area_pos.X, pos3 + area_pos.Y);
                            posp = new Point(pos2 + area_pos.X, pos4 + area_pos.Y);
                            ots = ChartHelpers.FixStraightLinePoints(post, posp, 1);
                            _start = ots[0];
                            _end = ots[1];


                            // Second part, from _towerEndClose to _towerStartClose, goes to the
                            // fall list, so the bar changes list at the old edge.
                            list_fall_line.Add(new LinePoint
                            {
                                Start = _start,
                                End = _end
                            });

                            //交换开盘和_towerEndClose，交换颜色!!

                            low = pos3;
                            high = pos4;
                            // Afterwards, a close past _towerEndClose becomes _towerStartClose and
                            // _towerEndClose stays; otherwise the close replaces _towerEndClose.
                            // Start 10, end 11 and close 12 end as start 12, end 11.
                            if (point_data.close > _towerEndClose)
                            {
                                _towerStartClose = point_data.close;
                            }
                            else
                            {
                                _towerEndClose = point_data.close;
                            }
                        }
                        else
                        {
                            // Mirror of the rising case: the part from the close to _towerEndClose
                            // goes to the fall list, and the part from _towerEndClose to
                            // _towerStartClose goes to the rise list.
                            pos3 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            pos4 = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                            pos2 = pos1;
                            Point post = new Point(pos1 + area_pos.X, pos3 + area_pos.Y);
                            Point posp = new Point(pos2 + area_pos.X, pos4 + area_pos.Y);
                            Point[] ots = ChartHelpers.FixStraightLinePoints(post, posp, 1);
                            Point _start = ots[0];
                            Point _end = ots[1];

                            list_fall_line.Add(new LinePoint
                            {
                                Start = _start,
                                End = _end
                            }); //绿线!!!!!!!!!!!!!!!!!!!

                            pos3 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                            pos4 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            pos2 = pos1;
                            post = new Point(pos1 + area_pos.X, pos3 + area_pos.Y);
                            posp = new Point(pos2 + area_pos.X, pos4 + area_pos.Y);
                            ots = ChartHelpers.FixStraightLinePoints(post, posp, 1);
                            _start = ots[0];
                            _end = ots[1];


                            list_rise_line.Add(new LinePoint
                            {
                                Start = _start,
                                End = _end
                            });

                            //交换开盘和_towerEndClose，交换颜色!!

                            low = pos3;
                            high = pos4;
                            // A close below _towerEndClose becomes _towerStartClose; otherwise it
                            // replaces _towerEndClose. The breakout example (start 12, end 11.5,
                            // close 10.5) ends as start 10.5, end 11.5.
                            if (point_data.close < _towerEndClose)
                            {
                                _towerStartClose = point_data.close;
                            }
                            else
                            {
                                _towerEndClose = point_data.close;
                            }
                        }
                    }
                    else
                    {
                        // Wide bars use the same split and edge rules as the thin branch, but each
                        // part becomes a rectangle stickWidth wide that starts at left.
                        if (isPositive)
                        {
                            double hig = double.NaN;
                            double low1 = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                            double low2 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            hig = low2 - low1;
                            Point pos = new Point(left + area_pos.X, low1 + area_pos.Y);
                            // pop.Y comes out at low2, since hig is low2 - low1; Rect later orders
                            // the corners, so either part may run up or down.
                            Point pop = new Point(left + area_pos.X + stickWidth, low1 + hig + area_pos.Y);
                            pos.X = ChartHelpers.fix_delta_value(pos.X);
                            pos.Y = ChartHelpers.fix_delta_value(pos.Y);
                            pop.X = ChartHelpers.fix_delta_x_value(pop.X);
                            pop.Y = ChartHelpers.fix_delta_value(pop.Y);
                            list_rise_rectangle.Add(new LinePoint
                            {
                                Start = pos,
                                End = pop
                            }); //红柱!!!!!!!!!!!!!!!!!!!

                            low1 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            low2 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                            hig = low2 - low1;
                            pos = new Point(left + area_pos.X, low1 + area_pos.Y);
                            pop = new Point(left + area_pos.X + stickWidth, low1 + hig + area_pos.Y);
                            pos.X = ChartHelpers.fix_delta_value(pos.X);
                            pos.Y = ChartHelpers.fix_delta_value(pos.Y);
                            pop.X = ChartHelpers.fix_delta_x_value(pop.X);
                            pop.Y = ChartHelpers.fix_delta_value(pop.Y);
                            list_fall_rectangle.Add(new LinePoint
                            {
                                Start = pos,
                                End = pop
                            });
                            //交换开盘和_towerEndClose，交换颜色!!
                            high = low1;
                            low = low2;

                            // Same edge update as the thin rising case.
                            if (point_data.close > _towerEndClose)
                            {
                                _towerStartClose = point_data.close;
                            }
                            else
                            {
                                _towerEndClose = point_data.close;
                            }
                        }
                        else
                        {
                            double hig = double.NaN;
                            double low1 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            double low2 = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                            hig = low2 - low1;
                            Point pos = new Point(left + area_pos.X, low1 + area_pos.Y);
                            Point pop = new Point(left + area_pos.X + stickWidth, low1 + hig + area_pos.Y);
                            pos.X = ChartHelpers.fix_delta_value(pos.X);
                            pos.Y = ChartHelpers.fix_delta_value(pos.Y);
                            pop.X = ChartHelpers.fix_delta_x_value(pop.X);
                            pop.Y = ChartHelpers.fix_delta_value(pop.Y);
                            list_fall_rectangle.Add(new LinePoint
                            {
                                Start = pos,
                                End = pop
                            }); //绿柱!!!!!!!!!!!!!!!!!!!

                            low1 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                            low2 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerEndClose, current_series_data.points[0].open, IsUsePercentage));
                            hig = low2 - low1;
                            pos = new Point(left + area_pos.X, low1 + area_pos.Y);
                            pop = new Point(left + area_pos.X + stickWidth, low1 + hig + area_pos.Y);
                            pos.X = ChartHelpers.fix_delta_value(pos.X);
                            pos.Y = ChartHelpers.fix_delta_value(pos.Y);
                            pop.X = ChartHelpers.fix_delta_x_value(pop.X);
                            pop.Y = ChartHelpers.fix_delta_value(pop.Y);
                            list_rise_rectangle.Add(new LinePoint
                            {
                                Start = pos,
                                End = pop
                            });

                            //交换开盘和_towerEndClose，交换颜色!!
                            high = low1;
                            low = low2;
                            if (point_data.close < _towerEndClose)
                            {
                                _towerStartClose = point_data.close;
                            }
                            else
                            {
                                _towerEndClose = point_data.close;
                            }
                        }
                    }
                }
                else //不满足转向条件
                {
                    // Without a breakout the bar is one line between the close and
                    // _towerStartClose; pos3 takes the larger of the two prices and pos4 the
                    // smaller.
                    if (stickWidth <= 1)
                    {
                        if (point_data.close > _towerStartClose)
                        {
                            pos3 = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                            pos4 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                        }
                        else
                        {
                            pos3 = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                            pos4 = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                        }
                        pos2 = pos1;
                        Point post = new Point(pos1 + area_pos.X, pos3 + area_pos.Y);
                        Point posp = new Point(pos2 + area_pos.X, pos4 + area_pos.Y);
                        Point[] ots = ChartHelpers.FixStraightLinePoints(post, posp, 1);
                        Point _start = ots[0];
                        Point _end = ots[1];
                        // A close above _towerStartClose but not past _towerEndClose stays inside
                        // the block: it goes to the fall list and replaces _towerEndClose. A close
                        // past _towerEndClose as well, which without a breakout needs
                        // _towerEndClose at or below _towerStartClose, goes to the rise list,
                        // becomes _towerStartClose and pushes the old value into _towerEndClose.
                        // Start 11, end 10 and close 12 end as start 12, end 11.
                        if (point_data.close > _towerStartClose)//不满足转向条件，但是收盘价大于_towerStartClose
                        {
                            if (point_data.close <= _towerEndClose)
                            {
                                list_fall_line.Add(new LinePoint
                                {
                                    Start = _start,
                                    End = _end
                                });
                                _towerEndClose = point_data.close;
                            }
                            else
                            {
                                list_rise_line.Add(new LinePoint
                                {
                                    Start = _start,
                                    End = _end
                                });
                                double swap = _towerStartClose;
                                _towerStartClose = point_data.close;
                                _towerEndClose = swap;
                            }
                        }
                        else //不满足转向条件，但是收盘价小于_towerStartClose
                        {
                            // Mirror for a close at or below _towerStartClose. At or above
                            // _towerEndClose it goes to the rise list and replaces _towerEndClose.
                            // Below it, the close goes to the fall list, becomes _towerStartClose
                            // and pushes the old value into _towerEndClose.
                            if (point_data.close >= _towerEndClose)
                            {
                                list_rise_line.Add(new LinePoint
                                {
                                    Start = _start,
                                    End = _end
                                });
                                _towerEndClose = point_data.close;
                            }
                            else
                            {
                                list_fall_line.Add(new LinePoint
                                {
                                    Start = _start,
                                    End = _end
                                });
                                double swap = _towerStartClose;
                                _towerStartClose = point_data.close;
                                _towerEndClose = swap;
                            }
                        }
                    }
                    else
                    {
                        // Wide bars without a breakout become one rectangle between the close and
                        // _towerStartClose, sorted into lists by the same rules as the thin
                        // branch.
                        double hig = double.NaN;
                        if (point_data.close > _towerStartClose)
                        {
                            low = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                            high = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                            hig = high - low;
                        }
                        else
                        {
                            low = (area_height) * (1 - axis_y.ConvertValueToRatio(_towerStartClose, current_series_data.points[0].open, IsUsePercentage));
                            high = (area_height) * (1 - axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
                            hig = high - low;
                        }
                        Point pos = new Point(left + area_pos.X, low + area_pos.Y);
                        Point pop = new Point(left + area_pos.X + stickWidth, low + hig + area_pos.Y);
                        pos.X = ChartHelpers.fix_delta_value(pos.X);
                        pos.Y = ChartHelpers.fix_delta_value(pos.Y);
                        pop.X = ChartHelpers.fix_delta_x_value(pop.X);
                        pop.Y = ChartHelpers.fix_delta_value(pop.Y);
                        if (point_data.close > _towerStartClose)
                        {
                            if (point_data.close <= _towerEndClose)
                            {
                                list_fall_rectangle.Add(new LinePoint
                                {
                                    Start = pos,
                                    End = pop
                                });
                                _towerEndClose = point_data.close;
                            }
                            else
                            {
                                list_rise_rectangle.Add(new LinePoint
                                {
                                    Start = pos,
                                    End = pop
                                });
                                double swap = _towerStartClose;
                                if (point_data.close > _towerEndClose)
                                {
                                    _towerStartClose = point_data.close;
                                }
                                _towerEndClose = swap;
                            }
                        }
                        else
                        {
                            if (point_data.close >= _towerEndClose)
                            {
                                list_rise_rectangle.Add(new LinePoint
                                {
                                    Start = pos,
                                    End = pop
                                });
                                _towerEndClose = point_data.close;

                            }
                            else
                            {
                                list_fall_rectangle.Add(new LinePoint
                                {
                                    Start = pos,
                                    End = pop
                                });
                                double swap = _towerStartClose;
                                if (point_data.close < _towerEndClose)
                                {
                                    _towerStartClose = point_data.close;
                                }
                                _towerEndClose = swap;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception in one bar, such as a missing cache date or an axis of another type
                // failing its cast, is logged and that bar is skipped. DoPlot goes on with the
                // next bar, using the edges as they stood when the exception was thrown.
                LogHelper.Quote.LogError("绘制宝塔线出错！" + e.ToString());
            }
        }

    }
}
