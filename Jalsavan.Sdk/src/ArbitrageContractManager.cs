/*
 * Keeps a process-wide map from exchange arbitrage codes to quote codes. InitArbitrageCodeDic asks
 * the data center for the security lists of three markets, then for each security's original code.
 * It maps that original code to the security's own code. A complete, non-empty result is saved to
 * the backup store; otherwise the last backup is loaded. Entries are merged into the concurrent
 * map and never removed, and TryGetQuoteCode reads it from any thread.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Jalsavan.Sdk.FuturePro;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Util;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 标准套利合约: 交易所代码 -> 行情代码. 从行情服务器的套利市场取得, 失败时用本地缓存
    /// </summary>
    public class ArbitrageContractManager
    {
        public static ArbitrageContractManager Instance { get; } = new ArbitrageContractManager();

        private readonly ConcurrentDictionary<string, string> _dicArbitrageCode = new ConcurrentDictionary<string, string>();

        private ArbitrageContractManager()
        {
        }

        public bool TryGetQuoteCode(string exchangeCode, out string quoteCode)
        {
            quoteCode = null;
            // Null or empty codes miss before the lookup, because a concurrent dictionary throws
            // on a null key.
            return !string.IsNullOrEmpty(exchangeCode) && _dicArbitrageCode.TryGetValue(exchangeCode, out quoteCode);
        }

        public async Task InitArbitrageCodeDic()
        {
            try
            {
                var dic = new Dictionary<string, string>();
                bool isSuccess = true;
                // A timeout in any market stops the loop and marks the run failed, so a partial
                // map is never written to the backup; a market with no securities is only skipped.
                foreach (var market in new List<Market> { Markets.UDFM, Markets.UZFM, Markets.UGAM })
                {
                    var rsp = await NewProtocol.DataCenter.RequestMarketSecurityListV2(market, sort: QuoteFields.unusual_type);
                    if (rsp.IsTimeOutResponse)
                    {
                        isSuccess = false;
                        break;
                    }
                    var securities = new MarketListReplyData(rsp).securities;
                    if (securities == null || securities.Count == 0)
                    {
                        continue;
                    }
                    var fields = new List<QuoteField> { QuoteFields.original_code };
                    var realtime = new RealtimeReplyData(await NewProtocol.DataCenter.RequestRealtimeV2(securities, fields), securities, fields);
                    foreach (var item in realtime.data)
                    {
                        if (item.Value.TryGetValue(QuoteFields.original_code, out object code) && !string.IsNullOrEmpty(code?.ToString()))
                        {
                            // If two markets give the same original code, the later market's quote
                            // code wins.
                            dic[code.ToString()] = item.Key.Code.ToString();
                        }
                    }
                }
                // A run where every market was empty also falls back to the backup.
                if (isSuccess && dic.Count > 0)
                {
                    await FuturesDataBackupManager.Instance.UpdateDataAsync(FuturesDataType.ARBITRAGEQUOTECODEDIC.ToString(), JsonParser.Instanse.Serialize(dic));
                }
                else
                {
                    var content = await FuturesDataBackupManager.Instance.QueryAsync(FuturesDataType.ARBITRAGEQUOTECODEDIC.ToString());
                    // A missing or unreadable backup gives null, so an empty map is used and
                    // nothing is merged.
                    dic = JsonParser.Instanse.DeserializeToStr<Dictionary<string, string>>(content) ?? new Dictionary<string, string>();
                }
                foreach (var pair in dic)
                {
                    _dicArbitrageCode[pair.Key] = pair.Value;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the map keeps the entries it already had.
                APMLogger.AddQuoteExceptionAndLocal(ex, "ArbitrageContractManager.InitArbitrageCodeDic");
            }
        }
    }
}
