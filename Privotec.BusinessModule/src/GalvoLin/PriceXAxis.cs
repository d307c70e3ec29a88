/*
 * Maps a price value, shifted by a step, to a fraction of the axis length. The axis is treated as
 * a row of price sections laid end to end, each taking a share of the length in proportion to its
 * width.
 */
using GalvoLin.Abstractions;

using System;
using System.Linq;

namespace GalvoLin
{
    public class PriceXAxis : DiscreteAxis
    {
        public PriceXAxis(AxisPosition position) : base(position)
        {
        }

        public override IFormatProvider FormatProvider {
            get {
                return null;
            }
        }

        public override double IntervalPositioning(ValueSection section, IVariable variable, int step)
        {
            var start = (section.Left as Value<double>).Data;
            variable = new Value<double>((variable as Value<double>).Data + step);
            var anchor = (variable as Value<double>).Data;
            var startSection = (section.Left as Value<double>).Data;
            var endSection = (section.Right as Value<double>).Data;
            // The shifted value must lie inside the given section, bounds included; otherwise the
            // result is NaN.
            if (anchor < startSection || anchor > endSection)
            {
                return double.NaN;
            }

            var sections = GetSectionsExcept(section);
            var allSum = 0.0;
            var index = 0;
            var foundIndex = -1;
            foreach (var it in sections)
            {
                // If several sections contain the value, the last one wins.
                if (it.Contains(variable)) foundIndex = index;
                var sectionleft = (it.Left as Value<double>).Data;
                var sectionRight = (it.Right as Value<double>).Data;
                allSum += sectionRight - sectionleft;
                index++;
            }

            if (sections.Count == 1 && sections[0].Equals(section))
            {
                return (anchor - start) / allSum;
            }
            if (sections.Count == 0 || foundIndex == -1) return double.NaN;

            // Example: with sections [0,10] and [20,30] and an anchor of 25, allSum is 20. The
            // first section adds 10/20 = 0.5 and the anchor adds (25-20)/20 = 0.25, giving 0.75.
            var oldSum = sections.Take(foundIndex).Select(it => ((it.Right as Value<double>).Data - (it.Left as Value<double>).Data) / allSum).Sum();
            var foundLeft = (sections[foundIndex].Left as Value<double>).Data;
            var foundRight = (sections[foundIndex].Right as Value<double>).Data;

            return (anchor - foundLeft) / allSum + oldSum;
        }
    }
}
