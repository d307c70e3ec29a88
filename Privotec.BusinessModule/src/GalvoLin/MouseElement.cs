/*
 * The pointer state the chart's interaction layer works with: where the mouse is over the plot.
 */
using System.Windows;

namespace GalvoLin
{
    public class MouseElement
    {
        public Point Position { get; set; }
    }
}
