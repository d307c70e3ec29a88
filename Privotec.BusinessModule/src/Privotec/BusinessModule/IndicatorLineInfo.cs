/*
 * Describes one indicator line's name, color key, width and visibility; LinePen builds a new pen
 * from the color key and width on every read.
 */
using System.Windows.Media;

namespace Privotec.BusinessModule
{
    using Privotec.Sdk;

    public class IndicatorLineInfo
    {
        public string Name { get; set; }

        public Pen LinePen
        {
            get { return IndicatorBrushConverter.GetPenFromBrushKey(ColorIndex, LineWidth); }
        }

        public double LineWidth { get; set; } = 1;

        public string ColorIndex { get; set; } = "0";

        public bool IsShow { get; set; } = true;
    }
}
