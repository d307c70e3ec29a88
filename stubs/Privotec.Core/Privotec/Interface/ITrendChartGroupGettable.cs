// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface
{
    /// <summary>走势图表组: 时间所属的交易日</summary>
    public interface ITrendChartGroupGettable
    {
        DateTime GetTradeDayDateTime(DateTime time);
    }
}
