// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Util
{
    public static class converter
    {
        /// <summary>
        /// 时间戳 (秒, 或超过 11 位时为毫秒) 转本地时间
        /// </summary>
        public static DateTime to_datetime(long stamp)
        {
            var offset = stamp > 99999999999 ? DateTimeOffset.FromUnixTimeMilliseconds(stamp) : DateTimeOffset.FromUnixTimeSeconds(stamp);
            return offset.LocalDateTime;
        }
    }
}
