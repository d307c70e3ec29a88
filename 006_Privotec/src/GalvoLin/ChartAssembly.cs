/*
 * Holds a chart's axes and series and which axes each series is drawn against.
 */
using GalvoLin.Abstractions;
using System.Collections.Generic;
using System.Linq;

namespace GalvoLin
{
    public class ChartAssembly : IChartComponentizable
    {
        private readonly Dictionary<int, AxisVisual> _xMappings = new Dictionary<int, AxisVisual>();
        private readonly Dictionary<int, AxisVisual> _yMappings = new Dictionary<int, AxisVisual>();

        public List<SeriesVisual> SeriesCollection { get; } = new List<SeriesVisual>();
        public List<AxisVisual> AxisYCollection { get; } = new List<AxisVisual>();
        public List<AxisVisual> AxisXCollection { get; } = new List<AxisVisual>();

        public event VisualChangedHandler SeriesChanged;

        public void AddAxisX(AxisVisual axis)
        {
            axis.Assembly = this;
            AxisXCollection.Add(axis);
        }

        public void AddAxisY(AxisVisual axis)
        {
            axis.Assembly = this;
            AxisYCollection.Add(axis);
        }

        /// <summary>
        /// 添加系列并指定其X轴和Y轴
        /// </summary>
        public void AddSeries(SeriesVisual series, AxisVisual axisX, AxisVisual axisY)
        {
            series.Assembly = this;
            SeriesCollection.Add(series);
            _xMappings[series.Id] = axisX;
            _yMappings[series.Id] = axisY;
            SeriesChanged?.Invoke(this, series);
        }

        public AxisVisual FindXById(int id)
        {
            return _xMappings.TryGetValue(id, out var axis) ? axis : AxisXCollection.FirstOrDefault(a => a.Id == id);
        }

        public AxisVisual FindYById(int id)
        {
            return _yMappings.TryGetValue(id, out var axis) ? axis : AxisYCollection.FirstOrDefault(a => a.Id == id);
        }

        public AxisVisual GetMappingAxisY(int seriesId)
        {
            return _yMappings.TryGetValue(seriesId, out var axis) ? axis : null;
        }
    }
}
