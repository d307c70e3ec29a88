/*
 * Pairs an X variable with a Y value and its plotted screen point. The two-argument constructor
 * leaves Point at (0,0), and a coordinate is bad when X is null or Y is bad.
 */
using Privotec.UI;
using System.Windows;

namespace GalvoLin
{
    public struct ChartCrood
    {
        public ChartCrood(IVariable x, Value<double> y) { X = x; Y = y; Point = new Point(); }
        public ChartCrood(IVariable x, Value<double> y, Point point) { X = x; Y = y; Point = point; }

        public IVariable? X { get; set; }
        public Value<double> Y { get; set; }
        public Point Point { get; set; }
        public bool IsBad => X is null || Y.IsBad;
       
       
    }
}
