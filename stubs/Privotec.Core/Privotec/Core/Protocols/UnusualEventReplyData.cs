// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Linq;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 异动推送: 每行一条异动 (证券与字段值)
    /// </summary>
    public class UnusualEventReplyData
    {
        public UnusualEventReplyData(DataResponseV2 response)
        {
            this.data = ReplyText.Rows(response).ToList();
        }

        public List<(Security security, Dictionary<QuoteField, object> values)> data { get; }
    }
}
