// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Linq;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 市场证券列表应答
    /// </summary>
    public class MarketListReplyData
    {
        public MarketListReplyData(DataResponseV2 response)
        {
            securities = response == null || response.IsBad ? null : ReplyText.Rows(response).Select(r => r.security).ToList();
        }

        public List<Security> securities { get; }
    }
}
