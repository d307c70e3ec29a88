// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Linq;
using Privotec.Core.Protocols;

namespace Privotec.Core
{
    /// <summary>
    /// 板块排序应答; 按请求的起始位置和条数截取(条数 0 为全部)
    /// </summary>
    public class SortedCollectionReplyData
    {
        public SortedCollectionReplyData(DataResponseV2 response, SortArgs args)
        {
            if (response == null || response.IsBad)
            {
                return;
            }
            var list = ReplyText.Rows(response).Select(r => r.security).Skip(args?.Start ?? 0);
            if (args != null && args.Count > 0)
            {
                list = list.Take(args.Count);
            }
            securities = list.ToList();
        }

        public List<Security> securities { get; }
    }
}
