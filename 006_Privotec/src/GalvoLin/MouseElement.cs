/*
 * The pointer state the chart's interaction layer works with: where the mouse is over the plot
 * and whether it is inside the plot area.
 */
using System.Windows;

namespace GalvoLin
{
    public class MouseElement
    {
        public Point Position { get; set; }
        public bool IsInPlotArea { get; set; }
    }
}
