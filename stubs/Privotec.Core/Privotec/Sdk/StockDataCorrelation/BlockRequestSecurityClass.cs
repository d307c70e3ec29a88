// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Threading.Tasks;
using Privotec.Core;
using Privotec.Core.Protocols;

namespace Privotec.Sdk.StockDataCorrelation
{
    /// <summary>
    /// 按市场取证券列表
    /// </summary>
    public static class BlockRequestSecurityClass
    {
        /// <summary>
        /// 每个市场一项: 市场及其证券(请求失败的市场证券为空)
        /// </summary>
        public static async Task<List<KeyValuePair<Market, List<Security>>>> GetListSecuritiesByMarket(List<Market> markets)
        {
            var result = new List<KeyValuePair<Market, List<Security>>>();
            if (markets == null) return result;
            foreach (var market in markets)
            {
                var response = await DataCenter.Current.RequestMarketSecurityListV2(market);
                var reply = new MarketListReplyData(response);
                result.Add(new KeyValuePair<Market, List<Security>>(market, reply.securities ?? new List<Security>()));
            }
            return result;
        }
    }
}
