/*
 * The share of an axis that one discrete item takes, as ratios of the axis length: the section
 * runs from Left to Right and the item itself sits at Current.
 */
namespace GalvoLin
{
    public class RatioSection
    {
        public RatioSection(double left, double current, double right)
        {
            Left = left;
            Current = current;
            Right = right;
        }

        public double Left { get; set; }
        public double Current { get; set; }
        public double Right { get; set; }
    }
}
