// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Util
{
    /// <summary>
    /// 服务器时间: 这里没有服务器, 用本机时钟
    /// </summary>
    public static class DateTimeService
    {
        public static event Action<DateTime> DataTimeChange;

        public static DateTime ServerTime => DateTime.Now;
    }
}
