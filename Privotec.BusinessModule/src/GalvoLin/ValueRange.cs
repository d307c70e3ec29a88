/*
 * The value range of a continuous axis: its minimum, maximum and base (the value that bars grow
 * from); Sum is the span from minimum to maximum.
 */
namespace GalvoLin
{
    public class ValueRange
    {
        public ValueRange(double min, double max, double baseValue)
        {
            Min = new Value<double>(min);
            Max = new Value<double>(max);
            Base = new Value<double>(baseValue);
        }

        public Value<double> Min { get; set; }
        public Value<double> Max { get; set; }
        public Value<double> Base { get; set; }
        public double Sum => Max.Data - Min.Data;
    }
}
