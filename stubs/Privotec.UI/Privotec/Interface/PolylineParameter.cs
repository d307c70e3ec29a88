// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Media;
using Privotec.Interface.Axis;

namespace Privotec.Interface
{
    /// <summary>
    /// 绘制一条折线(分时线, 指标线)的参数
    /// </summary>
    public class PolylineParameter
    {
        public Rect plot_area { get; set; }
        public PolyLineDataSet series_data { get; set; } = new PolyLineDataSet();
        public DiscreteAxis<System.DateTime> axis_x { get; set; } = new DiscreteAxis<System.DateTime>();
        public ContinousAxis<double> axis_y { get; set; } = new ContinousAxis<double>();
        public Pen series_pen { get; set; }

        /// <summary>
        /// K线类图表: X坐标按序号等分
        /// </summary>
        public bool isCandle { get; set; }
        public double stickWidth { get; set; }
        public double stickInterval { get; set; }
        public double leftDefaultMargin { get; set; }

        /// <summary>
        /// 分时线: 线下填充
        /// </summary>
        public bool isTrend { get; set; }
        public bool isShowTrend { get; set; } = true;
        public bool IsTrendLinearBrush { get; set; }
        public double opacity { get; set; } = 1;
        public Color trendLinearBrushColor;
        public Brush trendFillBrush { get; set; }
    }
}
