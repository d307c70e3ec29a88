/*
 * Plain holder with an id, a name and a brush, plus X and Y values, each paired with the axis
 * visual it belongs to.
 */
using GalvoLin.Abstractions;

using System.Windows.Media;

namespace GalvoLin
{
    public class SeriesData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Brush Color { get; set; }
        public IVariable XValue { get; set; }
        public AxisVisual<IVariable> AxisX { get; set; }
        public IVariable YValue { get; set; }
        public AxisVisual<IVariable> AxisY { get; set; }
    }
}
