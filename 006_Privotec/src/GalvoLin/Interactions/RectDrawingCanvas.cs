/*
 * The canvas a chart draws on: it hosts the chart's axis and series visuals and replots them.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace GalvoLin.Interactions
{
    public class RectDrawingCanvas : Canvas
    {
        private readonly VisualCollection _visuals;

        public RectDrawingCanvas()
        {
            _visuals = new VisualCollection(this);
        }

        public void AddVisual(VisualModule visual)
        {
            if (!_visuals.Contains(visual)) _visuals.Add(visual);
        }

        public void RemoveVisual(VisualModule visual)
        {
            _visuals.Remove(visual);
        }

        public void Replot()
        {
            foreach (var visual in _visuals)
            {
                (visual as VisualModule)?.Plot();
            }
        }

        protected override int VisualChildrenCount => base.VisualChildrenCount + _visuals.Count;

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            int count = base.VisualChildrenCount;
            return index < count ? base.GetVisualChild(index) : _visuals[index - count];
        }
    }
}
