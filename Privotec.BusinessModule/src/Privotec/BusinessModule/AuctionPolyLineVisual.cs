/*
 * Draws one or more price lines on a time axis from a list of series parameters, where each series
 * is either placed by bar slot or by its position within trading minutes. For each series, DoPlot
 * first fills in missing trading minutes and rebuilds the shared minute index (_sortedDic,
 * _sortedKeysList). It then turns every point into a screen coordinate, which GetTimeRatio does in
 * time mode by reading that index. The surviving points become one frozen open path stroked with
 * the series pen.
 */
using Privotec.Interface;
using static Jalsavan.Sdk.NewProtocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Privotec.Interface.Axis;
using Privotec.Core;
using Privotec.UI;
using Privotec.Util;

namespace Privotec.BusinessModule
{
    public class AuctionPolyLineVisual : DrawingVisual, IPolyLineVisual
    {
        /// <summary>
        /// One entry per series; DoPlot draws every entry as its own path into the same drawing.
        /// </summary>
        public List<PolylineParameter> listParameter { set; get; } = new List<PolylineParameter>();
        /// <summary>
        /// Both fields are rebuilt per series in DoPlot before any point is converted, so
        /// GetTimeRatio only ever reads the index of the series being drawn.
        /// </summary>
        private List<DateTime> _sortedKeysList;
        private SortedDictionary<DateTime, List<DateTime>> _sortedDic = new();

        public DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        /// <summary>
        /// Groups the points by minute and fills the first trading span with any minutes that have
        /// no data. It mutates polyLineDataSet.points, adding synthetic points and re-sorting the
        /// list, and returns the minute-to-timestamps map in key order.
        /// </summary>
        private SortedDictionary<DateTime, List<DateTime>> GetAuctionMinutesCompleteSortedDic(PolyLineDataSet polyLineDataSet,
            TradeTimeSpanCollection tradeTimeSpans, double baseValue)
        {
            // The key only drops the seconds component, so ticks within the same minute share a
            // key while each keeps its exact time in the list.
            var missMinutes = polyLineDataSet.points.GroupBy(k => k.XDateTime.AddSeconds(-k.XDateTime.Second))
                .ToDictionary(k => k.Key, k => k.Select(f => f.XDateTime).ToList());
            if (tradeTimeSpans.Count > 0)
            {
                var tradeTimeSpan = tradeTimeSpans[0];
                // Only the first span is walked, one minute at a time, with both start and stop
                // included.
                for (var i = tradeTimeSpan.start; i <= tradeTimeSpan.stop; i = i.AddMinutes(1))
                {
                    if (!missMinutes.ContainsKey(i))
                    {
                        missMinutes.Add(i, new List<DateTime>());
                        if (i == tradeTimeSpan.start)
                        {
                            // An empty opening minute gets an anchor point at baseValue, so the
                            // line always starts from the middle price.
                            polyLineDataSet.points.Add(new PolyLinePoint(baseValue, i));
                            missMinutes[i].Add(i);
                        }
                        else
                        {
                            // A later empty minute repeats the latest earlier value, but only once
                            // server time has passed that minute; future minutes keep an empty
                            // list and get no point.
                            var pt = polyLineDataSet.points.Where(f => f.XDateTime < i).OrderBy(f => f.XDateTime).LastOrDefault();
                            if (pt.XDateTime != DateTime.MinValue && Jalsavan.Sdk.NewProtocol.DataCenter.ServerTimeV2 > i)
                            {
                                var noticePt = new PolyLinePoint(pt.YValue, i);
                                polyLineDataSet.points.Add(noticePt);
                                missMinutes[i].Add(i);
                            }
                        }
                    }
                }
            }
            // Appended points sit at the end of the list, so the list is re-sorted to keep drawing
            // order chronological.
            polyLineDataSet.points =
                polyLineDataSet.points.OrderBy(f => f.XDateTime).ToList();
            return new SortedDictionary<DateTime, List<DateTime>>(missMinutes);
        }

        public void DoPlot()
        {
            var context = RenderOpen();
            try
            {
                foreach (var plx in listParameter){
                    var plot_area = plx.plot_area;
                    var offset_point = plot_area.TopLeft;
                    var width = plot_area.Width;
                    var height = plot_area.Height;
                    var series_data = plx.series_data;
                    // Draw polyline.
                    // 计算0.5价格值保证中间盘也会被画出来
                    var allBaseValue = plx.axis_y.ConvertRatioToPrice(0.5);
                    _sortedDic = GetAuctionMinutesCompleteSortedDic(series_data,plx.axis_x.TradeTimeline,allBaseValue);
                    _sortedKeysList = _sortedDic.Keys.ToList();
                    // Spreads the axis slots over the unit range, for example 241 slots give 1/240
                    // per slot.
                    var allCountRatio = 1.0 / (plx.axis_x.count - 1);
                    var pc = new PointCollection();
                    var polyLineSegment = new PolyLineSegment();
                    var figure = new PathFigure() { IsClosed = false, IsFilled = false};
                    
                    // The index counts every point, including the ones skipped below, because
                    // candle mode places x by this index.
                    var i = -1;
                    foreach (var ppt in series_data.points){
                        i++;
                        if (ppt.XDateTime == DateTime.MinValue || double.IsNaN(ppt.YValue))
                            continue;
                        var pt = GetPolylinePointToDrawingPoint(i,ppt, offset_point, width, height, plx, allCountRatio);
                        // Points outside the horizontal bounds are dropped, while y is clamped
                        // instead of dropped.
                        if (pt.X > offset_point.X + width || pt.X < offset_point.X)
                            continue;
                        // pc only records the first accepted point, which becomes the figure's
                        // start point.
                        if (pc.Count == 0)
                            pc.Add(pt);
                        polyLineSegment.Points.Add(pt);
                    }
                    // A series with no drawable point adds nothing to the drawing.
                    if (pc.Count == 0){
                        continue;
                    }
                    figure.StartPoint = pc[0];
                    var pathSegments2 = new PathSegmentCollection();
                    pathSegments2.Add(polyLineSegment);
                    figure.Segments = pathSegments2;
                    var figures = new PathFigureCollection();
                    figures.Add(figure);
                    var pathGeometry = new PathGeometry { Figures = figures };
                    // Freezing makes the geometry read-only before it is handed to the context.
                    pathGeometry.Freeze();
                    context.DrawGeometry(plx.series_pen.Brush, plx.series_pen, pathGeometry);
                }
                
            }
            catch (Exception e){
                // Closing in the catch path keeps what earlier series already drew, while the
                // remaining series are skipped.
                LogHelper.Quote.LogError(e.ToString());
                context.Close();
                return;
            }
            context.Close();
        }
        
        /// <summary>
        /// Candle mode puts x at the centre of bar slot index, and time mode scales GetTimeRatio by
        /// the plot width. y maps the value ratio downward from the top and is clamped into the
        /// plot area.
        /// </summary>
        private Point GetPolylinePointToDrawingPoint(int index, PolyLinePoint ppt, Point offset_point, double width, double height, PolylineParameter paramter, double allCountRatio)
        {
            double x;
            if (paramter.isCandle) {
                x = index * (paramter.stickWidth + paramter.stickInterval) + paramter.leftDefaultMargin + offset_point.X + (paramter.stickWidth - 1) / 2;
            } else {
                x = width * GetTimeRatio(ppt, allCountRatio) + offset_point.X;
            }
            // For example, with height 100, top 10 and ratio 0.25, y = 100 × 0.75 + 10 = 85.
            var y = height * (1 - paramter.axis_y.ConvertValueToRatio(ppt.YValue)) + offset_point.Y;
            if (y < paramter.plot_area.Top)
                y = paramter.plot_area.Top;
            else if (y > paramter.plot_area.Bottom)
                y = paramter.plot_area.Bottom;
            return new Point(x,y);

        }
        
        /// <summary>
        /// Gives the minute's slot plus a fraction for the tick's rank within that minute. With 3
        /// ticks, key index 5 and ratio 1/240, the second tick gives (5 + 2/3)/240. The last tick
        /// of a busy minute lands on the next minute's slot.
        /// </summary>
        private double GetTimeRatio(PolyLinePoint ppt, double allCountRatio)
        {
            var autionMiunte = ppt.XDateTime.AddSeconds(-ppt.XDateTime.Second);
            var sortKeyIndex = _sortedKeysList.BinarySearch(autionMiunte);
            var timeRatio = 1.0;
            double indexPerMinute = 1.0;
            _sortedDic.TryGetValue(autionMiunte, out var detailsList);
            if (detailsList != null)
            {
                timeRatio = detailsList.IndexOf(ppt.XDateTime);
                timeRatio++;
                // A minute holding one timestamp sits exactly on its slot.
                if (detailsList.Count == 1)
                {
                    timeRatio = 0;
                }
                if (detailsList.Count != 0)
                    indexPerMinute = detailsList.Count;
            }
            

            return allCountRatio *(sortKeyIndex + timeRatio / indexPerMinute);
        }
    }
}
