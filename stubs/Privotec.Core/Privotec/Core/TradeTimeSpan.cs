// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Core
{
    /// <summary>
    /// 一个交易时段: 开始和结束时间
    /// </summary>
    public class TradeTimeSpan
    {
        public DateTime start { get; set; }
        public DateTime stop { get; set; }
    }
}
