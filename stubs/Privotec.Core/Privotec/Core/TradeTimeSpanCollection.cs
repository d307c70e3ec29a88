// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core
{
    /// <summary>
    /// 一个交易日的交易时段, 按时间顺序
    /// </summary>
    public class TradeTimeSpanCollection : List<TradeTimeSpan>
    {
    }
}
