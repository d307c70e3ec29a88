// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Core
{
    public static class TimeStampExtension
    {
        /// <summary>
        /// 秒时间戳转本地时间
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(this long stamp) => DateTimeOffset.FromUnixTimeSeconds(stamp).LocalDateTime;

        /// <summary>
        /// 毫秒时间戳转本地时间
        /// </summary>
        public static DateTime UnixMilliTimeStampToDateTime(this long stamp) => DateTimeOffset.FromUnixTimeMilliseconds(stamp).LocalDateTime;
    }
}
