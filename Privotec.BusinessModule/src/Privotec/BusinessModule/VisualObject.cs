/*
 * Draws chart layers as WPF DrawingVisuals and manages a singleton for a paid realtime-quote
 * subscription shown in a web dialog. A caller fills each visual's parameter list and then calls
 * DoPlot; the drawing visuals open a fresh context with RenderOpen, which replaces whatever the
 * visual showed before. AsDrawingVisual returns the object itself so it can be attached to a
 * visual tree. SoundVisual uses the same DoPlot entry point to play sounds instead of drawing.
 * CMERealtimeService starts an async load when it is constructed, and its getters await that load
 * before reading the cached results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Privotec.Interface;
using System.Windows.Media.Animation;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Sdk;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// A class shared the save drawingvisual attribute 
    /// all the DrawingVisual Should get some attribute like the outside plot area an so on 
    /// </summary>
    /// <remarks>
    /// another consider is that the visual instance should be instaneseized once at it's orignal parent
    /// 
    /// </remarks>
    #region Polyline
    public class PolyLineVisual : DrawingVisual, IPolyLineVisual
    {
        /// <summary>
        /// Radius of the dot drawn when a series has exactly one point, because a figure made of a
        /// single point has no segment to stroke and would show nothing.
        /// </summary>
        private static readonly double S_SingleDataRadius = 1;

        /// <summary>
        /// One entry per series, drawn in list order into the same context, so later series paint
        /// over earlier ones. Entry 0 also decides whether fill points are collected and filled for
        /// every series.
        /// </summary>
        public List<PolylineParameter> listParameter { get; set; } = new List<PolylineParameter>();

        /// <summary>
        /// Maps a data point to pixel coordinates inside the plot area. Candle-style X comes from
        /// the index: index 3, stickWidth 5, stickInterval 1, leftDefaultMargin 2, offset X 10
        /// gives 3*6+2+10+(5-1)/2 = 32. The last term puts the line at the centre of the stick.
        /// </summary>
        public Point polyline_point_to_drawing_point(int index, PolyLinePoint ppt, Point offset_point, double width, double height, PolylineParameter paramter)
        {
            // 对于集合竞价的X轴，特殊处理
            double x = 0.0;
            // 如果图表类型是K线图或竞价图，因为其X轴每个刻度宽度是均分的，那直接使用数据在集合里的index * 宽度来计算X坐标
            if (paramter.isCandle)
            {
                x = index * (paramter.stickWidth + paramter.stickInterval)
                    + paramter.leftDefaultMargin
                    + offset_point.X
                    + (paramter.stickWidth - 1) / 2;
            }
            // 分时图的X轴不是均分的，需要用特别的X轴值算法来算
            else
            {
                // Time-based X: with width 400, a time ratio of 0.5 and offset X 10, the result is
                // 400*0.5+10 = 210.
                x = width * GetTimeRatio(ppt, paramter) + offset_point.X;
            }

            // Y轴坐标
            double y = (height * (1 - paramter.axis_y.ConvertValueToRatio(ppt.YValue))) + offset_point.Y;
            // Y is inverted because screen Y grows downward, so an axis ratio of 1 lands on the
            // top edge. Height 200, ratio 0.25 and offset Y 20 give 200*0.75+20 = 170.
            return new Point(x, y);
        }

        /// <summary>
        /// 计算给定时间相对于总时间区间的比例
        /// </summary>
        /// <param name="ppt"></param>
        /// <param name="paramter"></param>
        /// <returns>返回时间相对于总时间区间的比例</returns>
        private double GetTimeRatio(PolyLinePoint ppt, PolylineParameter paramter)
        {
            // The X axis turns the point's time into a slot index on its own scale, which is not
            // evenly spaced in time.
            var rt = paramter.axis_x.value_to_index(ppt.XDateTime);

            // Dividing by count-1 maps the first slot to 0 and the last to 1. With 241 slots,
            // index 120 gives 0.5.
            return (double)rt / (paramter.axis_x.count - 1);
        }

        public System.Windows.Media.DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        /// <summary>
        /// Rebuilds the whole visual. For each series it builds one stroked polyline geometry and,
        /// when the first series is a trend, a filled area beneath the line. An exception is logged
        /// and the context is closed, which commits whatever was drawn before the failure.
        /// </summary>
        public void DoPlot()
        {
            DrawingContext drawingContext1 = RenderOpen();
            try
            {

                // Reused buffer of accepted pixel points for the current series. CalculatePoint
                // fills it only when listParameter[0].isTrend is set.
                List<Point> fillBackgroundPoints = new List<Point>();

                foreach (var paramter in listParameter)
                {
                    // 叠加是空白图就不要画了
                    if (paramter.isTrend && !paramter.isShowTrend)
                    {
                        continue;
                    }
                    var plot_area = paramter.plot_area;
                    var offset_area = plot_area.TopLeft;

                    var chart_width = plot_area.Width;
                    var chart_height = plot_area.Height;

                    // Empty series are skipped before any geometry is allocated, so the fill code
                    // below never calls First or Last on an empty list.
                    if (paramter.series_data.points.Count == 0)
                    {
                        continue;
                    }
                    // Cleared for each series so the fill polygon uses only this series' points.
                    fillBackgroundPoints.Clear();
                    StreamGeometry streamGeometry2 = new StreamGeometry();
                    bool isfirst = true;
                    // 如果只有一个分时数据，且线条没有线条粗细，const 线条没有半径
                    bool isSingleData = paramter.series_data.points.Count == 1;
                    // Freezing makes the pen and brush read-only and cheaper to render. Any later
                    // change must assign a new pen rather than edit this one. Freeze throws if the
                    // object cannot be frozen, and the outer catch logs that case.
                    paramter.series_pen.Freeze();
                    paramter.series_pen.Brush.Freeze();
                    using (StreamGeometryContext streamGeometryContext = streamGeometry2.Open())
                    {
                        // j is a 1-based position that counts every point, including the ones
                        // skipped below, so it can be compared with pointCount.
                        var j = 0;
                        var pointCount = paramter.series_data.points.Count;
                        // 当使用K线图会存在柱子变粗的情况 感觉是除法取整的问题 比方两个值,本来应该柱子宽度是0.5,间距是0.5.很可能出现index1是0.6,而下一个index是0.4没法绘制.导致上下两个柱子距离变成1.1,而非1.0就会出现这种问题
                        //这样判断当前宽度是否小于1和是K线图就为true.接着当j==点数-1也就是最后一个值判断时,必须跟上一个位置一样才是同样位置的点.并且最后一个必须要绘制.
                        //该办法可能会使得上下两点出现差1px的情况,但这个差1px远比出现偏离一个刻线要好很多=。=
                        var ismaybeWrong = paramter.isCandle && paramter.stickWidth > 0 && paramter.stickWidth < 1;
                        // -1 means no pixel column has been seen yet for this series.
                        int lastLeftMargin = -1;
                        // Holds the point still waiting to be drawn for the current pixel column
                        // in sub-pixel mode.
                        PolyLinePoint lastItem = default(PolyLinePoint);
                        foreach (PolyLinePoint item in paramter.series_data.points)
                        {
                            j++;
                            // Points with no time or a NaN value are dropped. The next accepted
                            // point is joined to the previous one, so the line bridges the gap.
                            if (item.XDateTime == DateTime.MinValue || double.IsNaN(item.YValue))
                            {
                                continue;
                            }

                            // Sub-pixel mode, for every point except the last. Points that share
                            // an integer column are collapsed, and only the latest one in a column
                            // is drawn once the column changes. With stickWidth 0.5 and margin 0,
                            // the columns for j=1..4 are 0,1,1,2. Point 1 is stored, point 2 draws
                            // point 1, point 3 replaces point 2, and point 4 draws point 3.
                            if (ismaybeWrong && (j != pointCount))
                            {
                                // The int cast truncates, which is what groups neighbouring points
                                // into one column.
                                int currLeftmargin = (int)(j * paramter.stickWidth + paramter.leftDefaultMargin);

                                if (j == 1 || currLeftmargin == lastLeftMargin) //首条值判断或者当前点和上个点的左边距一致时,不是同个位置
                                {
                                    lastItem = item;
                                    lastLeftMargin = currLeftmargin;
                                    continue;
                                }

                                // Draws the pending point from the previous column. If it falls
                                // outside the plot horizontally, the pending point and its column
                                // stay unchanged and the current item is not stored.
                                var cond_last = CalculatePoint(lastItem, plot_area, drawingContext1,
                                    paramter, fillBackgroundPoints, streamGeometryContext, isSingleData,
                                    ref isfirst);
                                if (!cond_last)
                                {
                                    continue;
                                }

                                lastLeftMargin = currLeftmargin;
                                lastItem = item;
                                continue;
                            }

                            // The last point in sub-pixel mode: if the pending point sits in a
                            // different column, it is flushed first so it is not lost. The last
                            // point itself is then drawn by the call below.
                            if (ismaybeWrong && lastLeftMargin != -1 && lastLeftMargin != (int)(j * paramter.stickWidth + paramter.leftDefaultMargin))
                            {
                                CalculatePoint(lastItem, plot_area, drawingContext1,
                                    paramter, fillBackgroundPoints, streamGeometryContext, isSingleData,
                                    ref isfirst);
                            }

                            // The normal path for non-candle or wide-stick series draws every
                            // valid point directly.
                            var cond = CalculatePoint(item, plot_area, drawingContext1,
                                paramter, fillBackgroundPoints, streamGeometryContext, isSingleData,
                                ref isfirst);
                            if (!cond)
                            {
                                continue;
                            }
                        }

                        streamGeometryContext.Close();
                    }

                    // The geometry is frozen after the context is closed, so no further figures
                    // can be added.
                    streamGeometry2.Freeze();
                    // Figures were begun with isFilled false, so the brush passed here fills
                    // nothing and only the pen stroke shows.
                    drawingContext1.DrawGeometry(paramter.series_pen.Brush, paramter.series_pen, streamGeometry2);
                    // The fill is drawn only when at least one point was accepted. Because the
                    // check reads the first series, every series gets a fill when the first one is
                    // a trend.
                    if (listParameter[0].isTrend && fillBackgroundPoints.Count > 0)
                    {
                        Brush FillBrushInUse = paramter.series_pen.Brush;
                        // A vertical gradient from the line colour at the top to fully transparent
                        // at the bottom. Its relative coordinates span the fill geometry's
                        // bounding box, which reaches the plot bottom.
                        if (paramter.IsTrendLinearBrush)
                        {
                            //线性渐变色 上C1 Offset1 下C2 Offset 2
                            var FillLinearBrushInUse = new LinearGradientBrush();

                            // 设置渐变画刷的起点
                            FillLinearBrushInUse.StartPoint = new Point(0.5, 0);
                            // 设置渐变画刷的终点
                            FillLinearBrushInUse.EndPoint = new Point(0.5, 1);

                            // 设置渐变色的始、终点及颜色
                            FillLinearBrushInUse.Opacity = paramter.opacity;
                            // This writes into the parameter's stored colour. Opacity 0.6 gives
                            // alpha 153, and the brush Opacity of 0.6 is applied on top, so the
                            // top renders at about 0.36 effective opacity.
                            paramter.trendLinearBrushColor.A = (Byte)(255 * paramter.opacity);
                            GradientStop p1 = new GradientStop();
                            p1.Offset = 0;
                            p1.Color = paramter.trendLinearBrushColor;
                            FillLinearBrushInUse.GradientStops.Add(p1);
                            GradientStop p2 = new GradientStop();
                            p2.Offset = 1;
                            // This leaves the stored colour's alpha at 0. The next DoPlot sets the
                            // top alpha again before using it, so repeated plots come out the
                            // same.
                            paramter.trendLinearBrushColor.A = (byte)0;
                            p2.Color = paramter.trendLinearBrushColor;
                            FillLinearBrushInUse.GradientStops.Add(p2);
                            // Frozen because the brush is created fresh for each plot and never
                            // edited afterwards.
                            FillLinearBrushInUse.Freeze();
                            FillBrushInUse = FillLinearBrushInUse;
                        }
                        else
                        {
                            // Without the gradient flag, the parameter supplies a ready-made fill
                            // brush.
                            FillBrushInUse = paramter.trendFillBrush;
                        }

                        // The fill polygon follows the line points, drops to the plot bottom at
                        // the last X, runs back along the bottom to the first X, and returns to
                        // the start.
                        StreamGeometry streamGeometry3 = new StreamGeometry();

                        using (StreamGeometryContext sgc = streamGeometry3.Open())
                        {

                            var trueFillBackgroundPointsCount = fillBackgroundPoints.Count;
                            for (int jiang = 0; jiang < trueFillBackgroundPointsCount; jiang++)
                            {
                                if (jiang == 0)
                                {
                                    // This figure is filled and closed, unlike the stroke figure
                                    // above.
                                    sgc.BeginFigure(fillBackgroundPoints[0], true, true);
                                }
                                else
                                {
                                    sgc.LineTo(fillBackgroundPoints[jiang], true, true);
                                }
                            }

                            // Top + Height is the bottom edge of the plot area, so the fill always
                            // reaches the bottom whatever the Y range.
                            sgc.LineTo(
                                new Point(fillBackgroundPoints.Last().X,
                                    paramter.plot_area.Top + paramter.plot_area.Height), true, false);


                            sgc.LineTo(
                                new Point(fillBackgroundPoints.First().X,
                                    paramter.plot_area.Top + paramter.plot_area.Height), true, false);
                            // Ends where the figure began, so the outline is closed explicitly as
                            // well as by the isClosed flag.
                            sgc.LineTo(fillBackgroundPoints.First(), true, false);
                            sgc.Close();
                        }

                        streamGeometry3.Freeze();
                        // Drawn with no pen and after the stroke, so the fill sits above the line
                        // in z-order.
                        drawingContext1.DrawGeometry(FillBrushInUse, null, streamGeometry3);
                    }

                    fillBackgroundPoints.Clear();
                }
            }

            catch (Exception exp)
            {
                // The context is closed here and the method returns, so the normal Close below
                // does not run a second time.
                APMLogger.AddQuoteExceptionAndLocal(exp, "DoPlot.PolyLineVisual", "");
                drawingContext1.Close();
                return;
            }

            drawingContext1.Close();
        }

        /// <summary>
        /// Maps one point using its own XIndex, not the loop position, and rejects it if X falls
        /// outside the plot's horizontal range; Y is not checked. It records the point for the
        /// fill, then either starts the figure or adds a segment. isfirst is passed by ref and
        /// shared across one series, so only the first accepted point begins a figure. Returns
        /// whether the point was used.
        /// </summary>
        private bool CalculatePoint(PolyLinePoint currPoint, Rect dcRect, DrawingContext dc,
            PolylineParameter paramter, List<Point> fillBackgroundPoints, StreamGeometryContext sgc, bool isSingleData,
            ref bool isfirst)
        {
            Point offset_area = dcRect.TopLeft;

            double chart_width = dcRect.Width;
            double chart_height = dcRect.Height;


            Point plot_point = polyline_point_to_drawing_point(currPoint.XIndex, currPoint, offset_area, chart_width,
                chart_height, paramter);
            // The bounds are inclusive. With left 10 and width 400, X 410 is accepted and 410.5 is
            // rejected.
            if (plot_point.X > offset_area.X + chart_width || plot_point.X < offset_area.X)
            {
                return false;
            }

            // This uses the first series' flag, not the current one.
            if (listParameter[0].isTrend)
            {
                fillBackgroundPoints.Add(plot_point);
            }

            if (isfirst == true)
            {
                isfirst = false;
                // The figure is open and unfilled because the polyline is only stroked.
                sgc.BeginFigure(plot_point, false, false);
                // isSingleData counts all points, including invalid ones, so the dot appears only
                // when the series holds exactly one raw point.
                if (isSingleData)
                {
                    dc.DrawEllipse(paramter.series_pen.Brush, paramter.series_pen,
                        plot_point,
                        S_SingleDataRadius, S_SingleDataRadius);
                }
            }
            else
            {
                // Stroked with a smooth join so the line bends without spikes between segments.
                sgc.LineTo(plot_point, true, true);
            }

            return true;
        }


    } // polyline visual object end

    #endregion polyline

    #region StraightLine

    /// <summary>
    /// Draws lists of straight segments, each list with its own pen, either as separate DrawLine
    /// calls or as one geometry per list.
    /// </summary>
    public class StraightLineVisual : DrawingVisual, IStraightLineVisual
    {
        public List<LineParameter> ListLineParameter { get; set; } = new List<LineParameter>();

        /// <summary>
        /// True draws each segment with DrawLine. False batches the segments of each parameter into
        /// a cached StreamGeometry.
        /// </summary>
        public bool IsUseDrawLine { get; set; } = true;

        /// <summary>
        /// Cached geometries indexed by position in ListLineParameter. The list grows as needed and
        /// never shrinks. They are not frozen, which is why they can be cleared and reopened on
        /// every plot.
        /// </summary>
        private List<StreamGeometry> _geometryList = new List<StreamGeometry>();


        public System.Windows.Media.DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        public void DoPlot()
        {
            DrawingContext drawingContext1 = RenderOpen();
            if (IsUseDrawLine)
            {
                foreach (var lineParameter in ListLineParameter)
                {
                    foreach (var line in lineParameter.Lines)
                    {
                        // The helper takes both endpoints and the pen thickness and returns the
                        // pair that is actually drawn.
                        var fixPoints =
                            ChartHelpers.FixStraightLinePoints(line.Start, line.End, lineParameter.LinePen.Thickness);
                        drawingContext1.DrawLine(lineParameter.LinePen, fixPoints[0], fixPoints[1]);
                    }
                }

                drawingContext1.Close();
            }
            else
            {
                var index = 0;
                foreach (var lineParameter in ListLineParameter)
                {
                    // index grows by one per parameter, so at most one geometry is added per step
                    // and the list always covers index.
                    if (_geometryList.Count == index)
                    {
                        _geometryList.Add(new StreamGeometry());
                    }

                    // Old figures are removed before this plot's segments are written.
                    _geometryList[index].Clear();
                    using (StreamGeometryContext ctx = _geometryList[index].Open())
                    {
                        foreach (var line in lineParameter.Lines)
                        {
                            var fixPoints =
                                ChartHelpers.FixStraightLinePoints(line.Start, line.End,
                                    lineParameter.LinePen.Thickness);
                            // Each segment gets its own open, unfilled figure, so nothing joins
                            // separate segments.
                            ctx.BeginFigure(fixPoints[0], false, false);
                            ctx.LineTo(fixPoints[1], true, false);
                        }

                        ctx.Close();
                    }

                    // The brush is null because the geometry only describes lines to stroke.
                    drawingContext1.DrawGeometry(null, lineParameter.LinePen, _geometryList[index]);
                    index++;
                }

                drawingContext1.Close();
            }
        }
    }

    #endregion StraightLine

    #region Rect

    /// <summary>
    /// Draws plain or rounded rectangles, each with its own brush and pen.
    /// </summary>
    public class RectVisual : DrawingVisual, IRectVisual
    {
        /// <summary>
        /// 矩形画刷参数
        /// </summary>
        public List<RectParameter> RectParamter { get; set; } = new List<RectParameter>();

        public void DoPlot()
        {
            // Opening and closing an empty context clears any rectangles drawn earlier.
            if (RectParamter == null || RectParamter.Count == 0)
            {
                // 不显示矩形
                var dc = RenderOpen();
                dc.Close();
            }
            else
            {
                var dc = RenderOpen();
                foreach (var rectParam in RectParamter)
                {
                    // The flag chooses rounded corners using the given radii, or a plain
                    // rectangle.
                    if (rectParam.UseDrawRoundedRectangle)
                    {
                        dc.DrawRoundedRectangle(rectParam.brush, rectParam.pen, rectParam.rect, rectParam.radiusX,
                            rectParam.radiusY);
                    }
                    else
                    {
                        dc.DrawRectangle(rectParam.brush, rectParam.pen, rectParam.rect);
                    }
                }

                dc.Close();
            }
        }

        public System.Windows.Media.DrawingVisual AsDrawingVisual()
        {
            return this;
        }
    }

    #endregion Rect

    #region Sound

    /// <summary>
    /// Plays sounds through DoPlot instead of drawing. Its visual content is never opened, so it
    /// stays empty.
    /// </summary>
    public class SoundVisual : DrawingVisual, ISoundVisual
    {
        public List<SoundParameter> Paramters { get; set; } = new List<SoundParameter>();
        /// <summary>
        /// One player is shared by all plots. Each entry stops the one before it, so with several
        /// parameters only the last keeps playing.
        /// </summary>
        private readonly MediaPlayer _mediaPlayer = new MediaPlayer();

        public void DoPlot()
        {
            if (Paramters == null)
            {
                return;
            }

            foreach (var paramter in Paramters)
            {
                if (_mediaPlayer == null)
                {
                    continue;
                }

                _mediaPlayer.Stop();
                _mediaPlayer.Open(paramter.SoundUri);
                // Rewinding to zero makes each call start from the beginning even if the same
                // sound was already loaded.
                _mediaPlayer.Position = TimeSpan.Zero;
                _mediaPlayer.Play();
            }
        }

        public DrawingVisual AsDrawingVisual()
        {
            return this;
        }
    }

    #endregion Sound

    #region WaterMark

    /// <summary>
    /// Draws a fixed-size watermark image centred in the plot area and picks a light or dark image
    /// from the current theme.
    /// </summary>
    public class WaterMarkVisual : DrawingVisual, IPaintDrawingVisual
    {
        /// <summary>
        /// The caller sets this before DoPlot, and the image is centred on it.
        /// </summary>
        public Rect plotArea { get; set; }
        public bool Visible { get; set; }

        /// <summary>
        /// Paths are resolved against the application's base directory, not the current working
        /// directory.
        /// </summary>
        private string _imgBlackPath =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res\\WaterMark\\WaterMark_Black.png"); //深色

        private string _imgWhitePath =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res\\WaterMark\\WaterMark_White.png"); //浅色
        private BitmapImage _blackWaterMark;

        /// <summary>
        /// The theme is re-checked on every read. Each image is loaded at most once and then
        /// cached, so switching themes swaps images without reloading. ThemeLight uses the white
        /// file, and every other theme uses the black one.
        /// </summary>
        private BitmapImage _waterMarkImage
        {
            get
            {
                if (ResourcesManager.Current.ThemeName.Equals("ThemeLight"))
                {
                    if (_whiteWaterMark == null)
                    {
                        _whiteWaterMark = new BitmapImage(new Uri(_imgWhitePath));
                    }

                    return _whiteWaterMark;
                }
                else
                {
                    if (_blackWaterMark == null)
                    {
                        _blackWaterMark = new BitmapImage(new Uri(_imgBlackPath));
                    }

                    return _blackWaterMark;
                }
            }
        }


        private BitmapImage _whiteWaterMark;
        /// <summary>
        /// The image is drawn at 262 x 40 device-independent units regardless of the image's own
        /// pixel size.
        /// </summary>
        private double _imageWidth = 262;
        private double _imageHeight = 40;


        public WaterMarkVisual()
        {
        }


        public DrawingVisual AsDrawingVisual()
        {
            return this;
        }


        public void DoPlot()
        {
            // The context is opened even when the watermark is hidden, so DoPlot with Visible
            // false clears a watermark drawn earlier.
            var dc = RenderOpen();
            if (Visible)
            {
                try
                {
                    // For a plot at 0,0 sized 800 x 600, the image's top-left is (400-131, 300-20)
                    // = (269, 280).
                    Rect dstRect = new Rect(
                        new Point(plotArea.Left + plotArea.Width / 2 - _imageWidth / 2,
                            plotArea.Top + plotArea.Height / 2 - _imageHeight / 2), new Size(_imageWidth, _imageHeight));

                    // A missing or unreadable image file throws inside this try and is logged,
                    // leaving the visual empty.
                    dc.DrawImage(_waterMarkImage, dstRect);
                }
                catch (Exception e)
                {
                    APMLogger.AddQuoteExceptionAndLocal(e, "DoPlot.WaterMarkVisual", "");
                }
            }

            dc.Close();
        }
    }

    #endregion

    #region CMERealtime
    /// <summary>
    /// A singleton for a paid realtime-quote subscription. The constructor starts loading the claim
    /// history and the remaining days per product, and listens for order and payment callbacks.
    /// ActiveCMERealTime opens the purchase page in a modal web window.
    /// </summary>
    public class CMERealtimeService
    {
        private Task _task;
        /// <summary>
        /// Maps a market to the product sid used in URLs and in the left-days lookup. The same four
        /// sids are requested together in UpdateAllCMERealtime.
        /// </summary>
        private readonly static Dictionary<Market, string> _dicMarketToSid = new Dictionary<Market, string>()
        {
            {Markets.UCTF, "501" },
            {Markets.UNXF, "503" },
            {Markets.UCXF, "502" },
            {Markets.UMEF, "500" },
        };
        /// <summary>
        /// Maps a sid to the whole days remaining. It is static, filled only by
        /// UpdateAllCMERealtime, and entries are overwritten but never removed.
        /// </summary>
        private readonly static Dictionary<string, int> _dicRealtimeLeftDays = new Dictionary<string, int>();


        /// <summary>
        /// Maps each market to a text resource key for its expiry tip.
        /// </summary>
        public static readonly Dictionary<Market, string> DicMarketOverdue = new Dictionary<Market, string>
        {
            {Markets.UCTF,"function_set/guidance/CMEHeaderUCTFFirstOverdueTip" },
            {Markets.UNXF,"function_set/guidance/CMEHeaderUNXFFirstOverdueTip" },
            {Markets.UCXF,"function_set/guidance/CMEHeaderUCXFFirstOverdueTip" },
            {Markets.UMEF,"function_set/guidance/CMEHeaderUMEFFirstOverdueTip" },
        };


        /// <summary>
        /// Maps each market to a text resource key for its few-days-left tip.
        /// </summary>
        public static readonly Dictionary<Market, string> DicMarket7DayLeft = new Dictionary<Market, string>
        {
            {Markets.UCTF,"function_set/guidance/CMEHeaderUCTF7DaysLeftTip" },
            {Markets.UNXF,"function_set/guidance/CMEHeaderUNXF7DaysLeftTip" },
            {Markets.UCXF,"function_set/guidance/CMEHeaderUCXF7DaysLeftTip" },
            {Markets.UMEF,"function_set/guidance/CMEHeaderUMEF7DaysLeftTip" },
        };

        private static CMERealtimeService _instance;
        private static object _lock = new object();
        private static PrivotecWindow _webWindow;
        /// <summary>
        /// WebBrowser
        /// </summary>
        private Sdk.WebIntegration.CefWPFBrowser _cefWinform;
        /// <summary>
        /// The first access constructs the instance, which also starts the network load in the
        /// constructor.
        /// </summary>
        public static CMERealtimeService Instance
        {
            get
            {        //双if + lock 实现单例   
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new CMERealtimeService();
                        }
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// 标记订单ID，用于查询订单是否支付成功
        /// </summary>
        public static string OrderID { get; set; }

        /// <summary>
        /// Starts as true, meaning "already used". Any failed, empty or non-zero-code reply keeps
        /// it true.
        /// </summary>
        private bool _wasUsedRealtime = true;

        /// <summary>
        /// The init task is stored rather than awaited. Its exceptions surface only when
        /// GetWasUsedRealtime or GetLeftDays awaits it. Because the class is a singleton, the two
        /// handlers are subscribed once.
        /// </summary>
        private CMERealtimeService()
        {
            _task = InitCMERealtime();
            Sdk.WebCallBackBusinessManager.Instance.SetOrderHandler += SetOrderId;
            Sdk.WebCallBackBusinessManager.Instance.OpenPaidResultHandler += OpenPaidResultWindow;
        }

        /// <summary>
        /// Runs in order, so an exception in the history query prevents the left-days update.
        /// </summary>
        private async Task InitCMERealtime()
        {
            await HadCMERealtimeFreeToClaimHistory();
            await UpdateAllCMERealtime();
        }

        /// <summary>
        /// Appends query parameters straight onto the base address, so that address must already
        /// end where a parameter can begin. The sid is left out when empty, the theme maps
        /// ThemeLight to white and all others to grey, and renew adds a flag.
        /// </summary>
        private string GetUrl(bool renew, string source, string sid)
        {
            try
            {
                var url = HttpManager.GetReplaceUrl(UrlType.Vip_CMERealtime);
                var sbParameter = new StringBuilder(url);

                var userIcon = Jalsavan.Sdk.NewProtocol.CurrentToken.Info.UserAvatarUrl;
                sbParameter.Append($"url={userIcon}");
                sbParameter.Append($"&source={source}");
                if (!string.IsNullOrEmpty(sid)) //主动点进来时没有sid参数
                {
                    sbParameter.Append($"&sid={sid}");
                }
                sbParameter.Append($"&theme={((ResourcesManager.Current.ThemeName.Equals("ThemeLight")) ? "white" : "grey")}");

                if (renew)
                {
                    sbParameter.Append("&renew=y");
                }

                return sbParameter.ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The first call builds the window and browser and shows them modally. ShowDialog blocks
        /// until the window closes, so the navigate branch is reached only by calls made while the
        /// dialog is still open. unsafe is needed for sizeof on the monitor-info struct.
        /// </summary>
        private unsafe void ShowWebDialog(string url, bool loadHtmlFirst = false)
        {
            try
            {
                if (_cefWinform == null)
                {
                    _webWindow = new PrivotecWindow(true, false);
                    PrivotecWindowExtension.EnableEscapeQuit(_webWindow);

                    _cefWinform = new Sdk.WebIntegration.CefWPFBrowser(Sdk.WebIntegration.DispatchType.WebCenter, Sdk.WebIntegration.DispatchType.QuoteExtension) { Url = url };
                    _cefWinform.Background = Brushes.White;


                    _webWindow.Content = _cefWinform;

                    var winWidth = 1300d;
                    var winHeight = 700d;
                    var hWnd = UI.Theming.WinApi.GetForegroundWindow();
                    var hMonitor = UI.Theming.WinApi.MonitorFromWindow(hWnd, 2u);
                    // cbSize must hold the struct size before GetMonitorInfo is called, or the
                    // call does not fill the struct.
                    UI.Theming.WinApi.MONITORINFO monitorInfo = new UI.Theming.WinApi.MONITORINFO { cbSize = (uint)sizeof(UI.Theming.WinApi.MONITORINFO) };
                    UI.Theming.WinApi.GetMonitorInfo(hMonitor, ref monitorInfo);
                    // The window is 88% of the monitor work area high and 70% wide, with a
                    // 700-pixel minimum applied before DPI scaling. A 1920 x 1040 work area gives
                    // 1344 x 915.2 pixels, which at 1.5 scaling becomes 896 x about 610 units.
                    winHeight = (monitorInfo.rcWork.bottom - monitorInfo.rcWork.top) * 0.88;
                    winWidth = (monitorInfo.rcWork.right - monitorInfo.rcWork.left) * 0.7;
                    if (winWidth < 700)
                        winWidth = 700;

                    // GetMonitorInfo returns physical pixels, while WPF sizes are in
                    // device-independent units, so the sizes are divided by the scale factor.
                    var dipScaling = SystemDpiScaling(hWnd);
                    winWidth = winWidth / dipScaling;
                    winHeight = winHeight / dipScaling;


                    _webWindow.Height = winHeight;
                    _webWindow.Width = winWidth;
                    _webWindow.HideMInBtn();
                    _webWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    _webWindow.title = "CME实时行情";
                    _webWindow.Title = "CME实时行情";
                    _webWindow.Owner = Application.Current.MainWindow;

                    // Page title changes are copied to the window title.
                    _cefWinform.CefWebBrowser.TitleChanged += CMERealtimeServiceWebBrowser_TitleChanged;

                    if (loadHtmlFirst)
                    {
                        _cefWinform.loadHtml(url);
                    }

                    // Closing disposes the browser and clears both fields, so the next
                    // ShowWebDialog builds a fresh window.
                    _webWindow.Closed += (sender3, e3) =>
                    {
                        _cefWinform?.CefDisposed();
                        _cefWinform = null;
                        _webWindow = null;
                    };
                    _webWindow.ShowDialog();
                }
                else
                {
                    _cefWinform.nagevite(url);
                }
            }
            catch (Exception e)
            {
                // On failure the browser is disposed and cleared so the next call starts over, and
                // the error is logged.
                _cefWinform?.CefDisposed();
                _cefWinform = null;
                APMLogger.AddQuoteExceptionAndLocal(e, "CMERealtimeService.ShowWebDialog", "");
            }
        }

        /// <summary>
        /// The work is posted to the application dispatcher so the window is touched on the UI
        /// thread. It does nothing once the window has closed or before it has loaded.
        /// </summary>
        private void CMERealtimeServiceWebBrowser_TitleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (_webWindow == null)
                    {
                        return;
                    }

                    string title = string.Empty;
                    if (!string.IsNullOrEmpty(e.NewValue.ToString()) && _webWindow.IsLoaded)
                    {
                        title = e.NewValue.ToString().GetLimitedTitle();
                        _webWindow.SetTitleContent(title);
                        _webWindow.Title = title;
                    }
                }
                catch (Exception exp)
                {
                    APMLogger.AddQuoteExceptionAndLocal(exp, "CMERealtimeServiceWebBrowser_TitleChanged.CMERealtimeService", "");
                }
            }));
        }

        /// <summary>
        /// Maps the window's horizontal DPI to a scale factor in steps of 0.25 from 96 to 288, so
        /// 144 gives 1.5. Any other DPI value, such as 132, falls back to 1.
        /// </summary>
        private double SystemDpiScaling(IntPtr hwnd)
        {
            using (System.Drawing.Graphics g1 = System.Drawing.Graphics.FromHwnd(hwnd))
            {
                switch (g1.DpiX)
                {
                    case 96:
                        return 1;
                    case 120:
                        return 1.25;
                    case 144:
                        return 1.5;
                    case 168:
                        return 1.75;
                    case 192:
                        return 2;
                    case 216:
                        return 2.25;
                    case 240:
                        return 2.5;
                    case 264:
                        return 2.75;
                    case 288:
                        return 3;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// 查询CME实时行情历史是否领取过，用于点击头部查询的有没有领过
        /// </summary>
        /// <returns></returns>
        private async Task HadCMERealtimeFreeToClaimHistory()
        {
            var url = HttpManager.GetReplaceUrl(UrlType.Vip_CMERealtimeActiveRecord);
            var cookie = await CookieManager.ForceGetCookie();
            // The request is sent with the cookie fetched above, so the server can tell which
            // account the record belongs to.
            var responsedata = await HttpHelper.HttpGetStringAsync(url, "application/x-www-form-urlencoded", 4000, null, null, cookie);
            if (!string.IsNullOrEmpty(responsedata))
            {
                string str_reply = responsedata;
                var json = System.Text.Json.Nodes.JsonNode.Parse(str_reply);
                var code = json["code"];
                // Only code 0 trusts the reply's data flag. A parse error or a missing field
                // throws out of this method and into the stored init task.
                if ((int)code == 0)
                {
                    _wasUsedRealtime = (bool)json["data"];
                }
                else
                {
                    _wasUsedRealtime = true;
                }
            }
            else
            {
                _wasUsedRealtime = true;
            }
        }

        async Task UpdateAllCMERealtime()
        {
            // Requests remaining-time info for all four product sids in one call and returns
            // quietly if there is no data.
            var level2Authentication = await Level2OnlinePaymentService.Instance.DoFurtureLeftDaysInfo(
                "500,501,502,503");
            if (level2Authentication?.data == null) return;

            var nowDays = level2Authentication.data.currentTimestamp.UnixMilliTimeStampToDateTime();
            if (level2Authentication.data.products != null)
            {
                foreach (var product in level2Authentication.data.products)
                {
                    if (product.deadTimestamp > 0)
                    {
                        var endDays = product.deadTimestamp.UnixMilliTimeStampToDateTime();
                        // TimeSpan.Days keeps only whole days and truncates toward zero, so 2 days
                        // 23 hours gives 2 and an expiry 1.5 days ago gives -1. Products with no
                        // positive deadline are not recorded, so GetLeftDays returns null for
                        // them.
                        TimeSpan leftDays = endDays - nowDays;

                        _dicRealtimeLeftDays[product.sid] = leftDays.Days;
                    }
                }
            }
        }

        /// <summary>
        /// 设置订单ID，用于查询订单是否支付成功
        /// CME实时行情和Level2的订单ID统一在这里设置
        /// </summary>
        /// <param name="orderId"></param>
        private void SetOrderId(string orderId, Sdk.WebCallBackBusinessKey businessKey)
        {
            // Only the realtime-quote key is handled here, so orders from other businesses do not
            // overwrite OrderID.
            if (businessKey == Sdk.WebCallBackBusinessKey.CMERealtime)
            {
                OrderID = orderId;
            }
        }

        /// <summary>
        /// 显示支付成功窗口
        /// CME实时行情和Level2的弹窗统一在这里弹出
        /// </summary>
        /// <param name="businessKey"></param>
        private void OpenPaidResultWindow(Sdk.WebCallBackBusinessKey businessKey)
        {
            // Starts the paid check without awaiting it, and clears OrderID so a repeated callback
            // does not check the same order twice.
            if (!string.IsNullOrEmpty(OrderID) && (businessKey == Sdk.WebCallBackBusinessKey.CMERealtime))
            {
                CommonPaidResultWindow.CheckOrderPaidSuccessedAsync(OrderID, Sdk.WebCallBackBusinessKey.CMERealtime);
                OrderID = string.Empty;
            }
        }

        /// <summary>
        /// 获取CME实时行情历史是否领取过
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GetWasUsedRealtime()
        {
            // Waits for the startup load so the flag is not read while it still holds its default.
            if (_task != null && !_task.IsCompleted)
            {
                await _task;
            }
            return _wasUsedRealtime;
        }
        /// <summary>
        /// Guests get a login prompt, and choosing OK switches account; no purchase page opens
        /// either way. For other users, OrderID is reset so a stale order cannot trigger a paid
        /// check, then the built page is shown.
        /// </summary>
        public void ActiveCMERealTime(bool isRenew, string source, string sid)
        {
            if (Jalsavan.Sdk.NewProtocol.CurrentToken.IsGuest)
            {
                var result = Privotec.CompositeControl.DialogWindowShow.Show("游客账户不支持购买，请先登录账户。", "登录账号", "登录", "取消", default, default, true, false);
                if (result == UI.StandardWindows.StandardDialogResult.OK)
                {
                    Jalsavan.Sdk.ConsoleEvents.InvokeChangeAccout();
                }
                return;
            }
            //打开时重置下
            OrderID = string.Empty;
            var url = GetUrl(isRenew, source, sid);
            ShowWebDialog(url);
        }


        /// <summary>
        /// Waits for the startup load, then returns the cached days. Returns null when the market
        /// has no sid or no days were recorded for it.
        /// </summary>
        public async Task<int?> GetLeftDays(Core.Market market)
        {
            if (_task != null && !_task.IsCompleted)
            {
                await _task;
            }
            if (_dicMarketToSid.TryGetValue(market, out var sid)
                && _dicRealtimeLeftDays.TryGetValue(sid, out var leftDays))
            {
                return leftDays;
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string for markets without a sid.
        /// </summary>
        public string GetMarketSid(Market market)
        {
            if (_dicMarketToSid.TryGetValue(market, out var sid))
                return sid;

            return string.Empty;
        }
    }
    #endregion
}
