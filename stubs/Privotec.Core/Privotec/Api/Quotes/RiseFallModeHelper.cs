// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core;
using Privotec.Core.Protocols;

namespace Privotec.Api.Quotes
{
    /// <summary>涨跌的比较基准</summary>
    public static class RiseFallModeHelper
    {
        /// <summary>比较用的前值(昨收); 没有时为 0</summary>
        public static double GetPreviousValue(Security security, Dictionary<Field, object> data)
        {
            if (data != null && data.TryGetValue(QuoteFields.prev_close, out var value) && value.TryValueAsDouble(out var number))
            {
                return number;
            }
            return 0;
        }
    }
}
