/*
 * Base of a data series: its colour, brush key, data groups and the chart coordinates (Croods) the
 * subclass draws.
 */
using GalvoLin.Abstractions;
using Privotec.UI;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace GalvoLin
{
    public abstract class SeriesVisual : VisualModule
    {
        public virtual Func<Dictionary<string, DataGroup>, Brush> Color { get; set; }

        public string BrushKey { get; set; } = BrushKeys.C1;

        /// <summary>
        /// 数据分组，一个点属于列出其X值的每个分组
        /// </summary>
        public List<DataGroup> Groups { get; } = new List<DataGroup>();

        public List<ChartCrood> Croods { get; protected set; } = new List<ChartCrood>();

        public override ContextData DefaultData =>
            new TwoDimensionalContextData(DiscreteAxisContextData.Empty, new ContinuousAxisContextData(new ValueRange(0, 1, 0), new List<Value<double>>()));

        public Dictionary<string, DataGroup> GetGroups(IVariable x, Value<double> y)
        {
            var result = new Dictionary<string, DataGroup>();
            foreach (var group in Groups)
            {
                if (x != null && group.Members.Contains(x))
                {
                    result[group.Key] = group;
                }
            }
            return result;
        }

        // Nothing plots a series here; the first commit's series classes still need the abstract Plot.
        public override void Plot()
        {
        }

        public abstract void PlotToDc(DrawingContext dc);
    }
}
