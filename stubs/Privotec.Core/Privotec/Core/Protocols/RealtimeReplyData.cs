// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 实时行情应答: 每个请求的证券取请求的字段
    /// </summary>
    public class RealtimeReplyData
    {
        /// <summary>应答里的所有证券</summary>
        public RealtimeReplyData(DataResponseV2 response, List<QuoteField> fields) : this(response, null, fields)
        {
        }

        public RealtimeReplyData(DataResponseV2 response, List<Security> securities, List<QuoteField> fields)
        {
            foreach (var row in ReplyText.Rows(response))
            {
                if (securities != null && !securities.Contains(row.security))
                {
                    continue;
                }
                var values = new Dictionary<Field, object>();
                foreach (var field in fields ?? new List<QuoteField>())
                {
                    if (row.values.TryGetValue(field, out var value))
                    {
                        values[field] = value;
                    }
                }
                data[row.security] = values;
            }
        }

        public Dictionary<Security, Dictionary<Field, object>> data { get; } = new Dictionary<Security, Dictionary<Field, object>>();
    }
}
