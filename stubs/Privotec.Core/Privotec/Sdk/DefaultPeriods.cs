// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core;

namespace Privotec.Sdk
{
    /// <summary>
    /// 未配置时的默认周期; 每次返回新的列表, 调用方可以随意增删
    /// </summary>
    public static class DefaultPeriods
    {
        /// <summary>
        /// 默认显示的周期(不含日线)
        /// </summary>
        public static List<Period> periods => new List<Period>
        {
            Periods.one_min, Periods.five_min, Periods.fifteen_min, Periods.thirty_min, Periods.sixty_min,
        };

        /// <summary>
        /// 全部可选周期(不含日线)
        /// </summary>
        public static List<Period> all_periods => new List<Period>
        {
            Periods.tick, Periods.five_sec, Periods.ten_sec, Periods.fifteen_sec, Periods.thirty_sec,
            Periods.one_min, Periods.three_min, Periods.five_min, Periods.fifteen_min, Periods.thirty_min, Periods.sixty_min,
            Periods.week, Periods.month, Periods.season, Periods.year,
        };
    }
}
