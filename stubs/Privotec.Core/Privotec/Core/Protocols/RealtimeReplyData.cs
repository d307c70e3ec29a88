// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 实时行情应答: 每个请求的证券取请求的字段
    /// </summary>
    public class RealtimeReplyData
    {
        public RealtimeReplyData(DataResponseV2 response, List<Security> securities, List<QuoteField> fields)
        {
            foreach (var row in ReplyText.Rows(response))
            {
                if (securities != null && !securities.Contains(row.security))
                {
                    continue;
                }
                var values = new Dictionary<QuoteField, object>();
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

        public Dictionary<Security, Dictionary<QuoteField, object>> data { get; } = new Dictionary<Security, Dictionary<QuoteField, object>>();
    }
}
