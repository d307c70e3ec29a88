// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Privotec.Core;
using Privotec.Interface.Axis;
using Privotec.Interface.DataProvider;

namespace Privotec.Interface
{
    /// <summary>
    /// 绘制K线所需的全部参数: 区域, 数据, 坐标轴, 各种画笔画刷
    /// </summary>
    public class CandleParameter
    {
        public Rect plot_area { get; set; }
        public CandleLineDataSet series_data { get; set; }
        /// <summary>
        /// 主图K线按序号排列, 叠加K线按时间在X轴上找位置
        /// </summary>
        public bool isMainCandle { get; set; } = true;
        public DiscreteAxis<DateTime> axis_x { get; set; } = new DiscreteAxis<DateTime>();
        public ContinousAxis<double> axis_y { get; set; } = new ContinousAxis<double>();

        public Pen rise_pen { get; set; }
        public Pen fall_pen { get; set; }
        public Pen line_rise_pen { get; set; }
        public Pen line_fall_pen { get; set; }
        public Pen border_rise_pen { get; set; }
        public Pen border_fall_pen { get; set; }
        public Brush body_rise_brush { get; set; }
        public Brush body_fall_brush { get; set; }
        public bool auto_line_width { get; set; }

        public Pen line_pen { get; set; }
        public Color area_fill_color { get; set; }
        public LinearType linear_type { get; set; } = LinearType.native;
        /// <summary>
        /// 价格小数位数
        /// </summary>
        public int MinMaxDecimal { get; set; } = 2;

        public Pen baseline_pen { get; set; }
        public Pen baseline_topline_pen { get; set; }
        public Pen baseline_bottomline_pen { get; set; }
        public Color baseline_topfill_color { get; set; }
        public Color baseline_bottomfill_color { get; set; }
        /// <summary>
        /// 基线在最低到最高价之间的位置(0..1)
        /// </summary>
        public double baseline_position { get; set; } = 0.5;

        /// <summary>
        /// 每根K线的行情字段(宝塔线用)
        /// </summary>
        public Dictionary<DateTime, Dictionary<Field, FieldValue>> CurrentFieldValueCacheDic { get; set; } = new Dictionary<DateTime, Dictionary<Field, FieldValue>>();
    }
}
