/*
 * Draws open-high-low-close bars for a candle series into a WPF DrawingVisual. Each bar is a
 * vertical high-to-low stroke with an open tick on the left and a close tick on the right. DoPlot
 * walks the series. When bars are narrower than one unit, it merges the points that fall in the
 * same whole-pixel column. It passes each bar to CalculatePoint or CalculatePointToList, which
 * convert prices to plot coordinates and append segments to four shared lists, split by rise or
 * fall and by line or rectangle form. DoPlot then renders those lists, so the lists must be
 * cleared before each pass and filled before any drawing.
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
	/// Renders through its own drawing context using the settings in CandleParameter; each DoPlot
	/// call replaces the whole drawing.
	/// </summary>
	public class AmericanKLineVisual : CandleVisual
	{
		/// <summary>
		/// Segments for rising bars that are drawn as plain lines; each LinePoint is a start point
		/// and an end point.
		/// </summary>
		List<LinePoint> list_rise_line = new List<LinePoint>();
		/// <summary>
		/// Pieces of rising bars that are drawn as filled rectangles; here Start and End are
		/// opposite corners, not the ends of a line.
		/// </summary>
		List<LinePoint> list_rise_rectangle = new List<LinePoint>();
		/// <summary>
		/// These two lists hold the falling-bar versions of the two lists above.
		/// </summary>
		List<LinePoint> list_fall_line = new List<LinePoint>();
		List<LinePoint> list_fall_rectangle = new List<LinePoint>();
		/// <summary>
		/// Reused geometries that batch many segments into one DrawGeometry call per colour; the
		/// Red ones carry rise segments and the Green ones carry fall segments.
		/// </summary>
		StreamGeometry streamGeoRedLine = new StreamGeometry();
		StreamGeometry streamGeoRedRectangle = new StreamGeometry();
		StreamGeometry streamGeoGreenLine = new StreamGeometry();
		StreamGeometry streamGeoGreenRectangle = new StreamGeometry();
		public override void DoPlot()
		{
			DrawingContext dc = RenderOpen();
			// Clip so that bars past the edges of the plot area are cut off.
			dc.PushClip(new RectangleGeometry(CandleParameter.plot_area));
			// The lists still hold the previous pass's segments until they are cleared here, so
			// skipping this would draw the old bars again.
			list_rise_line.Clear();
			list_rise_rectangle.Clear();
			list_fall_line.Clear();
			list_fall_rectangle.Clear();
			// With no data the visual ends up empty, because closing the context still replaces
			// the earlier drawing.
			if (CandleParameter.series_data == null || CandleParameter.series_data.is_empty)
			{
				dc.Close();
				return;
			}
			CandleLineDataSet current_series_data = CandleParameter.series_data;
			// 截取数据
			int data_count = (int)(CandleParameter.plot_area.Width / (current_series_data.stickInterval + current_series_data.stickWidth));
			// i counts points, last_candle is the merged bar being built, and last_x is its pixel
			// column, with -1 meaning no group has started yet.
			int i = 0;
			CandlePoint last_candle = null;
			int last_x = -1;
			// 重新归集
			foreach (CandlePoint point in current_series_data.points)
			{
				// At the slot limit, any pending merged bar is flushed before the loop stops.
				if (i == data_count)
				{
					if (last_candle != null)
						CalculatePointToList(i, last_candle, current_series_data, CandleParameter.plot_area);
					break;
				}
				// Bars at least one unit wide are drawn one per point; the final point also takes
				// this path, and any pending merged bar is flushed first.
				if (current_series_data.stickWidth >= 1 || current_series_data.points.Count - 1 == i)
				{
					if (last_candle != null)
					{
						// Merged bars are passed with the current index i and always use the
						// non-overturned layout, because they skip CalculatePoint.
						CalculatePointToList(i, last_candle, current_series_data, CandleParameter.plot_area);
						last_candle = null;
					}
					CalculatePoint(i, point, current_series_data, CandleParameter.plot_area);
				}
				else
				{
					// Sub-unit width: this is the point's whole-pixel column, and it ignores
					// stickInterval; for example, stickWidth 0.25 and margin 3 put i = 0..3 in
					// column 3 and i = 4 in column 4.
					int x = (int)(i * current_series_data.stickWidth + current_series_data.leftDefaultMargin);
					// Moving to a new column closes the previous group; at i == 0 there is no
					// group yet.
					if (last_x != x && i != 0)
					{
						CalculatePointToList(i, last_candle, current_series_data, CandleParameter.plot_area);
						last_candle = null;
					}
					// A group starts as a copy, so merging into it does not change the series
					// point.
					if (last_candle == null)
						last_candle = new CandlePoint(point.date_time, point.high, point.low, point.open, point.close);
					// Merging keeps the highest high, the lowest low, and the latest close and
					// time, while open stays that of the group's first point.
					if (last_x == x)
					{
						if (point.high > last_candle.high)
							last_candle.high = point.high;
						if (point.low < last_candle.low)
							last_candle.low = point.low;
						last_candle.close = point.close;
						last_candle.date_time = point.date_time;
					}
					last_x = x;
				}
				i++;
			}
			streamGeoRedLine.Clear();
			streamGeoRedRectangle.Clear();
			streamGeoRedLine.Clear();
			streamGeoGreenRectangle.Clear();
			// Line mode applies when widths are automatic or below 6; otherwise rectangles are
			// drawn. For whole-number widths this matches the delta_x > 5 test that fills the
			// rectangle lists.
			if (CandleParameter.auto_line_width || current_series_data.stickWidth < 6)
			{
				// IsUseDrawLine draws each segment with its own call; the other branch batches the
				// segments into one geometry per colour.
				if (IsUseDrawLine)
				{
					foreach (LinePoint line in list_rise_line)
						dc.DrawLine(CandleParameter.rise_pen, line.Start, line.End);
					foreach (LinePoint line in list_fall_line)
						dc.DrawLine(CandleParameter.fall_pen, line.Start, line.End);
				}
				else
				{
					using (StreamGeometryContext sgc = streamGeoRedLine.Open())
					{
						foreach (LinePoint line in list_rise_line)
						{
							// Each segment is its own open figure, so consecutive segments are not
							// joined to one another.
							sgc.BeginFigure(line.Start, false, false);
							sgc.LineTo(line.End, true, false);
						}
						sgc.Close();
					}
					// The figures are unfilled, so the F1 brush adds nothing visible and only the
					// rise pen's stroke shows.
					dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], CandleParameter.rise_pen, streamGeoRedLine);
					using (StreamGeometryContext sgc = streamGeoGreenLine.Open())
					{
						foreach (LinePoint line in list_fall_line)
						{
							sgc.BeginFigure(line.Start, false, false);
							sgc.LineTo(line.End, true, false);
						}
						sgc.Close();
					}
					dc.DrawGeometry(Theme.Brushes[BrushKeys.F1], CandleParameter.fall_pen, streamGeoGreenLine);
				}
			}
			else
			{
				// Each rectangle entry becomes a closed, filled four-sided figure built from its
				// two corners, and it is filled and outlined in the rise pen's colour.
				using (StreamGeometryContext sgc = streamGeoRedRectangle.Open())
				{
					foreach (LinePoint rect in list_rise_rectangle)
					{
						Point start = rect.Start;
						Point end = rect.End;
						sgc.BeginFigure(new Point(start.X, start.Y), true, true);
						sgc.LineTo(new Point(end.X, start.Y), true, false);
						sgc.LineTo(new Point(end.X, end.Y), true, false);
						sgc.LineTo(new Point(start.X, end.Y), true, false);
						sgc.LineTo(new Point(start.X, start.Y), true, false);
					}
					sgc.Close();
				}
				dc.DrawGeometry(CandleParameter.rise_pen.Brush, CandleParameter.rise_pen, streamGeoRedRectangle);
				// The fall rectangles are built the same way and drawn with the fall pen.
				using (StreamGeometryContext sgc = streamGeoGreenRectangle.Open())
				{
					foreach (LinePoint rect in list_fall_rectangle)
					{
						Point start = rect.Start;
						Point end = rect.End;
						sgc.BeginFigure(new Point(start.X, start.Y), true, true);
						sgc.LineTo(new Point(end.X, start.Y), true, false);
						sgc.LineTo(new Point(end.X, end.Y), true, false);
						sgc.LineTo(new Point(start.X, end.Y), true, false);
						sgc.LineTo(new Point(start.X, start.Y), true, false);
					}
					sgc.Close();
				}
				dc.DrawGeometry(CandleParameter.fall_pen.Brush, CandleParameter.fall_pen, streamGeoGreenRectangle);
			}
			dc.Close();
		}
		/// <summary>
		/// Chooses the layout according to IsOverTurn; both variants append to the same shared
		/// lists.
		/// </summary>
		void CalculatePoint(int i, CandlePoint point_data, CandleLineDataSet current_series_data, Rect plot_area)
		{
			if (IsOverTurn)
				CalculatePointToListWhenOverTurn(i, point_data, current_series_data, plot_area);
			else
				CalculatePointToList(i, point_data, current_series_data, plot_area);
		}
		
		/// <summary>
		/// Works out whether the bar rises or falls, places it in its x slot, converts high, low,
		/// open and close to y values, and appends the stroke and the two ticks. In rectangle mode
		/// these are thin filled rectangles; otherwise they are lines.
		/// </summary>
		private void CalculatePointToList(int i, CandlePoint point_data, CandleLineDataSet current_series_data, Rect plot_area)
		{
			var origin = plot_area.TopLeft;
			var plot_width = plot_area.Width;
			var plot_height = plot_area.Height;
			double point_x, point_y_low, point_y_high;
			double delta_x;
			// A flat bar (close == open) counts as rising when it opened above the previous
			// point's close, or, for the first point, when its close is above pre_close; for
			// example, a previous close of 10.0 and open = close = 10.2 counts as a rise.
			var is_high = point_data.close > point_data.open;
			if ( point_data.close == point_data.open )
			{
				if ( i > 0 )
					is_high = current_series_data.points[i - 1].close < point_data.open;
				else if( i == 0 )
					is_high = point_data.close > current_series_data.pre_close;
			}
			// Main series use the loop index, while other series map their time onto the x axis; a
			// negative index means there is no slot, so nothing is added.
			int x_index = CandleParameter.isMainCandle ? i : CandleParameter.axis_x.value_to_index(point_data.date_time);
			if (x_index < 0)
				return;
			delta_x = current_series_data.stickWidth;
			// Left edge of the slot; for example, index 4, stickWidth 7, stickInterval 2 and
			// leftDefaultMargin 3 give 39, and the stroke center computed next is 39 + 3 = 42.
			point_x = x_index * (delta_x + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
			double point_x_offset_min = point_x + (delta_x - 1) / 2;
			// Price becomes y as plot_height * (1 - ratio), with the first point's open passed as
			// the base; for example, a ratio of 0.75 on a 200-high area gives y 50 before the
			// origin is added.
			point_y_low = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.high, current_series_data.points[0].open,IsUsePercentage));
			// point_y_high holds the center x, so pt_start and pt_end form a vertical stroke from
			// the high down to the low.
			point_y_high = point_x_offset_min;
			double point_y_low_temp = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.low, current_series_data.points[0].open, IsUsePercentage));
			Point pt_start = new Point(point_x_offset_min + origin.X, point_y_low + origin.Y);
			Point pt_end = new Point(point_y_high + origin.X, point_y_low_temp + origin.Y);
			// The edge checks below compare against these adjusted stroke ends, not the raw ones.
			Point[] _fixed_points = ChartHelpers.FixStraightLinePoints(pt_start, pt_end);
			pt_start = _fixed_points[0];
			pt_end = _fixed_points[1];

			// At one unit wide or less, only the high-low stroke is drawn, with no ticks.
			if (delta_x <= 1)
			{
				if (is_high)
					list_rise_line.Add(new LinePoint { Start = pt_start, End = pt_end });
				else
					list_fall_line.Add(new LinePoint { Start = pt_start, End = pt_end });
			}
			else
			{
				if (is_high)
				{
					// In rectangle mode, t = (delta_x - 1) / 6 is the half thickness; width 7
					// gives t = 1, so in the example the stroke becomes a filled bar from x 41 to
					// 43.
					if(!CandleParameter.auto_line_width && delta_x > 5)
						list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X - (delta_x - 1) / 6, pt_start.Y), End = new Point(pt_end.X + (delta_x - 1) / 6, pt_end.Y) });						
					else
						list_rise_line.Add(new LinePoint { Start = pt_start, End = pt_end });
				}
				else 
				{
					if (!CandleParameter.auto_line_width && delta_x > 5)
						list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X - (delta_x - 1) / 6, pt_start.Y), End = new Point(pt_end.X + (delta_x - 1) / 6, pt_end.Y) });
					else
						list_fall_line.Add(new LinePoint { Start = pt_start, End = pt_end });
				}
					
				double temp_y_low = double.NaN;
				double temp_y_high = double.NaN;
				double temp_y = double.NaN;
				// The body top is the close for a rise and the open for a fall, and temp_y is the
				// body's height in plot units.
				if (is_high)
				{
					temp_y_low = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open,IsUsePercentage));
					temp_y_high = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.open, current_series_data.points[0].open, IsUsePercentage));
					temp_y = temp_y_high - temp_y_low;
				}
				else
				{
					temp_y_low = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.open,current_series_data.points[0].open,IsUsePercentage));
					temp_y_high = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, IsUsePercentage));
					temp_y = temp_y_high - temp_y_low;
				}
					
				// top_left and bottom_right span the slot's full width across the body, and they
				// are snapped with ChartHelpers before the ticks are built from them.
				Point top_left = new Point(point_x + origin.X, temp_y_low + origin.Y);
				Point bottom_right = new Point(point_x + origin.X + delta_x, temp_y_low + temp_y + origin.Y);
				top_left.X = ChartHelpers.fix_delta_value(top_left.X);
				top_left.Y = ChartHelpers.fix_delta_value(top_left.Y);
				bottom_right.X = ChartHelpers.fix_delta_x_value(bottom_right.X);
				bottom_right.Y = ChartHelpers.fix_delta_value(bottom_right.Y);
				// Rising bar: the close tick at the top runs right from the stroke to the slot's
				// right edge, and the open tick at the bottom runs left from the slot's left edge
				// to the stroke.
				if (is_high)
				{
					if (!CandleParameter.auto_line_width && delta_x > 5)
					{
						// If the tick's upper edge would reach past the stroke's top, the tick is
						// split into two rectangles: one covers the overhang across the stroke's
						// width, and one covers the rest of the tick.
						if (top_left.Y - (delta_x - 1) / 6 < pt_start.Y)
						{
							list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X-(delta_x-1)/6,top_left.Y-(delta_x-1)/6), End = new Point(bottom_right.X, pt_start.Y) });
							list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, pt_start.Y), End = new Point(bottom_right.X, top_left.Y + (delta_x - 1) / 6) });
						}
						else
						{
							list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, top_left.Y - (delta_x - 1) / 6), End = new Point(bottom_right.X, top_left.Y + (delta_x - 1) / 6) });
						}
						// The bottom tick is split in the same way when its lower edge would pass
						// the stroke's low end.
						if (bottom_right.Y + (delta_x - 1) / 6 > pt_end.Y )//下影线长度小于宽度
						{				
							list_rise_rectangle.Add(new LinePoint { Start = new Point(top_left.X, pt_end.Y), End = new Point(pt_end.X + (delta_x - 1) / 6, bottom_right.Y + (delta_x - 1) / 6) });
							list_rise_rectangle.Add(new LinePoint { Start = new Point(top_left.X, bottom_right.Y - (delta_x - 1) / 6), End = new Point(pt_end.X - (delta_x - 1) / 6, pt_end.Y) });
						}
						else																		//下影线长度大于宽度
						{
							list_rise_rectangle.Add(new LinePoint { Start = new Point(top_left.X, bottom_right.Y - (delta_x - 1) / 6), End = new Point(pt_end.X - (delta_x - 1) / 6, bottom_right.Y + (delta_x - 1) / 6) });
						}
					}
					else	
					{
						//上下实体横线
						list_rise_line.Add(new LinePoint { Start = new Point(bottom_right.X, top_left.Y), End = new Point(pt_start.X, top_left.Y) });
						list_rise_line.Add(new LinePoint { Start = new Point(top_left.X, bottom_right.Y), End = new Point(pt_start.X, bottom_right.Y) });
					}
				}
				else
				{
					// Falling bar: the open tick sits at the top and runs left, and the close tick
					// sits at the bottom and runs right.
					if (!CandleParameter.auto_line_width && delta_x > 5)
					{
						if (top_left.Y - (delta_x - 1) / 6 < pt_start.Y)//上下影线长度小于宽度
						{
							list_fall_rectangle.Add(new LinePoint { Start = new Point(top_left.X, top_left.Y - (delta_x - 1) / 6), End = new Point(pt_end.X + (delta_x - 1) / 6, pt_start.Y) });
							list_fall_rectangle.Add(new LinePoint { Start = new Point(top_left.X, pt_start.Y), End = new Point(pt_end.X - (delta_x - 1) / 6, top_left.Y + (delta_x - 1) / 6) });
						}
						else//上下影线长度大于宽度
						{
							list_fall_rectangle.Add(new LinePoint { Start = new Point(top_left.X, top_left.Y - (delta_x - 1) / 6), End = new Point(pt_end.X - (delta_x - 1) / 6, top_left.Y + (delta_x - 1) / 6) });
						}
						if (bottom_right.Y + (delta_x - 1) / 6 > pt_end.Y )//下影线长度小于宽度
						{				
							// The close tick overhangs the low end, so it is drawn as a cap across
							// the stroke plus the remaining tick.
							list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X - (delta_x - 1) / 6, pt_end.Y), End = new Point(bottom_right.X, bottom_right.Y + (delta_x - 1) / 6) });
							list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, bottom_right.Y - (delta_x - 1) / 6), End = new Point(bottom_right.X, pt_end.Y) });
						}
						else																		//下影线长度大于宽度
						{
							list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, bottom_right.Y - (delta_x - 1) / 6), End = new Point(bottom_right.X, bottom_right.Y + (delta_x - 1) / 6) });
						}
					}
					else	
					{
						//上下实体横线
						list_fall_line.Add(new LinePoint { Start = top_left, End = new Point(pt_start.X, top_left.Y) });
						list_fall_line.Add(new LinePoint { Start = bottom_right, End = new Point(pt_start.X, bottom_right.Y) });
					}
				}
			}
		}
		/// <summary>
		/// Same rise/fall rule, slotting and tick layout as CalculatePointToList, but it always
		/// passes false as the percentage flag. Its overhang tests and split rectangles use
		/// mirrored signs, checking top_left.Y + t &gt; pt_start.Y and bottom_right.Y - t &lt;
		/// pt_end.Y.
		/// </summary>
		private void CalculatePointToListWhenOverTurn(int i, CandlePoint point_data, CandleLineDataSet current_series_data, Rect plot_area)
		{
			var origin = plot_area.TopLeft;
			var plot_width = plot_area.Width;
			var plot_height = plot_area.Height;
			double point_x, point_y_low, point_y_high;
			double delta_x;
			var is_rise = point_data.close > point_data.open;
			if (point_data.close == point_data.open)
			{
				if (i > 0)
					is_rise = current_series_data.points[i - 1].close < point_data.open;
				else if (i == 0)
					is_rise = point_data.close > current_series_data.pre_close;
			}
			int x_index = CandleParameter.isMainCandle ? i : CandleParameter.axis_x.value_to_index(point_data.date_time);
			if (x_index < 0)
				return;
			delta_x = current_series_data.stickWidth;
			point_x = x_index * (delta_x + current_series_data.stickInterval) + current_series_data.leftDefaultMargin;
			double point_x_offset_min = point_x + (delta_x - 1) / 2;
			point_y_low = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.high, current_series_data.points[0].open, false));
			point_y_high = point_x_offset_min;
			double point_y_low_temp = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.low, current_series_data.points[0].open, false));
			Point pt_start = new Point(point_x_offset_min + origin.X, point_y_low + origin.Y);
			Point pt_end = new Point(point_y_high + origin.X, point_y_low_temp + origin.Y);
			Point[] _fixed_points = ChartHelpers.FixStraightLinePoints(pt_start, pt_end);
			pt_start = _fixed_points[0];
			pt_end = _fixed_points[1];

			if (delta_x <= 1)
			{
				if (is_rise)
					list_rise_line.Add(new LinePoint { Start = pt_start, End = pt_end });
				else
					list_fall_line.Add(new LinePoint { Start = pt_start, End = pt_end });
			}
			else
			{
				if (is_rise)
				{
					if (!CandleParameter.auto_line_width && delta_x > 5)
						list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X - (delta_x - 1) / 6, pt_start.Y), End = new Point(pt_end.X + (delta_x - 1) / 6, pt_end.Y) });
					else
						list_rise_line.Add(new LinePoint { Start = pt_start, End = pt_end });
				}
				else
				{
					if (!CandleParameter.auto_line_width && delta_x > 5)
						list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X - (delta_x - 1) / 6, pt_start.Y), End = new Point(pt_end.X + (delta_x - 1) / 6, pt_end.Y) });
					else
						list_fall_line.Add(new LinePoint { Start = pt_start, End = pt_end });
				}

				double temp_y_low = double.NaN;
				double temp_y_high = double.NaN;
				double temp_y = double.NaN;
				if (is_rise)
				{
					temp_y_low = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, false));
					temp_y_high = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.open, current_series_data.points[0].open, false));
					temp_y = temp_y_high - temp_y_low;
				}
				else
				{
					temp_y_low = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.open, current_series_data.points[0].open, false));
					temp_y_high = plot_height * (1 - CandleParameter.axis_y.ConvertValueToRatio(point_data.close, current_series_data.points[0].open, false));
					temp_y = temp_y_high - temp_y_low;
				}

				Point top_left = new Point(point_x + origin.X, temp_y_low + origin.Y);
				Point bottom_right = new Point(point_x + origin.X + delta_x, temp_y_low + temp_y + origin.Y);
				top_left.X = ChartHelpers.fix_delta_value(top_left.X);
				top_left.Y = ChartHelpers.fix_delta_value(top_left.Y);
				bottom_right.X = ChartHelpers.fix_delta_x_value(bottom_right.X);
				bottom_right.Y = ChartHelpers.fix_delta_value(bottom_right.Y);
				if (is_rise)
				{
					if (!CandleParameter.auto_line_width && delta_x > 5)
					{
						// Mirrored test: the top tick is split when its lower edge passes the
						// stroke's high end.
						if (top_left.Y + (delta_x - 1) / 6 > pt_start.Y)
						{
							list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X - (delta_x - 1) / 6, top_left.Y + (delta_x - 1) / 6), End = new Point(bottom_right.X, pt_start.Y) });
							list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, pt_start.Y), End = new Point(bottom_right.X, top_left.Y - (delta_x - 1) / 6) });
						}
						else
						{
							list_rise_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, top_left.Y - (delta_x - 1) / 6), End = new Point(bottom_right.X, top_left.Y + (delta_x - 1) / 6) });
						}
						// Mirrored test: the bottom tick is split when its upper edge passes the
						// stroke's low end.
						if (bottom_right.Y - (delta_x - 1) / 6 < pt_end.Y)//下影线长度小于宽度
						{
							list_rise_rectangle.Add(new LinePoint { Start = new Point(top_left.X, pt_end.Y), End = new Point(pt_end.X + (delta_x - 1) / 6, bottom_right.Y - (delta_x - 1) / 6) });
							list_rise_rectangle.Add(new LinePoint { Start = new Point(top_left.X, bottom_right.Y + (delta_x - 1) / 6), End = new Point(pt_end.X - (delta_x - 1) / 6, pt_end.Y) });
						}
						else//下影线长度大于宽度
						{
							list_rise_rectangle.Add(new LinePoint { Start = new Point(top_left.X, bottom_right.Y - (delta_x - 1) / 6), End = new Point(pt_end.X - (delta_x - 1) / 6, bottom_right.Y + (delta_x - 1) / 6) });
						}
					}
					else
					{
						//上下实体横线
						list_rise_line.Add(new LinePoint { Start = new Point(bottom_right.X, top_left.Y), End = new Point(pt_start.X, top_left.Y) });
						list_rise_line.Add(new LinePoint { Start = new Point(top_left.X, bottom_right.Y), End = new Point(pt_start.X, bottom_right.Y) });
					}
				}
				else
				{
					if (!CandleParameter.auto_line_width && delta_x > 5)
					{
						// Falling bar with the same mirrored checks: the open tick is at
						// top_left.Y and the close tick is at bottom_right.Y.
						if (top_left.Y + (delta_x - 1) / 6 > pt_start.Y)//上下影线长度小于宽度
						{
							list_fall_rectangle.Add(new LinePoint { Start = new Point(top_left.X, top_left.Y + (delta_x - 1) / 6), End = new Point(pt_end.X + (delta_x - 1) / 6, pt_start.Y) });
							list_fall_rectangle.Add(new LinePoint { Start = new Point(top_left.X, pt_start.Y), End = new Point(pt_end.X - (delta_x - 1) / 6, top_left.Y - (delta_x - 1) / 6) });
						}
						else//上下影线长度大于宽度
						{
							list_fall_rectangle.Add(new LinePoint { Start = new Point(top_left.X, top_left.Y - (delta_x - 1) / 6), End = new Point(pt_end.X - (delta_x - 1) / 6, top_left.Y + (delta_x - 1) / 6) });
						}
						if (bottom_right.Y - (delta_x - 1) / 6 < pt_end.Y)//下影线长度小于宽度
						{
							list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X - (delta_x - 1) / 6, pt_end.Y), End = new Point(bottom_right.X, bottom_right.Y - (delta_x - 1) / 6) });
							list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, bottom_right.Y + (delta_x - 1) / 6), End = new Point(bottom_right.X, pt_end.Y) });
						}
						else//下影线长度大于宽度
						{
							list_fall_rectangle.Add(new LinePoint { Start = new Point(pt_start.X + (delta_x - 1) / 6, bottom_right.Y - (delta_x - 1) / 6), End = new Point(bottom_right.X, bottom_right.Y + (delta_x - 1) / 6) });
						}
					}
					else
					{
						//上下实体横线
						list_fall_line.Add(new LinePoint { Start = top_left, End = new Point(pt_start.X, top_left.Y) });
						list_fall_line.Add(new LinePoint { Start = bottom_right, End = new Point(pt_start.X, bottom_right.Y) });
					}
				}
			}
		}
		/// <summary>
		/// The class draws into itself through RenderOpen, so the instance is itself the
		/// DrawingVisual it returns.
		/// </summary>
		public override DrawingVisual AsDrawingVisual()
		{
			return this;
		}
	}
}
