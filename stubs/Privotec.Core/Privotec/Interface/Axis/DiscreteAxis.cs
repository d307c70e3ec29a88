// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core;

namespace Privotec.Interface.Axis
{
    /// <summary>
    /// 离散X轴: 按顺序排列的刻度值; 交易时段给分时/竞价图补齐分钟
    /// </summary>
    public class DiscreteAxis<T>
    {
        public List<T> values { get; set; } = new List<T>();

        public int count => values.Count;

        public TradeTimeSpanCollection TradeTimeline { get; set; } = new TradeTimeSpanCollection();

        /// <summary>
        /// 值在轴上的序号, 不在轴上为 -1
        /// </summary>
        public int value_to_index(T value)
        {
            return values.IndexOf(value);
        }
    }
}
