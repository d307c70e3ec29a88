/*
 * Drawing data of a continuous axis: its range and the values plotted against it.
 */
using System.Collections.Generic;
using System.Linq;

namespace GalvoLin
{
    public class ContinuousAxisContextData : ContextData
    {
        public ContinuousAxisContextData(ValueRange range, List<Value<double>> data)
        {
            Range = range;
            Data = data ?? new List<Value<double>>();
        }

        public ValueRange Range { get; set; }
        public List<Value<double>> Data { get; set; }
        public override bool IsEmpty => Data.Count == 0;

        public override ContextData Copy()
        {
            return new ContinuousAxisContextData(new ValueRange(Range.Min.Data, Range.Max.Data, Range.Base.Data), Data.ToList());
        }
    }
}
