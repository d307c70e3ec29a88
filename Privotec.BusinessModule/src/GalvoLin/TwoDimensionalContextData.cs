/*
 * Drawing data of a series: the X variables on a discrete axis paired by index with the Y values
 * on a continuous axis.
 */
using GalvoLin.Abstractions;

namespace GalvoLin
{
    public class TwoDimensionalContextData : ContextData
    {
        public TwoDimensionalContextData(DiscreteAxisContextData x, ContinuousAxisContextData y)
        {
            XContextData = x;
            YContextData = y;
        }

        public DiscreteAxisContextData XContextData { get; set; }
        public ContinuousAxisContextData YContextData { get; set; }
        public override bool IsEmpty => XContextData == null || YContextData == null || XContextData.IsEmpty || YContextData.IsEmpty;

        public override ContextData Copy()
        {
            return new TwoDimensionalContextData(XContextData?.Copy() as DiscreteAxisContextData, YContextData?.Copy() as ContinuousAxisContextData);
        }
    }
}
