/*
 * An axis of continuous values: a value's position is its share of the range from Min to Max along
 * the axis, and a position maps back to a value the same way.
 */
using GalvoLin.Abstractions;
using System.Collections.Generic;
using System.Windows;

namespace GalvoLin
{
    public class ContinuousAxis : AxisVisual<Value<double>>
    {
        public override ContextData DefaultData => new ContinuousAxisContextData(new ValueRange(0, 1, 0), new List<Value<double>>());

        public ValueRange Range
        {
            get
            {
                return Tools.TryTransformVisualData(VisualData, out ContinuousAxisContextData data) ? data.Range : null;
            }
        }

        public override Vector GetPosition(Value<double> value)
        {
            var range = Range;
            if (value == null || value.IsBad || range == null || range.Sum == 0) return Tools.BadVector;
            return (End - Start) * ((value.Data - range.Min.Data) / range.Sum);
        }

        public override Value<double> GetValue(double offsetPosition, bool withOutOfBoundData = false)
        {
            var range = Range;
            double length = (End - Start).Length;
            if (range == null || length <= 0) return new Value<double>(double.NaN);
            double ratio = offsetPosition / length;
            if (!withOutOfBoundData && (ratio < 0 || ratio > 1)) return new Value<double>(double.NaN);
            return new Value<double>(range.Min.Data + ratio * range.Sum);
        }
    }
}
