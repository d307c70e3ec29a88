/*
 * Adds value-typed mapping to the base axis: subclasses turn a value into a plot-relative position
 * and a position back into a value. GetAxisLabelData uses that position to place AxisLabel beside
 * the axis, on the side given by Position. A rejected position returns the Bad marker instead of
 * coordinates.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalvoLin.Abstractions
{
    public abstract class AxisVisual<T> : AxisVisual
    {
        /// <summary>
        /// 根据给定的值获取在图形中的的相对坐标
        /// </summary>
        public abstract Vector GetPosition(T value);

        /// <summary>
        /// 根据坐标位置获取对应的值,若设计该值不存在数据中，则插值获得
        /// </summary>
        /// <param name="offsetPosition">偏移位置</param>
        /// <param name="withOutOfBoundData">是否包含越界数据</param>
        public abstract T GetValue(double offsetPosition, bool withOutOfBoundData = false);
        /// <summary>
        /// 获取坐标轴标签相对于参考容器的坐标
        /// </summary>
        public AxisLabelData GetAxisLabelData(T value)
        {
            var current = GetPosition(value);
            // When Tools.IsBad rejects the position, no measuring is done.
            if (Tools.IsBad(current)) return AxisLabelData.Bad;
            var data = new AxisLabelData();

            var rect = PlotArea;
            // The label offset is resolved against the plot height on every side, including top
            // and bottom.
            double actualOffset = Tools.GetActualLength(AxisLabelOffset, rect.Height);
            // Measuring with unlimited space gives the label's natural DesiredSize, which is
            // needed to centre it or line it up against the axis.
            AxisLabel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            switch (Position)
            {
                case AxisPosition.Left:
                    // Centres the label vertically on the tick: with Start.Y 300, current.Y 100
                    // and label height 14, Top is 300 - 100 - 7 = 193; Left puts the label's right
                    // edge the offset before the axis.
                    data.Top = Start.Y - Math.Abs(current.Y) - AxisLabel.DesiredSize.Height / 2;
                    data.Left = Start.X - AxisLabel.DesiredSize.Width - actualOffset;
                    break;

                case AxisPosition.Buttom:
                    data.Top = Start.Y + actualOffset;
                    // Centres the label horizontally on the tick, with current.X shifted by the
                    // axis start.
                    data.Left = current.X - AxisLabel.DesiredSize.Width / 2 + Start.X;
                    break;

                case AxisPosition.Right:
                    data.Top = Start.Y - Math.Abs(current.Y) - AxisLabel.DesiredSize.Height / 2;
                    data.Left = Start.X + actualOffset;
                    break;

                case AxisPosition.Top:
                    data.Top = Start.Y - AxisLabel.DesiredSize.Height - actualOffset;
                    data.Left = Start.X - AxisLabel.DesiredSize.Width / 2 + current.X;
                    break;

                // Any other position leaves Top and Left at 0, with IsBad still false.
                default:
                    break;

            }
            return data;

        }
    }

    /// <summary>
    /// 坐标轴标签坐标数据
    /// </summary>
    public class AxisLabelData
    {
        /// <summary>
        /// Builds a new instance on each access.
        /// </summary>
        public static AxisLabelData Bad => new AxisLabelData() { IsBad = true };
        /// <summary>
        /// 坐标轴标签上边距
        /// </summary>
        public double Top { get; set; }

        /// <summary>
        /// 坐标轴标签左边距
        /// </summary>
        public double Left { get; set; }
        public bool IsBad { get; private set; } = false;
    }

    public class AxisLabel :TextBlock
    {
        /// <summary>
        /// Z轴层级
        /// 轴线：1
        /// 轴标签：1
        /// 系列：2
        /// 十字准线：3
        /// </summary>
        public int ZIndex { get; set; } = 1;
    }
}
