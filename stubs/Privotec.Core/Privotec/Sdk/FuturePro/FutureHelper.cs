// Stand-in for the maker's framework: only the members the program calls.
using System.Threading.Tasks;
using Privotec.Core;

namespace Privotec.Sdk.FuturePro
{
    public static class FutureHelper
    {
        /// <summary>
        /// 行情证券换成交易模块下单用的合约代码; 空证券给空串
        /// </summary>
        public static Task<string> GetFutOrderCode(Security security)
        {
            if (Security.IsNullOrBad(security))
            {
                return Task.FromResult(string.Empty);
            }
            return Task.FromResult(security.Code.ToString());
        }
    }
}
