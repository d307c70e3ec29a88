/*
 * Declares chart component contracts: axis positions, the cross-line pen and visibility settings,
 * access to series and axis visual collections with a change event, and an intersection-change
 * event.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GalvoLin.Abstractions
{
    /// <summary>
    /// Each value is a distinct bit, so positions can be combined with bitwise OR without overlap;
    /// for example, Left | Right gives 5.
    /// </summary>
    public enum AxisPosition
    {
        Left = 1,
        Buttom = 2,
        Right = 4,
        Top = 8
    }

    public interface IAxisVisualConfiguare
    {
        Pen CrossPen { get; set; }
    }

    public interface IChartComponentizable
    {
        List<SeriesVisual> SeriesCollection { get; }
        List<AxisVisual> AxisYCollection { get; }
        List<AxisVisual> AxisXCollection { get; }
        event VisualChangedHandler SeriesChanged;
    }

    public interface ICrossConfiguaration
    {
        bool IsYShow { get; set; }
        bool IsXShow { get; set; }
        bool IsCrossShow { get; set; }
        bool IsLabelShow { get; set; }
        Line X { get; }
        Line Y { get; }
    }

    public interface IIntersectable
    {
        event IntersectChangedHandler IntersectChanged;
    }
}
