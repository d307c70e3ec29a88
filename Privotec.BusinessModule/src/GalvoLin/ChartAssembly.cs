/*
 * Holds a chart's axes and series; a series is drawn against the axes that share its id.
 */
using GalvoLin.Abstractions;
using System.Collections.Generic;
using System.Linq;

namespace GalvoLin
{
    public class ChartAssembly : IChartComponentizable
    {
        public List<SeriesVisual> SeriesCollection { get; } = new List<SeriesVisual>();
        public List<AxisVisual> AxisYCollection { get; } = new List<AxisVisual>();
        public List<AxisVisual> AxisXCollection { get; } = new List<AxisVisual>();

        public event VisualChangedHandler SeriesChanged;

        /// <summary>
        /// Returns the first X axis whose Id matches, or null when none does; if two axes share an
        /// id, only the earlier one is ever found.
        /// </summary>
        public AxisVisual FindXById(int id)
        {
            return AxisXCollection.FirstOrDefault(a => a.Id == id);
        }

        public AxisVisual FindYById(int id)
        {
            return AxisYCollection.FirstOrDefault(a => a.Id == id);
        }

        /// <summary>
        /// A series uses the Y axis that has the same id as the series itself, so a series without
        /// a matching axis gets null.
        /// </summary>
        public AxisVisual GetMappingAxisY(int seriesId)
        {
            return FindYById(seriesId);
        }
    }
}
