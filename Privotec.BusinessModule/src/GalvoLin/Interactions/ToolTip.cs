/*
 * Base of a chart tooltip: a border around layers that hold the text rows; PushData gives it the
 * series values under the pointer.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace GalvoLin.Interactions
{
    public abstract class ToolTip : ContentControl
    {
        public abstract Border Border { get; }
        public abstract Grid Layers { get; }
        public abstract DockPanel TextContainer { get; }
        public abstract void PushData(List<SeriesData> series);
    }
}
