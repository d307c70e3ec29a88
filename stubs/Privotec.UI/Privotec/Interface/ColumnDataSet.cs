// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 一组柱子(成交量, MACD柱等)
    /// </summary>
    public class ColumnDataSet
    {
        public List<ColumnPonit> points { get; set; } = new List<ColumnPonit>();
        /// <summary>
        /// 小于0时使用参数的线宽
        /// </summary>
        public double LineWidth { get; set; } = -1;
        public bool IsCandle { get; set; }
        public bool isFill { get; set; } = true;
        public Pen pen { get; set; }
    }
}
