// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 所有周期
    /// </summary>
    public static class Periods
    {
        public static readonly Period bad = new Period(0, string.Empty);
        public static readonly Period trend = new Period(1, "分时");
        public static readonly Period tick = new Period(2, "Tick");
        public static readonly Period five_sec = new Period(3, "5秒");
        public static readonly Period ten_sec = new Period(4, "10秒");
        public static readonly Period fifteen_sec = new Period(5, "15秒");
        public static readonly Period thirty_sec = new Period(6, "30秒");
        public static readonly Period one_min = new Period(7, "1分钟");
        public static readonly Period three_min = new Period(8, "3分钟");
        public static readonly Period five_min = new Period(9, "5分钟");
        public static readonly Period fifteen_min = new Period(10, "15分钟");
        public static readonly Period thirty_min = new Period(11, "30分钟");
        public static readonly Period sixty_min = new Period(12, "60分钟");
        public static readonly Period day = new Period(13, "日线");
        public static readonly Period week = new Period(14, "周线");
        public static readonly Period month = new Period(15, "月线");
        public static readonly Period season = new Period(16, "季线");
        public static readonly Period year = new Period(17, "年线");
    }
}
