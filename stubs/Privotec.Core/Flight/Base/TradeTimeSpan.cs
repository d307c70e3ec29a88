// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Flight.Base
{
    /// <summary>
    /// 品种的一个交易时段(一天内的时刻)
    /// </summary>
    public class TradeTimeSpan
    {
        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }

        public bool IsNight { get; set; }
    }
}
