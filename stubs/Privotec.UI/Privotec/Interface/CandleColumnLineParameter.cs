// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Windows;
using Privotec.Interface.Axis;

namespace Privotec.Interface
{
    /// <summary>
    /// 绘制柱状图的参数
    /// </summary>
    public class CandleColumnLineParameter
    {
        public List<ColumnDataSet> seriesDatas { get; set; } = new List<ColumnDataSet>();
        public Rect plot_area { get; set; }
        public DiscreteAxis<DateTime> axis_x { get; set; } = new DiscreteAxis<DateTime>();
        public ContinousAxis<double> axis_y { get; set; } = new ContinousAxis<double>();
        public double LineWidth { get; set; } = 1;
        public double stickWidth { get; set; }
        public double stickInterval { get; set; }
        public double leftDefaultMargin { get; set; }
    }
}
