// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Linq;

namespace Privotec.Interface.DataProvider
{
    /// <summary>
    /// K线序列: 点集, 柱宽/柱间距/左边距(像素), 昨收
    /// </summary>
    public class CandleLineDataSet
    {
        public List<CandlePoint> points { get; set; } = new List<CandlePoint>();
        public bool is_empty => points == null || points.Count == 0;
        public double stickWidth { get; set; } = 1;
        public double stickInterval { get; set; }
        public double leftDefaultMargin { get; set; }
        public double pre_close { get; set; } = double.NaN;

        /// <summary>
        /// 序列最高价
        /// </summary>
        public double highest => is_empty ? double.NaN : points.Max(p => p.high);

        /// <summary>
        /// 序列最低价
        /// </summary>
        public double lowest => is_empty ? double.NaN : points.Min(p => p.low);
    }
}
