// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Globalization;

namespace Privotec.Core
{
    public static class TradeTimeSpanCollectionHelper
    {
        /// <summary>
        /// 由交易时段文本得到交易时段: 文本是逗号分隔的 yyyyMMddHHmm 时刻, 两两为一段的开始和结束.
        /// 时刻按 arg 从源时区换算到目标时区. 文本不成对或有不是时刻的项时返回 null.
        /// </summary>
        public static TradeTimeSpanCollection GetTradeTime(Market market, string sessions, ConvertTimeArg arg)
        {
            if (string.IsNullOrEmpty(sessions))
            {
                return null;
            }
            var items = sessions.Split(',', StringSplitOptions.RemoveEmptyEntries);
            if (items.Length == 0 || items.Length % 2 != 0)
            {
                return null;
            }
            var shift = TimeSpan.Zero;
            if (arg != null)
            {
                shift = TimeSpan.FromSeconds(arg.TimeZone - arg.TimeZoneConvert) + TimeSpan.FromHours((arg.IsDayLightConvert ? 1 : 0) - (arg.IsDayLight ? 1 : 0));
            }
            var result = new TradeTimeSpanCollection();
            for (int i = 0; i < items.Length; i += 2)
            {
                if (!DateTime.TryParseExact(items[i], "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var start) ||
                    !DateTime.TryParseExact(items[i + 1], "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var stop))
                {
                    return null;
                }
                result.Add(new TradeTimeSpan { start = start + shift, stop = stop + shift });
            }
            return result;
        }
    }
}
