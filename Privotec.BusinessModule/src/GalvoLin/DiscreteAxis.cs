/*
 * An axis of separate values. Each item of the context data gets an equal section of the axis and
 * sits in the middle of it; values of a price-like axis are placed by IntervalPositioning over the
 * axis's value sections.
 */
using GalvoLin.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GalvoLin
{
    public abstract class DiscreteAxis : AxisVisual<IVariable>
    {
        protected DiscreteAxis(AxisPosition position)
        {
            Position = position;
        }

        public abstract IFormatProvider FormatProvider { get; }

        /// <summary>
        /// 值在区间中(平移step后)所处的比例
        /// </summary>
        public abstract double IntervalPositioning(ValueSection section, IVariable variable, int step);

        /// <summary>
        /// 坐标轴的值区间,首尾相接
        /// </summary>
        public List<ValueSection> Sections { get; set; } = new List<ValueSection>();

        /// <summary>
        /// GetValue searches ValueRatioCoordinates and GetPosition indexes ValueRatios by a value's
        /// position in the context data, so both lists have to follow the data's order and count,
        /// as CalculateDrawingParams produces them.
        /// </summary>
        public List<RatioSection> ValueRatioCoordinates { get; set; } = new List<RatioSection>();
        public List<double> ValueRatios { get; set; } = new List<double>();
        public List<double> SortedSplitRatios { get; set; } = new List<double>();
        public List<Point> SortedSplitPoints { get; set; } = new List<Point>();

        /// <summary>
        /// 值是否位于区间中间(而不是区间边界上)
        /// </summary>
        public bool IsInterregional { get; set; } = true;

        /// <summary>
        /// 刻度跟随数据
        /// </summary>
        public bool FollowData { get; set; }

        public override ContextData DefaultData => DiscreteAxisContextData.Empty;

        /// <summary>
        /// 轴的区间中落在给定区间内的部分; 轴没有区间时就是给定区间本身
        /// </summary>
        public List<ValueSection> GetSectionsExcept(ValueSection section)
        {
            // With no sections, the requested section comes back unchanged as the only item.
            if (Sections.Count == 0)
            {
                return new List<ValueSection> { section };
            }
            var result = new List<ValueSection>();
            foreach (var it in Sections)
            {
                // Axis sections wholly outside the request are skipped and the rest are clipped to
                // it, so axis sections [0,5] and [5,10] against a request of [7,20] give only
                // [7,10]. A section that only touches the request at one bound is kept with zero
                // width.
                if (it.Right.IsLessThan(section.Left) || it.Left.IsBiggerThan(section.Right)) continue;
                var left = it.Left.IsLessThan(section.Left) ? section.Left : it.Left;
                var right = it.Right.IsBiggerThan(section.Right) ? section.Right : it.Right;
                result.Add(new ValueSection(left, right));
            }
            return result;
        }

        /// <summary>
        /// 按数据个数把轴等分: 每个值一段, 值位于段中间(interregional)或段的起点
        /// </summary>
        public bool CalculateDrawingParams(Vector axis, Point start, List<double> ratio, ref bool isIn, ref List<IVariable> input,
            out List<double> sortedSplitRatios, out List<double> valueRatios, out List<RatioSection> sections, out List<Point> points)
        {
            sortedSplitRatios = new List<double>();
            valueRatios = new List<double>();
            sections = new List<RatioSection>();
            points = new List<Point>();
            // A null input is replaced by the axis's own context data and handed back through ref.
            // The method returns false when VisualData is not discrete data or holds no values,
            // and its outputs are then empty lists, not null.
            if (input == null)
            {
                if (!Tools.TryTransformVisualData(VisualData, out DiscreteAxisContextData data)) return false;
                input = data.Data;
            }
            int count = input.Count;
            if (count == 0) return false;
            // isIn splits the axis into count equal parts and puts each value at a part's centre:
            // count 4 gives step 0.25 and centres 0.125, 0.375, 0.625 and 0.875. Otherwise values
            // sit on part edges: count 5 gives 0, 0.25 … 1, and each section reaches half a step
            // to either side, so the first starts at -0.125 and the last ends at 1.125. A single
            // value sits at 0 in [-0.5, 0.5].
            double step = isIn ? 1.0 / count : (count > 1 ? 1.0 / (count - 1) : 1.0);
            for (int i = 0; i < count; i++)
            {
                double left = isIn ? i * step : (i - 0.5) * step;
                double current = isIn ? left + step / 2 : i * step;
                double right = left + step;
                sections.Add(new RatioSection(left, current, right));
                valueRatios.Add(current);
                sortedSplitRatios.Add(left);
                points.Add(start + axis * current);
            }
            // The last section's right edge closes the split list, which then holds count + 1
            // ratios; count 4 with isIn gives 0, 0.25, 0.5, 0.75 and 1.
            sortedSplitRatios.Add(sections[count - 1].Right);
            return true;
        }

        public override Vector GetPosition(IVariable value)
        {
            if (value == null || value.IsBad) return Tools.BadVector;
            // With sections set, a value is placed by IntervalPositioning over the span from the
            // first section's left to the last section's right, not by its index; a NaN ratio
            // gives the bad vector.
            if (Sections.Count > 0)
            {
                var whole = new ValueSection(Sections.First().Left, Sections.Last().Right);
                var rate = IntervalPositioning(whole, value, 0);
                return double.IsNaN(rate) ? Tools.BadVector : (End - Start) * rate;
            }
            if (!Tools.TryTransformVisualData(VisualData, out DiscreteAxisContextData data)) return Tools.BadVector;
            // IndexOf goes through Equals, so for Value<T> an equal wrapped value is found. An
            // index past ValueRatios also gives the bad vector.
            int i = data.Data.IndexOf(value);
            if (i < 0 || i >= ValueRatios.Count) return Tools.BadVector;
            return (End - Start) * ValueRatios[i];
        }

        public override IVariable GetValue(double offsetPosition, bool withOutOfBoundData = false)
        {
            if (!Tools.TryTransformVisualData(VisualData, out DiscreteAxisContextData data) || data.Data.Count == 0) return null;
            double length = (End - Start).Length;
            if (length <= 0 || ValueRatioCoordinates.Count == 0) return null;
            double ratio = offsetPosition / length;
            if (!withOutOfBoundData && (ratio < 0 || ratio > 1)) return null;
            // Sections are taken as [Left, Right): with length 200, offset 90 gives ratio 0.45,
            // which falls in the second of four isIn sections, [0.25, 0.5). A ratio that matches
            // none, such as exactly 1, goes to the first item when it is negative and to the last
            // one otherwise.
            int index = ValueRatioCoordinates.FindIndex(s => ratio >= s.Left && ratio < s.Right);
            if (index < 0) index = ratio < 0 ? 0 : ValueRatioCoordinates.Count - 1;
            return index < data.Data.Count ? data.Data[index] : null;
        }
    }
}
