/*
 * The canvas over a chart that takes the pointer: it keeps the current mouse element and holds the
 * tooltip.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace GalvoLin.Interactions
{
    public class AxisInteractionCanvas : Canvas
    {
        public MouseElement Mouse { get; } = new MouseElement();

        public ToolTip ToolTip { get; set; }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Mouse.Position = e.GetPosition(this);
        }
    }
}
