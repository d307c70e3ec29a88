/*
 * Base of a data series: pairs the X variables and Y values of its TwoDimensionalContextData into
 * chart coordinates on the axes the assembly maps it to, then lets the subclass draw them.
 */
using GalvoLin.Abstractions;
using Privotec.UI;
using System;
using System.Collections.Generic;
using System.Windows;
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

        /// <summary>
        /// 计算每个数据点的坐标
        /// </summary>
        public List<ChartCrood> CalculateCroods()
        {
            var croods = new List<ChartCrood>();
            if (!Tools.TryTransformVisualData(VisualData, out TwoDimensionalContextData data) || data.IsEmpty || Assembly == null)
            {
                return croods;
            }
            var axisX = Assembly.FindXById(Id) as AxisVisual<IVariable>;
            var axisY = Assembly.FindYById(Id) as AxisVisual<Value<double>>;
            if (axisX == null || axisY == null)
            {
                return croods;
            }
            int count = Math.Min(data.XContextData.Data.Count, data.YContextData.Data.Count);
            for (int i = 0; i < count; i++)
            {
                var x = data.XContextData.Data[i];
                var y = data.YContextData.Data[i];
                var px = axisX.GetPosition(x);
                var py = axisY.GetPosition(y);
                if (Tools.IsBad(px) || Tools.IsBad(py))
                {
                    continue;
                }
                croods.Add(new ChartCrood(x, y, new Point(axisX.Start.X + px.X, axisY.Start.Y + py.Y)));
            }
            return croods;
        }

        public override void Plot()
        {
            Croods = CalculateCroods();
            using (DrawingContext dc = RenderOpen())
            {
                PlotToDc(dc);
            }
        }

        public abstract void PlotToDc(DrawingContext dc);
    }
}
