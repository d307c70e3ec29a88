// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Util
{
    /// <summary>
    /// 服务器时间: 以本机时钟加上与服务器的时差; 收到服务器时间时通知订阅者
    /// </summary>
    public static class DateTimeService
    {
        private static TimeSpan _offset = TimeSpan.Zero;

        public static event Action<DateTime> DataTimeChange;

        public static DateTime ServerTime => DateTime.Now + _offset;

        /// <summary>收到服务器时间: 记下时差并通知</summary>
        public static void SetServerTime(DateTime serverTime)
        {
            _offset = serverTime - DateTime.Now;
            DataTimeChange?.Invoke(serverTime);
        }
    }
}
