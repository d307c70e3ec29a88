// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface.DataProvider
{
    /// <summary>
    /// 一根K线的时间和开高低收
    /// </summary>
    public class CandlePoint
    {
        public CandlePoint(DateTime date_time, double high, double low, double open, double close)
        {
            this.date_time = date_time;
            this.high = high;
            this.low = low;
            this.open = open;
            this.close = close;
        }

        public DateTime date_time { get; set; }
        public double high { get; set; }
        public double low { get; set; }
        public double open { get; set; }
        public double close { get; set; }
    }
}
