// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Threading.Tasks;
using Privotec.Core;

namespace Privotec.Sdk
{
    /// <summary>
    /// 向行情服务请求各市场的合约名称
    /// </summary>
    public class StockNameRequestManager
    {
        public static StockNameRequestManager Instance { get; } = new StockNameRequestManager();

        public void InitStockName(List<Market> markets)
        {
            var requests = new List<Task>();
            foreach (var market in markets)
            {
                requests.Add(DataCenter.Current.RequestMarketSecurityListV2(market));
            }
            Task.WaitAll(requests.ToArray());
        }
    }
}
