// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Linq;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 分时推送: 每行一个点的字段值
    /// </summary>
    public class TrendPushDataV2
    {
        public TrendPushDataV2(DataResponseV2 response, ConvertTimeArg timeArg)
        {
            this.data = ReplyText.Rows(response).Select(r => r.values).ToList();
        }

        public List<Dictionary<QuoteField, object>> data { get; }
    }
}
