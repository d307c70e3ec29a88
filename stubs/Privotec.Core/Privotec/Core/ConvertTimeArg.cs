// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    /// <summary>
    /// 时间换算参数: 源时区(秒, 东八区为 -28800)和夏令时, 以及换算到的目标时区和夏令时
    /// </summary>
    public class ConvertTimeArg
    {
        public int TimeZone { get; set; }

        public bool IsDayLight { get; set; }

        public int TimeZoneConvert { get; set; }

        public bool IsDayLightConvert { get; set; }
    }
}
