/*
 * Loads and caches futures, option, arbitrage and TAS contract lists from quote and web services.
 * It also translates exchange codes into quote-side market and code pairs, builds broker company
 * data, and downloads auth and certificate files. InitTradeContractInfos drives the contract
 * refresh: it starts parallel loaders gated by per-type timestamps in DataInited, stores each
 * result through UpdateContractsDic, and rebuilds ContractInfosFromQuotes under LockObjDic.
 * Several loaders fall back to JSON cached in FuturesDataBackupManager when the live source fails,
 * and refresh that cache when the source succeeds. Code translation depends on OptionCodes, which
 * LoadOptionCodesByMarketAsync fills, and on the three exchange-to-market dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Flight.API;
using Flight.Base;
using Flight.Base.BaseHandicap;
using Privotec.Api.Quotes;
using Privotec.Core;
using Privotec.Core.Client;
using Privotec.Core.DataModel;
using Privotec.Core.Protocols;
using Privotec.Util;
using Jalsavan.Sdk.FuturePro;
using Jalsavan.Sdk.StockNameQuery;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// All members are static, so every collection below is shared by the whole process. Several
    /// loaders replace a whole dictionary under LockObjDic instead of editing it, so readers
    /// holding the lock see either the old table or the new one.
    /// </summary>
    public static class QuerySupport
    {
        /// <summary>
        /// Keys for DataInited and _dicTypeContracts. InitTradeContractInfos stamps
        /// FuturesContractInfos, OptionContractInfos, ArbitrageContractInfos, InactiveContractInfos
        /// and TradeContractInfos. TasContractInfos is stored as a contract list but never stamped,
        /// so it reloads on every refresh.
        /// </summary>
        public enum InitDataType
        {
            FuturesVariety, OptionsVariety, ArbitrageVariety,
            FuturesContractInfos, OptionContractInfos, ArbitrageContractInfos, TasContractInfos,
            Company,
			// 不活跃合约
            InactiveContractInfos,TradeContractInfos
        }

        /// <summary>
        /// Time of the last successful load for each data type. A missing entry, or one at least
        /// CONTRACTINTERVAL old, makes the next InitTradeContractInfos reload that type. A failed
        /// load keeps the old stamp, so the type is retried on the next call. Example: futures
        /// stamped 20 minutes ago are skipped, and at 30 minutes they reload.
        /// </summary>
        public static readonly ConcurrentDictionary<InitDataType, DateTime> DataInited = new ConcurrentDictionary<InitDataType, DateTime>();

        private static List<CompanyInfo> _companyInfos = new List<CompanyInfo>();

        /// <summary>
        /// Only LoadCompanyInfo sets this. It first clears the current list in place and then swaps
        /// in the deserialized one, so a caller still holding the old reference sees that list
        /// emptied.
        /// </summary>
        public static List<CompanyInfo> CompanyInfos
        {
            get => _companyInfos;
            private set => _companyInfos = value;
        }

        /// <summary>
        /// Links exchange option codes (ExchangeCode) to quote-side codes (JALSAVANCode,
        /// JALSAVANMarket), filled by LoadOptionCodesByMarketAsync. Until it is filled, option
        /// lookups in ConvertSymbolToSecurity and the GetJALSAVAN methods find nothing and keep the
        /// exchange display code.
        /// </summary>
        public static List<JALSAVANOptionCode> OptionCodes { get; private set; } = new List<JALSAVANOptionCode>();

        /// <summary>
        /// Maps an exchange to its quote futures market name. It is also the set of exchanges
        /// ConvertSymbolToSecurity accepts, and the reverse table for GetFutureExchange. INE and
        /// SHFE share one market. BadValue, CFFEX and BadExchange map to an empty string, which
        /// GetJALSAVANMarketCode treats as unmapped.
        /// </summary>
        public static readonly Dictionary<Exchange_F, string> MarketFutDic = new Dictionary<Exchange_F, string>
        {
            {Exchange_F.IFE, Privotec.Core.Markets.IndexFuture.ToString()},
            {Exchange_F.CZCE, Privotec.Core.Markets.ZhengZhouFutures.ToString()},
            {Exchange_F.DCE, Privotec.Core.Markets.DaLianFutures.ToString()},
            {Exchange_F.INE, Privotec.Core.Markets.ShangHaiFutures.ToString()},
            {Exchange_F.SHFE, Privotec.Core.Markets.ShangHaiFutures.ToString()},
            {Exchange_F.BadValue, ""},
            {Exchange_F.CFFEX, ""},
            {Exchange_F.BadExchange, ""},
            {Exchange_F.GFEX, Privotec.Core.Markets.GuangZhouFutures.ToString()},
            {Exchange_F.SH_IDX, Privotec.Core.Markets.ShanghaiIndex.ToString()},
            {Exchange_F.SZ_IDX, Privotec.Core.Markets.ShenzhenIndex.ToString()}
        };

        /// <summary>
        /// Option market for each exchange, used when a code's product class is option. SH_IDX and
        /// SZ_IDX are absent, so indexing with them throws KeyNotFoundException, while callers
        /// using TryGetValue return false.
        /// </summary>
        public static readonly Dictionary<Exchange_F, string> MarketOptionDic = new Dictionary<Exchange_F, string>
        {
            {Exchange_F.IFE, Privotec.Core.Markets.IndexOption.ToString()},
            {Exchange_F.CZCE, Privotec.Core.Markets.ZZOption.ToString()},
            {Exchange_F.DCE, Privotec.Core.Markets.DLOption.ToString()},
            {Exchange_F.INE, Privotec.Core.Markets.SHOption.ToString()},
            {Exchange_F.SHFE, Privotec.Core.Markets.SHOption.ToString()},
            {Exchange_F.BadValue, ""},
            {Exchange_F.CFFEX, ""},
            {Exchange_F.BadExchange, ""},
            {Exchange_F.GFEX, Privotec.Core.Markets.GZOption.ToString()}
        };

        /// <summary>
        /// Only CZCE, DCE and GFEX have an arbitrage market, matching the three markets
        /// GetArbitrageContractInfos queries.
        /// </summary>
        public static readonly Dictionary<Exchange_F, string> MarketArbitrageDic = new Dictionary<Exchange_F, string>
        {
            {Exchange_F.CZCE, Privotec.Core.Markets.UZFM.ToString()},
            {Exchange_F.DCE, Privotec.Core.Markets.UDFM.ToString()},
            {Exchange_F.GFEX, Privotec.Core.Markets.UGAM.ToString()},
        };

        /// <summary>
        /// Guards _dicTypeContracts, _dicQryInactiveInfos, _dicFuturesContractInfos and the rebuild
        /// of ContractInfosFromQuotes. Because it is public, code outside this class can take the
        /// same lock while enumerating ContractInfosFromQuotes.
        /// </summary>
        public static object LockObjDic = new object();
        /// <summary>
        /// Holds the latest contract list for each data type. UpdateContractsDic stores the
        /// caller's list reference, and InitTradeContractInfos concatenates all values into
        /// ContractInfosFromQuotes.
        /// </summary>
        private static Dictionary<InitDataType, List<ContractInfo>> _dicTypeContracts = new Dictionary<InitDataType, List<ContractInfo>>();
        /// <summary>
        /// True for symbols on the server's inactive list. False for symbols IsInactive has already
        /// looked up and not found. Each successful GetInactiveContractInfosAsync replaces the
        /// whole table.
        /// </summary>
        private static Dictionary<string, bool> _dicQryInactiveInfos = new Dictionary<string, bool>();
        /// <summary>
        /// Trade contract records keyed by ContractCode, with CZCE codes rewritten to
        /// Code_F.InstrumentId. Read by GetFuturesContractExpiredate.
        /// </summary>
        private static Dictionary<string, FutureTradeContract> _dicFuturesContractInfos = new Dictionary<string, FutureTradeContract>();
        /// <summary>
        /// Option expiry dates keyed by Code_F.InstrumentId. GetOptionExpireDay adds and overwrites
        /// entries and returns this same instance. Nothing in this class removes entries.
        /// </summary>
        private static Dictionary<string, DateTime> _dicOptionExpireDay = new Dictionary<string, DateTime>();
        /// <summary>
        /// The two quote fields requested for each option: expire day first, with exercise day as
        /// the fallback.
        /// </summary>
        private static readonly List<QuoteField> _expireDayField = new List<QuoteField> { Privotec.Core.QuoteFields.option_expire_day, Privotec.Core.QuoteFields.option_exercise_day };
        /// <summary>
        /// Flattened union of all lists in _dicTypeContracts. It is cleared and refilled under
        /// LockObjDic at the end of each InitTradeContractInfos that reaches its final step.
        /// </summary>
        public static List<ContractInfo> ContractInfosFromQuotes = new List<ContractInfo>();
        /// <summary>
        /// Each type timestamped in DataInited is refreshed after 30 minutes.
        /// </summary>
        private static TimeSpan CONTRACTINTERVAL = new TimeSpan(0, 30, 0);

        /// <summary>
        /// Turns an exchange symbol into the quote-side Security. Returns null for empty input, an
        /// unparsable symbol, an exchange missing from MarketFutDic, or a Security that fails
        /// IsNullOrBad. Option and arbitrage codes are translated to their quote codes when a
        /// mapping exists; otherwise the display code is kept.
        /// </summary>
        public static Security ConvertSymbolToSecurity(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return null;
            }

            var codeTemp = new Code_F(symbol);
            if (codeTemp.IsBad || !MarketFutDic.ContainsKey(codeTemp.Exchange))
            {
                return null;
            }
            // GetMarketString indexes the tables directly. An option code on SH_IDX or SZ_IDX, or
            // an arbitrage code outside CZCE, DCE and GFEX, therefore throws KeyNotFoundException
            // here instead of returning null.
            string market = GetMarketString(codeTemp);
            var code = codeTemp.DisplayCode;
            if (codeTemp.ProductClass == ProductClass.ProdClassOption)
            {
                // Matches the exchange display code against ExchangeCode; the first match supplies
                // the quote code.
                var jalsavanCode =
                    OptionCodes.Find(x => x.ExchangeCode.Equals(codeTemp.DisplayCode));
                if (jalsavanCode != null)
                {
                    code = jalsavanCode.JALSAVANCode;
                }
            }
            else if (codeTemp.ProductClass == ProductClass.ProdClassArbitrage)
            {
                // Arbitrage codes are looked up by InstrumentId in the manager's table, which
                // InitArbitrageCodeDic rebuilds during InitTradeContractInfos. A miss is logged
                // and the display code is kept.
                if (!ArbitrageContractManager.Instance.TryGetQuoteCode(codeTemp.InstrumentId, out string quoteCode))
                {
                    LogHelper.Trade.LogError("DicArbitrageCode无对应行情订阅代码，key：" + codeTemp.DisplayCode);
                }
                else
                {
                    code = quoteCode;
                }
            }
            var security = new Security(market, code);
            if (Security.IsNullOrBad(security))
            {
                return null;
            }
            return security;
        }

        /// <summary>
        /// Chooses the market table by product class. Anything that is not option or arbitrage, TAS
        /// included, uses the futures table.
        /// </summary>
        private static string GetMarketString(Code_F code)
        {
            string market = null;
            if (code.ProductClass == ProductClass.ProdClassOption)
            {
                market = MarketOptionDic[code.Exchange];
            }
            else if (code.ProductClass == ProductClass.ProdClassArbitrage)
            {
                market = MarketArbitrageDic[code.Exchange];
            }
            else
            {
                market = MarketFutDic[code.Exchange];
            }

            return market;
        }

        /// <summary>
        /// Runs the contract refresh at most twice. The second attempt happens only when the first
        /// returns false, which InitTradeContractInfos does only when an exception escapes a
        /// loader. Sources that fail softly do not trigger a retry here.
        /// </summary>
        public static async Task<bool> InitTradeContractInfosByQuotesAsync(bool isSupportOption = true, bool isSupportArbitrage = true)
        {
            bool isSuccess = false;
            for (int i = 0; i < 2; i++)
            {
                isSuccess = await InitTradeContractInfos(isSupportOption, isSupportArbitrage);
                if (isSuccess) break;
            }
            return isSuccess;
        }

        /// <summary>
        /// Refreshes every contract source whose DataInited stamp is missing or stale, in parallel,
        /// then reloads TAS contracts and rebuilds ContractInfosFromQuotes. It returns true even
        /// when some sources produced nothing; those keep their previous lists and stale stamps.
        /// </summary>
        private static async Task<bool> InitTradeContractInfos(bool isSupportOption, bool isSupportArbitrage)
        {
            // The whole body runs on the thread pool, and the outer await returns its bool.
            return await Task.Run(async () =>
            {
                try
                {
                    // A task stays null when its data is fresh or unsupported, so the awaits below
                    // skip it.
                    Task taskFuturesContractInfos = null,
 taskOptionContractInfos = null,
 taskArbitrageContractInfos = null,
 taskInactiveContractInfos = null,
 taskTradeContractInfos = null;
                    DateTime time;

                    if (!DataInited.TryGetValue(InitDataType.FuturesContractInfos, out time) ||
                        (DateTime.Now - time >= CONTRACTINTERVAL))
                    {
                        LogHelper.Trade.LogInfo("InitTradeContractInfo begin");
                        taskFuturesContractInfos = Task.Run(async () =>
                        {
                            var ret = await GetFuturesContractInfosAsync();
                            // An error, null or empty result leaves the futures list and stamp
                            // untouched. GetFuturesContractInfosAsync has already tried the cached
                            // copy before this point.
                            if (ret.IsError || ret.Data == null || ret.Data.Count == 0)
                            {
                                LogHelper.Trade.LogError("GetFuturesContractInfos Error：" + ret.ErrorMsg + "...");
                                return;
                            }

                            // The stamp and the stored list are both written inside this task, so
                            // both are in place before the awaits below complete.
                            DataInited[InitDataType.FuturesContractInfos] = DateTime.Now;
                            UpdateContractsDic(InitDataType.FuturesContractInfos, ret?.Data);
                            LogHelper.Trade.LogInfo($"Get Futures ContractInfos Count：{ret.Data.Count}...");
                        });
                    }

                    // Options load only when isSupportOption is true and the stamp is stale. The
                    // stamp is set only when at least one option contract was produced, so an
                    // empty result is retried on the next call.
                    if ((!DataInited.TryGetValue(InitDataType.OptionContractInfos, out time) ||
                        (DateTime.Now - time >= CONTRACTINTERVAL)) && isSupportOption)
                        taskOptionContractInfos = Task.Run(async () =>
                    {
                        var optionInfos = await GetOptionContractInfosFromStockName();
                        if (optionInfos != null && optionInfos.Any())
                        {
                            UpdateContractsDic(InitDataType.OptionContractInfos, optionInfos);
                            DataInited[InitDataType.OptionContractInfos] = DateTime.Now;
                        }

                        LogHelper.Trade.LogInfo($"Get Option ContractInfos Count：{optionInfos?.Count ?? 0}...");
                    });

                    // Arbitrage follows the same rule, gated by isSupportArbitrage.
                    if ((!DataInited.TryGetValue(InitDataType.ArbitrageContractInfos, out time) ||
                        (DateTime.Now - time >= CONTRACTINTERVAL)) && isSupportArbitrage)
                        taskArbitrageContractInfos = Task.Run(async () =>
                    {
                        var arbitrages = await GetArbitrageContractInfos();
                        if (arbitrages != null && arbitrages.Any())
                        {
                            UpdateContractsDic(InitDataType.ArbitrageContractInfos, arbitrages);
                            // The arbitrage code table is rebuilt after the new list is stored,
                            // and the stamp is set only after that rebuild completes. If the
                            // rebuild throws, no stamp is written and the exception reaches the
                            // catch below when this task is awaited.
                            await ArbitrageContractManager.Instance.InitArbitrageCodeDic().ConfigureAwait(false);
                            DataInited[InitDataType.ArbitrageContractInfos] = DateTime.Now;
                        }
                    });

                    // The inactive and trade contract loaders store their own tables. Here, only
                    // ErrorNo 0 sets the stamp.
                    if (!DataInited.TryGetValue(InitDataType.InactiveContractInfos, out time) ||
                        (DateTime.Now - time >= CONTRACTINTERVAL))
                        taskInactiveContractInfos = Task.Run(async () =>
                        {
                            var ret = await GetInactiveContractInfosAsync();
                            if (ret.ErrorNo == 0)
                            {
                                DataInited[InitDataType.InactiveContractInfos] = DateTime.Now;
                            }
                        });

                    if (!DataInited.TryGetValue(InitDataType.TradeContractInfos, out time) ||
                        (DateTime.Now - time >= CONTRACTINTERVAL))
                        taskTradeContractInfos = Task.Run(async () =>
                        {
                            var ret = await GetTradeContractInfosAsync();
                            if (ret.ErrorNo == 0)
                            {
                                DataInited[InitDataType.TradeContractInfos] = DateTime.Now;
                            }
                        });

                    // Tasks are awaited in this fixed order. The first faulted one throws into the
                    // catch, so later tasks go unawaited and ContractInfosFromQuotes is not
                    // rebuilt on that call.
                    if (taskFuturesContractInfos != null) await taskFuturesContractInfos;
                    if (taskOptionContractInfos != null) await taskOptionContractInfos;
                    if (taskArbitrageContractInfos != null) await taskArbitrageContractInfos;
                    if (taskInactiveContractInfos != null) await taskInactiveContractInfos;
                    if (taskTradeContractInfos != null) await taskTradeContractInfos;

                    // TAS contracts have no stamp and reload on every call. A null or empty result
                    // keeps the previous TAS list.
                    var tasContracts = await GetTasContractInfosFromQuoteServer();
                    if (tasContracts != null && tasContracts.Any())
                    {
                        UpdateContractsDic(InitDataType.TasContractInfos, tasContracts);
                    }
                    // Rebuilt only after every started loader has finished. It therefore holds the
                    // lists stored in this call plus the older lists for skipped types.
                    lock (LockObjDic)
                    {
                        ContractInfosFromQuotes.Clear();
                        foreach (var contracts in _dicTypeContracts.Values)
                        {
                            ContractInfosFromQuotes.AddRange(contracts);
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Any escaped exception is recorded and turned into false, which lets
                    // InitTradeContractInfosByQuotesAsync try once more.
                    APMLogger.AddTradeExceptionAndLocal(ex, "QuerySupport.InitTradeContractInfos", ex + "");
                    return false;
                }
                finally
                {
                    LogHelper.Trade.LogInfo("InitTradeContractInfo end");
                }
            });
        }

        /// <summary>
        /// Replaces the list for one type under LockObjDic. The stored list is the caller's own
        /// object, so any later change to it shows through in _dicTypeContracts.
        /// </summary>
        private static void UpdateContractsDic(InitDataType dateType, List<ContractInfo> contractInfos)
        {
            lock (LockObjDic)
            {
                _dicTypeContracts[dateType] = contractInfos;
            }
        }

        /// <summary>
        /// Fetches futures securities and converts each one to a ContractInfo. On success it writes
        /// the list as JSON to the backup store. If the live fetch fails or returns nothing, it
        /// returns the cached JSON instead, and a cache hit is not saved again.
        /// </summary>
        private static async Task<ResultInfo<List<ContractInfo>>> GetFuturesContractInfosAsync()
        {
            var sw = new Stopwatch();
            sw.Start();
            var ret = await GetSecurityListAsync();
            sw.Stop();
            LogHelper.Trade.LogInfo($"GetFuturesContractInfos cost：{sw.ElapsedMilliseconds}ms...");
            // Example: a timeout on the Zhengzhou request makes GetSecurityListAsync return -1, so
            // this branch serves the contracts cached by an earlier successful call.
            if (ret.IsError || ret.Data == null || ret.Data.Count == 0)
            {
                LogHelper.Trade.LogError("GetFuturesContractInfos Error: " + ret.ErrorMsg + " start get cache");
                var content = await FuturesDataBackupManager.Instance.QueryAsync(FuturesDataType.CONTRACTINFOS.ToString());
                var securitiesTemp = JsonParser.Instanse.DeserializeToStr<List<ContractInfo>>(content);
                if (securitiesTemp != null && securitiesTemp.Any())
                {
                    LogHelper.Trade.LogError("GetFuturesContractInfos get cache success");
                    return new ResultInfo<List<ContractInfo>>(0, "ok", securitiesTemp);
                }
                else
                {
                    LogHelper.Trade.LogError("GetFuturesContractInfos get cache failed");
                    return new ResultInfo<List<ContractInfo>>(-1, "取期货合约缓存失败");
                }
            }

            // Securities that ConvertSecurityToContractInfo rejects (bad, filtered, or of unknown
            // variety) are dropped without logging.
            var contractInfos = new List<ContractInfo>();
            ret.Data.ForEach(security =>
            {
                var contractInfo = ConvertSecurityToContractInfo(security);
                if (contractInfo != null)
                {
                    contractInfos.Add(contractInfo);
                }
            });
            // If every security was rejected, the method fails with -1 and does not consult the
            // cache, unlike a failed fetch.
            if (!contractInfos.Any())
            {
                return new ResultInfo<List<ContractInfo>>(-1, "GetFuturesContractInfosAsync ConvertSecurityToContractInfo failed");
            }
            var jsonStr = JsonParser.Instanse.Serialize(contractInfos);
            // The backup write is not awaited, so its result and any fault are discarded.
            _ = FuturesDataBackupManager.Instance.UpdateDataAsync(FuturesDataType.CONTRACTINFOS.ToString(), jsonStr);
            return new ResultInfo<List<ContractInfo>>(0, "ok", contractInfos);
        }

        /// <summary>
        /// Downloads trade contract records and indexes them by contract code. An empty response,
        /// or a reply whose code is not "0", still returns ErrorNo 0 with an empty dictionary,
        /// which replaces the previous table. Only an exception during parsing returns -1 and keeps
        /// the old table.
        /// </summary>
        private static async Task<ResultInfo<Dictionary<string, FutureTradeContract>>> GetTradeContractInfosAsync()
        {
            var dicTrade = new Dictionary<string, FutureTradeContract>();
            string url = HttpManager.GetReplaceUrl(UrlType.GetFutureContractExpirationDate);
            // The request sits outside the try, so an exception from it propagates to the catch in
            // InitTradeContractInfos.
            var rusult = await HttpHelper.HttpGetStringAsync(url);
            try
            {
                if (!string.IsNullOrEmpty(rusult))
                {
                    var rsp = JsonHelper.DeserializeObjectByString<WebResult<FutureTradeContract>>(rusult);
                    if (rsp?.code == "0" && rsp.data != null)
                    {
                        rsp.data.ForEach(item =>
                        {
                            // CZCE codes are normalised to Code_F.InstrumentId, the same form
                            // ProcessCZCEContractInfoToThreeNumber gives contract symbols. CZCE
                            // codes that fail to parse are skipped.
                            if (item.MarketCode == Exchange_F.CZCE.ToString())
                            {
                                var code = new Code_F(item.ContractCode);
                                if (code.IsBad)
                                    return;
                                item.ContractCode = code.InstrumentId;
                            }

                            // A later record with the same code overwrites an earlier one.
                            dicTrade[item.ContractCode] = item;
                        });
                    }
                }
            }
            catch (Exception)
            {
                return new ResultInfo<Dictionary<string, FutureTradeContract>>(-1, "获取交易合约数据失败");
            }
            lock (LockObjDic)
            {
                _dicFuturesContractInfos = dicTrade;
            }
            return new ResultInfo<Dictionary<string, FutureTradeContract>>(0, "ok", dicTrade);
        }

        /// <summary>
        /// Builds the inactive-symbol table from the server's map of symbol lists, marking every
        /// listed symbol true. A missing result map throws inside the try and returns -1, which
        /// keeps the old table. An empty response replaces the table with an empty one.
        /// </summary>
        private static async Task<ResultInfo<Dictionary<string, bool>>> GetInactiveContractInfosAsync()
        {
            var dicInactive = new Dictionary<string, bool>();
            string url = HttpManager.GetReplaceUrl(UrlType.GetInactiveContractInfo);
            var rusult = await HttpHelper.HttpGetStringAsync(url);
            try
            {
                if (!string.IsNullOrEmpty(rusult))
                {
                    var rsp = JsonHelper.DeserializeObjectByString<InactiveContractInfoRsp>(rusult);
                    Dictionary<string, List<string>> dic = rsp.result;

                    foreach (string key in dic.Keys)
                    {

                        IList symbols = dic[key];
                        foreach (string symbol in symbols)
                        {
                            var code = new Code_F(symbol);
                            // For CZCE the key becomes InstrumentId and unparsable symbols are
                            // skipped. Other exchanges keep the symbol text as sent, even when it
                            // does not parse.
                            if (code.Exchange == Exchange_F.CZCE)
                            {
                                if (code.IsBad)
                                    continue;
                                dicInactive[code.InstrumentId] = true;
                            }
                            else
                                dicInactive[symbol] = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return new ResultInfo<Dictionary<string, bool>>(-1, "获取不活跃合约失败");
            }
            lock (LockObjDic)
            {
                _dicQryInactiveInfos = dicInactive;
            }
            return new ResultInfo<Dictionary<string, bool>>(0, "ok", dicInactive);
        }

        /// <summary>
        /// Looks up the upper-cased symbol, so only keys stored in upper case can match. A null
        /// symbol throws at ToUpper.
        /// </summary>
        public static bool IsInactive(string symbol)
        {
            symbol = symbol.ToUpper();
            lock (LockObjDic)
            {
                if (_dicQryInactiveInfos.ContainsKey(symbol))
                {
                    return _dicQryInactiveInfos[symbol];
                }
                else
                {
                    // An unknown symbol is added as false, so repeat lookups hit the table. The
                    // table keeps growing with each distinct symbol until the next replacement.
                    _dicQryInactiveInfos.Add(symbol, false);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the trade contract record for an exact code match, or null. For CZCE, callers
        /// must pass the InstrumentId form used as keys.
        /// </summary>
        public static FutureTradeContract GetFuturesContractExpiredate(string symbol)
        {
            lock (LockObjDic)
            {
                if (_dicFuturesContractInfos.ContainsKey(symbol))
                {
                    return _dicFuturesContractInfos[symbol];
                }
                return null;
            }
        }

        /// <summary>
        /// Requests expiry dates for the option codes among symbols and merges them into the shared
        /// _dicOptionExpireDay. Non-option symbols and symbols ConvertSymbolToSecurity rejects are
        /// ignored. Null or empty input returns the table unchanged without sending a request.
        /// </summary>
        public static async Task<Dictionary<string, DateTime>> GetOptionExpireDay(List<Code_F> symbols)
        {
            if (symbols == null || symbols.Count == 0) return _dicOptionExpireDay;
            // dicSc maps each Security back to the first Code_F that produced it. The securities
            // list can hold duplicates when two codes map to the same Security.
            var dicSc = new Dictionary<Security, Code_F>();
            var securities = new List<Security>();
            symbols?.ForEach(o =>
            {
                var sc = ConvertSymbolToSecurity(o.InstrumentId);
                if (sc != null && sc.Market.IsOption())
                {
                    securities.Add(sc);
                    if (!dicSc.ContainsKey(sc))
                        dicSc.Add(sc, o);
                }
            });
            // A single realtime request carries every security, each with both expiry fields.
            var callPutV2 = await NewProtocol.DataCenter.RequestRealtimeV2(securities, _expireDayField);
            var callPutreply = new RealtimeReplyData(callPutV2, securities, _expireDayField);
            // The response is reset only after RealtimeReplyData has been built from it.
            callPutV2.Reset();
            foreach (var security in securities)
            {
                if (!callPutreply.data.ContainsKey(security)) continue;
                var dic = callPutreply.data[security];
                // Both fields must be present as keys. Otherwise the security is skipped and any
                // earlier date stored for it stays.
                if (dic.Keys.Contains(Privotec.Core.QuoteFields.option_expire_day) && dic.Keys.Contains(Privotec.Core.QuoteFields.option_exercise_day))
                {
                    // Uses the expire day when its text is non-empty, otherwise the exercise day.
                    var date = !string.IsNullOrEmpty(dic[Privotec.Core.QuoteFields.option_expire_day]?.ToString()) ?
                        dic[Privotec.Core.QuoteFields.option_expire_day].ValueAsString() : dic[Privotec.Core.QuoteFields.option_exercise_day].ValueAsString();
                    // A value not in yyyyMMdd form leaves expireDate at DateTime.MinValue, and
                    // that value is still stored.
                    DateTime.TryParseExact(date, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out DateTime expireDate);
                    if (_dicOptionExpireDay.Keys.Contains(dicSc[security].InstrumentId))
                    {
                        _dicOptionExpireDay[dicSc[security].InstrumentId] = expireDate;
                    }
                    else
                    {
                        _dicOptionExpireDay.Add(dicSc[security].InstrumentId, expireDate);
                    }
                }
            }
            // The caller gets the shared table itself, which also holds dates from earlier calls.
            return _dicOptionExpireDay;
        }

        /// <summary>
        /// Reads a date stored by GetOptionExpireDay, keyed by InstrumentId. DateTime.MinValue
        /// means the date is unknown or did not parse.
        /// </summary>
        public static DateTime GetOptionExpireDayBySymbol(string symbol)
        {
            if (_dicOptionExpireDay.TryGetValue(symbol, out DateTime date))
            {
                return date;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Collects futures securities from six sources, one after another. A timeout from
        /// Shanghai, Dalian or Zhengzhou fails the whole call with -1. Timeouts for index futures,
        /// treasury futures and Guangzhou are only logged, and any null list they leave is skipped.
        /// </summary>
        private static async Task<ResultInfo<List<Security>>> GetSecurityListAsync()
        {
            try
            {

                // Shanghai is sorted by unusual_type while the others are sorted by security_name.
                // Only the set of securities is used afterwards.
                var market_shanghai = await NewProtocol.DataCenter.RequestMarketSecurityListV2(Privotec.Core.Markets.ShangHaiFutures, sort: QuoteFields.unusual_type);
                if (market_shanghai.IsTimeOutResponse) return new ResultInfo<List<Security>>(-1, "请求上期所合约超时");

                var reply_shanghai = new MarketListReplyData(market_shanghai);

                var market_dalian =
                    await NewProtocol.DataCenter.RequestMarketSecurityListV2(Privotec.Core.Markets.DaLianFutures,
                        sort: Privotec.Core.QuoteFields.security_name);
                if (market_dalian.IsTimeOutResponse) return new ResultInfo<List<Security>>(-1, "请求大商所合约超时");

                var reply_dalian = new MarketListReplyData(market_dalian);


                var market_zhengzhou =
                    await NewProtocol.DataCenter.RequestMarketSecurityListV2(Privotec.Core.Markets.ZhengZhouFutures,
                        sort: Privotec.Core.QuoteFields.security_name);
                if (market_zhengzhou.IsTimeOutResponse) return new ResultInfo<List<Security>>(-1, "请求郑商所合约超时");

                var reply_zhengzhou = new MarketListReplyData(market_zhengzhou);

                var args = new SortArgs(0, 0, SortOrder.Asc, Privotec.Core.QuoteFields.security_name);
                var rsp_v2 = await NewProtocol.DataCenter.RequestSortedCollectionV2(Privotec.Core.Blocks.index_futures.id, args);
                if (rsp_v2.IsTimeOutResponse) LogHelper.Trade.LogError("RequestSortedCollectionV2 index_futures TimeOut");
                var reply_indexfuture = new SortedCollectionReplyData(rsp_v2, args);

                var args_guozhai = new SortArgs(0, 0, SortOrder.Asc, Privotec.Core.QuoteFields.security_name);
                var rsp_v2_guozhai = await NewProtocol.DataCenter.RequestSortedCollectionV2(Privotec.Core.Blocks.country_futures.id, args_guozhai);
                if (rsp_v2_guozhai.IsTimeOutResponse) LogHelper.Trade.LogError("RequestSortedCollectionV2 country_futures TimeOut");
                var reply_guozhai = new SortedCollectionReplyData(rsp_v2_guozhai, args_guozhai);

                var market_guangzhou =
                    await NewProtocol.DataCenter.RequestMarketSecurityListV2(Privotec.Core.Markets.GuangZhouFutures,
                        sort: Privotec.Core.QuoteFields.security_name);
                if (market_guangzhou.IsTimeOutResponse) LogHelper.Trade.LogError("RequestMarketSecurityListV2 GuangZhouFutures TimeOut");
                var reply_guangzhou = new MarketListReplyData(market_guangzhou);

                // Null security lists are skipped, so the result can hold any subset of the
                // sources. Callers treat an empty list as failure.
                var securities = new List<Security>();
                if (reply_shanghai.securities != null) securities.AddRange(reply_shanghai.securities);
                if (reply_dalian.securities != null) securities.AddRange(reply_dalian.securities);
                if (reply_zhengzhou.securities != null) securities.AddRange(reply_zhengzhou.securities);
                if (reply_indexfuture.securities != null) securities.AddRange(reply_indexfuture.securities);
                if (reply_guozhai.securities != null) securities.AddRange(reply_guozhai.securities);
                if (reply_guangzhou.securities != null) securities.AddRange(reply_guangzhou.securities);
                return new ResultInfo<List<Security>>(0, "ok", securities);
            }
            catch (Exception e)
            {
                APMLogger.AddTradeExceptionAndLocal(e, "QuerySupport.GetSecurityListAsync", e + "");
                return new ResultInfo<List<Security>>(-1, "GetSecurityListAsync has exception");
            }
        }

        /// <summary>
        /// Reads cached TAS securities, converts them with ProductClass.TasContract, and appends
        /// "TAS" to name and symbol. Returns null when the cache is empty.
        /// </summary>
        private static async Task<List<ContractInfo>> GetTasContractInfosFromQuoteServer()
        {
            List<ContractInfo> tasContractInfos = new List<ContractInfo>();
            var securities = await TasContractClass.Getinstance().GetCacheTasContractSecutiry();
            if (securities == null || !securities.Any())
            {
                return null;
            }
            securities.ForEach(r =>
            {
                ContractInfo contractInfo = ConvertSecurityToContractInfo(r, ProductClass.TasContract);
                if (contractInfo != null)
                {
                    // The suffix is added only when missing: "ab2405" becomes "ab2405TAS", and
                    // "ab2405TAS" stays as it is.
                    contractInfo.ContractName = contractInfo.ContractName.EndsWith("TAS") ? contractInfo.ContractName : $"{contractInfo.ContractName}TAS";
                    contractInfo.Symbol = contractInfo.Symbol.EndsWith("TAS") ? contractInfo.Symbol : $"{contractInfo.Symbol}TAS";
                    tasContractInfos.Add(contractInfo);
                }
            });
            return tasContractInfos;
        }

        /// <summary>
        /// Builds option contracts from the stock-name table of the five option markets. Returns
        /// null for an empty table and an empty list on an outer exception; the caller treats both
        /// as no update.
        /// </summary>
        private static async Task<List<ContractInfo>> GetOptionContractInfosFromStockName()
        {
            try
            {
                var optionContractInfos = new List<ContractInfo>();
                var sw = new Stopwatch();
                sw.Start();
                var marketIds = new List<Privotec.Core.Market>
                {
                    Privotec.Core.Markets.DLOption,
                    Privotec.Core.Markets.IndexOption,
                    Privotec.Core.Markets.SHOption,
                    Privotec.Core.Markets.ZZOption,
                    Privotec.Core.Markets.GZOption
                };
                var dataTable = await StockNameCache.Instance.AsyncQueryByMarkets(marketIds);
                if (dataTable == null || dataTable.Rows.Count < 1)
                {
                    return null;
                }
                int len = dataTable.Rows.Count;
                for (int i = 0; i < len; i++)
                {
                    try
                    {
                        DataRow row = dataTable.Rows[i];
                        // NAME must split on '|' into exactly two non-empty parts: the display
                        // name, then the code with an '@' suffix.
                        var namearr = row["NAME"].ToString().Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (namearr != null && namearr.Length == 2)
                        {
                            var code = namearr[1];
                            // The symbol is the text before the first '@'. With no '@', or '@' at
                            // position 0, it stays empty and the row is skipped. Example: NAME
                            // "Name|m2405-C-3000@X" gives the name "Name" and the symbol
                            // "m2405-C-3000".
                            var index = code.IndexOf('@');
                            string symbol = string.Empty;
                            if (index > 0)
                            {
                                symbol = code.Substring(0, index);
                            }

                            if (string.IsNullOrEmpty(namearr[0]) || string.IsNullOrEmpty(symbol))
                            {
                                continue;
                            }
                            ContractInfo contract = new ContractInfo();
                            contract.ProductClass = ProductClass.ProdClassOption;
                            contract.ContractName = namearr[0];
                            contract.Symbol = symbol;
                            // The variety key is "-" plus the symbol's leading non-digit
                            // characters, so "m2405-C-3000" looks up "-m". Rows whose key is not
                            // in VarietyInfos are dropped.
                            var optionTypeStr = "-" + GetTypeByOptionSymbol(symbol);
                            if (VarietyManager.VarietyInfos.TryGetValue(optionTypeStr, out VarietyInfo varietyInfo))
                            {
                                contract.PricStep = varietyInfo.PriceStep;
                                contract.Lots = varietyInfo.TradeUnit * varietyInfo.BidUnit; // 期权合约的每手数量=交易单位*报价单位
                                contract.Exchange = varietyInfo.Market;
                                // CZCE symbols are rewritten to InstrumentId form before the
                                // contract is added.
                                ProcessCZCEContractInfoToThreeNumber(contract);
                                optionContractInfos.Add(contract);
                            }
                        }
                    }
                    catch (Exception convertEx)
                    {
                        // A failing row is logged and skipped, and the remaining rows still load.
                        APMLogger.AddTradeExceptionAndLocal(convertEx, "QuerySupport.GetOptionContractInfosFromStockName.ConvertToContract", convertEx + "");
                    }

                }
                sw.Stop();
                LogHelper.Trade.LogInfo($"GetOptionContractInfosFromStockName cost：{sw.ElapsedMilliseconds}ms...");
                return optionContractInfos;
            }
            catch (Exception ex)
            {
                APMLogger.AddTradeExceptionAndLocal(ex, "QuerySupport.GetOptionContractInfosFromStockName", ex + "");
                return new List<ContractInfo>();
            }
        }

        /// <summary>
        /// Collects arbitrage contracts from UDFM, UZFM and UGAM. If a market fails or nothing is
        /// found, a non-empty cached JSON list replaces the result. Whatever non-empty list remains
        /// is saved back to the cache.
        /// </summary>
        private static async Task<List<ContractInfo>> GetArbitrageContractInfos()
        {
            var contractInfos = new List<ContractInfo>();
            try
            {
                var sw = new Stopwatch();
                sw.Start();
                bool resultContract = true;
                foreach (var market in new List<Privotec.Core.Market> { Privotec.Core.Markets.UDFM, Privotec.Core.Markets.UZFM, Privotec.Core.Markets.UGAM })
                {
                    var result =
                        await GetArbitrageContractInfosFromQuoteServer(market);
                    // The first failing market ends the loop. Example: UDFM returns 10 contracts
                    // and UZFM times out, so UGAM is not queried. The result is the cached list if
                    // it has entries, otherwise those 10.
                    if (result.IsError)
                    {
                        resultContract = false;
                        LogHelper.Trade.LogError(result.ErrorMsg);
                        break;
                    }

                    if (result.Data != null)
                        contractInfos.AddRange(result?.Data);
                }

                sw.Stop();
                LogHelper.Trade.LogInfo($"GetArbitrageContractInfos elapsed {sw.ElapsedMilliseconds}ms...");
                if (!resultContract || !contractInfos.Any())
                {
                    LogHelper.Trade.LogError("GetArbitrageContractInfos Error start get cache");
                    var content = await FuturesDataBackupManager.Instance.QueryAsync(FuturesDataType.ARBITRAGECONTRACTINFOS.ToString());
                    var securitiesTemp = JsonParser.Instanse.DeserializeToStr<List<ContractInfo>>(content);
                    if (securitiesTemp != null && securitiesTemp.Any())
                    {
                        LogHelper.Trade.LogError("GetArbitrageContractInfos get cache success");
                        contractInfos = securitiesTemp;
                    }
                    else
                    {
                        LogHelper.Trade.LogError("GetArbitrageContractInfos get cache failed");
                    }
                }
                // A list just read from the cache is written back unchanged.
                if (contractInfos.Any())
                {
                    var jsonStr = JsonParser.Instanse.Serialize(contractInfos);
                    _ = FuturesDataBackupManager.Instance.UpdateDataAsync(FuturesDataType.ARBITRAGECONTRACTINFOS.ToString(), jsonStr);
                }
                return contractInfos;
            }
            catch (Exception ex)
            {
                APMLogger.AddTradeExceptionAndLocal(ex, "QuerySupport.GetArbitrageContractInfos", ex + "");
                return new List<ContractInfo>();
            }


        }

        /// <summary>
        /// Lists one arbitrage market's securities, then requests each one's name and original
        /// code. Entries without an original code, or whose variety is unknown, are dropped. Only a
        /// timeout on the list request returns -1; a missing security list yields an empty result
        /// with code 0.
        /// </summary>
        private static async Task<ResultInfo<List<ContractInfo>>> GetArbitrageContractInfosFromQuoteServer(Privotec.Core.Market market)
        {
            var rspArbitrage =
                await NewProtocol.DataCenter.RequestMarketSecurityListV2(market,
                    sort: Privotec.Core.QuoteFields.unusual_type);
            if (rspArbitrage.IsTimeOutResponse) return new ResultInfo<List<ContractInfo>>(-1, $"请求{market}套利合约超时");

            var contracts = new List<ContractInfo>();
            var arbitrageReplyData = new MarketListReplyData(rspArbitrage);
            if (arbitrageReplyData.securities != null)
            {
                var resp1 = await NewProtocol.DataCenter.RequestRealtimeV2(arbitrageReplyData.securities, new List<QuoteField>() { QuoteFields.security_name, QuoteFields.original_code });
                var reply_data = new RealtimeReplyData(resp1, arbitrageReplyData.securities, new List<QuoteField>() { QuoteFields.security_name, QuoteFields.original_code });

                foreach (var security_data in reply_data.data)
                {
                    if (security_data.Value != null)
                    {
                        security_data.Value.TryGetValue(QuoteFields.original_code, out object code);
                        security_data.Value.TryGetValue(QuoteFields.security_name, out object name);
                        // Entries with a name but no original code are skipped. A missing name
                        // leaves ContractName null.
                        if (string.IsNullOrEmpty(code?.ToString())) continue;
                        ContractInfo contract = new ContractInfo
                        {
                            Symbol = code?.ToString(),
                            ContractName = name?.ToString(),
                            ProductClass = ProductClass.ProdClassArbitrage,
                        };
                        // The variety key is the symbol with every digit removed, whereas options
                        // use only the leading non-digit run; "xy2405" gives "xy".
                        var typeStr = Regex.Replace(contract.Symbol, "[0-9]", "");
                        if (VarietyManager.VarietyInfos.TryGetValue(typeStr, out VarietyInfo varietyInfo))
                        {
                            contract.PricStep = varietyInfo.PriceStep;
                            contract.Lots = varietyInfo.TradeUnit * varietyInfo.BidUnit;
                            contract.Exchange = varietyInfo.Market;
                            contracts.Add(contract);
                        }
                    }

                }
            }

            return new ResultInfo<List<ContractInfo>>(0, "ok", contracts);
        }

        /// <summary>
        /// Builds a ContractInfo for one security. Returns null when the security is bad, filtered
        /// by SecurityHelper, of unknown variety, or when conversion throws. productClass defaults
        /// to futures; the TAS loader passes TasContract.
        /// </summary>
        public static ContractInfo ConvertSecurityToContractInfo(Security security, ProductClass productClass = ProductClass.ProdClassFuture)
        {
            try
            {
                if (Security.IsNullOrBad(security))
                    return null;
                if (SecurityHelper.IsNeedFilterSecurity(security))
                    return null;
                ContractInfo contractInfo = new ContractInfo();
                var symbol = security.Code.ToString();
                contractInfo.Symbol = symbol;
                contractInfo.ProductClass = productClass;
                var type = Regex.Replace(symbol, "[0-9]", "");
                if (VarietyManager.VarietyInfos.TryGetValue(type, out VarietyInfo varietyInfo))
                {
                    // ContractName is set only when the symbol parses as a Code_F; otherwise it is
                    // left unset.
                    Code_F f = new Code_F(contractInfo.Symbol);
                    if (!f.IsBad)
                    {
                        contractInfo.ContractName = f.GetChineseName();
                    }

                    contractInfo.PricStep = varietyInfo.PriceStep;
                    contractInfo.Lots = varietyInfo.TradeUnit * varietyInfo.BidUnit; // 期货合约的每手数量=交易单位*报价单位
                    contractInfo.Exchange = varietyInfo.Market;
                    // Runs last because it needs Exchange, which was just copied from the variety.
                    ProcessCZCEContractInfoToThreeNumber(contractInfo);
                }
                else
                {
                    return null;
                }
                return contractInfo;
            }
            catch (Exception ex)
            {
                APMLogger.AddTradeExceptionAndLocal(ex, "QuerySupport.ConvertSecurityToContractInfo", ex + "");
                return null;
            }
        }

        /// <summary>
        /// Returns the characters before the first digit: "m2405-C-3000" gives "m", a symbol with
        /// no digits comes back whole, and one starting with a digit gives an empty string. A null
        /// symbol throws.
        /// </summary>
        public static string GetTypeByOptionSymbol(string optionSymbol)
        {
            var type = string.Empty;
            var chars = optionSymbol.ToCharArray();
            foreach (var c in chars)
            {
                if (c >= '0' && c <= '9')
                {
                    break;
                }

                type += c;
            }

            return type;
        }

        /// <summary>
        /// Only CZCE contracts change: their Symbol becomes Code_F.InstrumentId when it parses. Any
        /// other contract, or a symbol that does not parse, is left as is.
        /// </summary>
        private static void ProcessCZCEContractInfoToThreeNumber(ContractInfo contractInfo)
        {
            if (contractInfo == null)
                return;
            //CZCE
            if (contractInfo.Exchange == Exchange_F.CZCE)
            {
                var code = new Code_F(contractInfo.Symbol);
                if (code.IsBad)
                    return;
                contractInfo.Symbol = code.InstrumentId;
            }
        }

        /// <summary>
        /// Fetches the broker company list. An empty response returns the list after it was cleared
        /// in place. A null deserialized result throws, is logged, and returns that emptied list. A
        /// reply with no data sets CompanyInfos to null.
        /// </summary>
        public static async Task<List<CompanyInfo>> LoadCompanyInfo()
        {
            try
            {
                CompanyInfos.Clear();
                var url = HttpManager.GetReplaceUrl(UrlType.GetCompanyInfo);
                var res = await HttpHelper.HttpGetStringAsync(url);
                if (!string.IsNullOrEmpty(res))
                {
                    var webResult = JsonParser.Instanse.DeserializeToStr<WebResult<CompanyInfo>>(res);
                    CompanyInfos = webResult.data;
                }
                return CompanyInfos;
            }
            catch (Exception ex)
            {
                LogHelper.Trade.LogError("LoadCompanyInfo: " + ex.ToString());
                return CompanyInfos;
            }
        }

        /// <summary>
        /// Rebuilds OptionCodes from the stock-name table of the five option markets, after
        /// refreshing the option kind list.
        /// </summary>
        public static async Task LoadOptionCodesByMarketAsync()
        {
            // Clearing happens before the awaited query. Until the loop below finishes,
            // OptionCodes is empty or partly filled, and option lookups fall back to display
            // codes.
            OptionCodes.Clear();
            LoadQuoteOptionList();

            var marketIds = new List<Privotec.Core.Market>
            {
                Privotec.Core.Markets.DLOption,
                Privotec.Core.Markets.IndexOption,
                Privotec.Core.Markets.SHOption,
                Privotec.Core.Markets.ZZOption,
                Privotec.Core.Markets.GZOption
            };
            var dataTable = await StockNameCache.Instance.AsyncQueryByMarkets(marketIds);
            if (dataTable == null || dataTable.Rows.Count < 1)
            {
                return;
            }
            int len = dataTable.Rows.Count;
            for (int i = 0; i < len; i++)
            {
                DataRow row = dataTable.Rows[i];
                var optionCode = new JALSAVANOptionCode();
                optionCode.JALSAVANCode = row["CODE"].ToString();
                optionCode.JALSAVANMarket = row["MARKET"].ToString();
                // CODE and MARKET are read first, but a row whose NAME does not split into exactly
                // two parts is skipped entirely.
                var namearr = row["NAME"].ToString().Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (namearr == null || namearr.Length != 2)
                {
                    continue;
                }

                var code = namearr[1];
                var index = code.IndexOf('@');
                // Without an '@' after position 0, ExchangeCode is left unset, yet the entry is
                // still added.
                if (index > 0)
                {
                    optionCode.ExchangeCode = code.Substring(0, index);
                }
                OptionCodes.Add(optionCode);
            }

            return;
        }

        /// <summary>
        /// Refreshes the option kind list that GetStockIndexExchange and GetCFFEXOptionTarget
        /// search.
        /// </summary>
        public static void LoadQuoteOptionList()
        {
            OptionKindClass.Getinstance().GetOptionKindList();
        }

        /// <summary>
        /// Finds the option kind whose link_code equals stockCode and converts its market name back
        /// to an exchange. Returns BadExchange when none matches.
        /// </summary>
        public static Exchange_F GetStockIndexExchange(string stockCode)
        {
            var optionKind = OptionKindClass.Getinstance().OptionKinds.Find(x => x.link_code == stockCode);
            if (optionKind == null)
            {
                return Exchange_F.BadExchange;
            }

            return GetFutureExchange(optionKind.market_code);
        }

        /// <summary>
        /// Finds the option kind by link_name and builds the underlying Code_F from its link_code
        /// and the exchange of its market. Returns Code_F._badValue when none matches.
        /// </summary>
        public static Code_F GetCFFEXOptionTarget(string varietyCode)
        {
            var optionKind = OptionKindClass.Getinstance().OptionKinds.Find(x => x.link_name == varietyCode);
            if (optionKind == null)
            {
                return Code_F._badValue;
            }

            var exchange = GetFutureExchange(optionKind.market_code);
            var code = new Code_F(optionKind.link_code, exchange);

            return code;
        }

        /// <summary>
        /// Reverse lookup over MarketFutDic. The loop does not stop at a match, so the last
        /// matching pair wins. A ShangHaiFutures name yields whichever of INE and SHFE comes later,
        /// and an empty name yields one of BadValue, CFFEX or BadExchange. An unknown name gives
        /// BadExchange.
        /// </summary>
        private static Exchange_F GetFutureExchange(string marketName)
        {
            var exchange = Exchange_F.BadExchange;
            foreach (var pair in MarketFutDic)
            {
                if (pair.Value == marketName)
                {
                    exchange = pair.Key;
                }
            }

            return exchange;
        }

        /// <summary>
        /// Appends 期货 to the company name unless it already contains it, then fetches the notice
        /// for that name and account. Any non-empty notice is forwarded through ApiController.
        /// </summary>
        public static async Task HandleCompanyNotice(string companyName, string userAccount)
        {
            if (!companyName.Contains("期货"))
            {
                companyName += "期货";
            }

            var noticeStr = await FutureQsNameToIdClass.Getinstance().GetNoticeStr(companyName, userAccount);
            if (!string.IsNullOrEmpty(noticeStr))
            {
                ApiController.Instance.SendAsync(MsgType.MTS_CT_Rcv_OtherLoginInform, noticeStr);
            }
        }

        /// <summary>
        /// Fetches company records and converts them into CompanyCollection.Companies. A null or
        /// empty record list makes ConvertCompany throw, and the exception reaches the caller.
        /// </summary>
        public static async Task InitCompany()
        {
            var serverCompanies = await GetCompanies();
            ConvertCompany(serverCompanies);
        }

        /// <summary>
        /// Rebuilds CompanyCollection.Companies from server records, skipping hidden companies,
        /// counters and gateways. An exception inside the loop is logged and leaves only the
        /// companies added so far.
        /// </summary>
        private static void ConvertCompany(List<ServerCompany> serverCompanies)
        {
            CompanyCollection.Companies = new List<ICompany>();
            // The throw comes after Companies was reset, so a caller that catches it sees an empty
            // collection.
            if (serverCompanies == null || !serverCompanies.Any())
            {
                throw new System.Exception("期货公司不能为空");
            }

            try
            {
                foreach (var serverCompany in serverCompanies)
                {
                    if (!serverCompany.IsShow())
                        continue;
                    // For a duplicate company_id, the first visible record wins.
                    if (CompanyCollection.Companies.Any(f => f.CompanyID.Equals(serverCompany.company_id)))
                        continue;
                    // Category is the upper-cased first-letter spelling of the name's first
                    // character. An empty company_name makes First throw, which ends the loop
                    // through the catch below.
                    var py = Privotec.Util.PinYin.PinYinClass.GetFirstSpell(serverCompany.company_name.First().ToString());
                    var company = new Company
                    {
                        CompanyName = serverCompany.company_name,
                        CompanyID = serverCompany.company_id,
                        Category = py.ToUpper(),
                        AppID = serverCompany.app_id
                    };
                    company.CounterList = new List<Counter>();
                    if (serverCompany.counter_list != null && serverCompany.counter_list.Any())
                    {
                        // Counters are ordered by sort_id, with ties broken by counter_id. The
                        // sorted list is written back onto the server record.
                        serverCompany.counter_list = serverCompany.counter_list
                            .OrderBy(r => r.sort_id)
                            .ThenBy(r => r.counter_id)
                            .ToList();
                        foreach (var serverCounter in serverCompany.counter_list)
                        {
                            if (!serverCounter.IsShow())
                                continue;
                            int counterId = serverCounter.counter_id;
                            Counter counter = new Counter
                            {
                                CounterID = counterId,
                                CounterName = serverCounter.counter_name,
                                AuthCode = serverCounter.auth_code,
                                BrokerID = serverCounter.broker_id,
                                AuthFile = serverCounter.file_name_with_extension,
                                EntrustWay = serverCounter.entrust_way,
                                Extension = JsonParser.Instanse.DeserializeToStr<CounterEx>(serverCounter.extension),
                                OutCounterID = serverCounter.wt_id,
                                OutCompanyID = serverCompany.qs_id,
                                CertFile = serverCounter.cert_file_key,
                            };

                            // A counter_type that does not parse leaves CounterType at its
                            // default.
                            if (CounterType.TryParse(serverCounter.counter_type, out CounterType counterType))
                            {
                                counter.CounterType = counterType;
                            }
                            if (serverCounter.gateway_list != null)
                            {
                                serverCounter.gateway_list = serverCounter.gateway_list
                                    .OrderBy(r => r.sort_id)
                                    .ThenBy(r => r.gateway_id)
                                    .ToList();
                                // ApiInfos is assigned only when gateway_list is present. Gateways
                                // are ordered the same way as counters before hidden ones are
                                // skipped.
                                counter.ApiInfos = new List<ApiInfo>();
                                foreach (var serverApiInfo in serverCounter.gateway_list)
                                {
                                    if (!serverApiInfo.IsShow())
                                        continue;
                                    var apiInfo = new ApiInfo()
                                    {
                                        ApiID = serverApiInfo.gateway_id,
                                        ApiName = serverApiInfo.gateway_name,
                                        TradeIP = serverApiInfo.trade_ip,
                                        QuoteIP = serverApiInfo.quote_ip,
                                        QueryIp = serverApiInfo.query_ip,
                                        DisplayIP = serverApiInfo.display_ip,
                                    };
                                    // is_fens must be text that bool.TryParse accepts, such as
                                    // "true" or "False". Anything else leaves IsFens at its
                                    // default.
                                    if (bool.TryParse(serverApiInfo.is_fens, out bool fens))
                                    {
                                        apiInfo.IsFens = fens;
                                    }
                                    counter.ApiInfos.Add(apiInfo);
                                }
                            }
                            company.CounterList.Add(counter);
                        }
                    }
                    CompanyCollection.Companies.Add(company);
                }
            }
            catch (Exception e)
            {
                LogHelper.Trade.LogError($"Load New Company Failed: [{e}]");
            }
        }

        /// <summary>
        /// Compares the locally stored company version with the server's. A mismatch, including one
        /// side being null, tells the helper to fetch from the web, and the server version is
        /// passed along.
        /// </summary>
        public static async Task<List<ServerCompany>> GetCompanies()
        {
            try
            {
                bool isNeedGetCompaniesFromWeb = false;
                var version = await FuturesDataBackupManager.Instance.QueryAsync(FuturesDataType.COMPANYVERSION.ToString());
                var serverVersion = await FuturesWebDataHelper.GetFuturesVersionAsync();
                if (!string.Equals(version, serverVersion))
                {
                    LogHelper.Trade.LogInfo($"localVersion:{version}, remoteVersion:{serverVersion}, Get All Companies");
                    isNeedGetCompaniesFromWeb = true;
                }
                var serverCompanyList = await FuturesWebDataHelper.GetFuturesCompaniesAsync(HttpManager.GetReplaceUrl(UrlType.GetServerCompany), isNeedGetCompaniesFromWeb, serverVersion);
                return serverCompanyList;
            }
            catch (Exception ex)
            {
                LogHelper.Trade.LogError(ex.ToString());
                // Any exception above forces a web fetch with an empty version. A failure in this
                // fetch is not caught and propagates to the caller.
                var serverCompanyFinally = await FuturesWebDataHelper.GetFuturesCompaniesAsync(HttpManager.GetReplaceUrl(UrlType.GetServerCompany), true, "");
                return serverCompanyFinally;
            }
        }

        /// <summary>
        /// Makes sure an auth file exists at BaseDirectory/dat/fileKey, and returns true for an
        /// empty key. An existing file is accepted without checking its content; otherwise it is
        /// downloaded under the key's name.
        /// </summary>
        public static async Task<bool> LoadAuthFile(string fileKey)
        {
            if (string.IsNullOrEmpty(fileKey))
            {
                return true;
            }
            var filePath = Path.Combine(ApplicationHelper.BaseDirectory, "dat");
            var fileFullName = Path.Combine(filePath, fileKey);
            if (File.Exists(fileFullName))
            {
                return true;
            }
            return await DownloadFile(fileKey, filePath, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Makes sure the certificate folder for a company holds files. An empty key returns true
        /// without any file. A blank certAddress, or one whose first three characters are not smk,
        /// smi or sms, returns false.
        /// </summary>
        public static async Task<bool> LoadCertFile(string fileKey, string companyID, string certAddress)
        {
            if (string.IsNullOrEmpty(fileKey))
            {
                return true;
            }
            if (string.IsNullOrWhiteSpace(certAddress))
            {
                return false;
            }
            // Needs at least three characters; a shorter non-blank address throws
            // ArgumentOutOfRangeException.
            var certHead = certAddress.Substring(0, 3);
            string folder = @"{0}data{1}";
            if (certHead == "smk" || certHead == "smi" || certHead == "sms")
            {
                // Example: prefix "smk" and companyID "12" give the folder "smkdata12".
                folder = string.Format(folder, certHead, companyID);
            }
            else
            {
                return false;
            }

            var filePath = Path.Combine(ApplicationHelper.BaseDirectory, folder);
            // companyID is part of the folder name, so the resolved path must stay below
            // BaseDirectory.
            if (!IsInsideFolder(ApplicationHelper.BaseDirectory, filePath))
            {
                LogHelper.Trade.LogError("Cert folder is outside base directory:" + folder);
                return false;
            }
            // Any file already in the folder counts as done, whatever its name.
            if (Directory.Exists(filePath) && Directory.GetFiles(filePath).Length > 0)
            {
                return true;
            }
            // The downloaded certificate keeps the server's file name.
            return await DownloadFile(fileKey, filePath).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the file's name and MD5 from the web, downloads its bytes into filePath, and
        /// keeps them only if the MD5 matches. Returns true for a target file that already exists,
        /// without downloading or checking it. Returns false on missing info, a path outside the
        /// folder, a failed download, an MD5 mismatch or any exception.
        /// </summary>
        private static async Task<bool> DownloadFile(string fileKey, string filePath, bool useKeyAsName = false)
        {
            try
            {
                var webFileInfo = await GetWebFileInfo(fileKey);
                if (webFileInfo == null || string.IsNullOrEmpty(webFileInfo.file_name) || string.IsNullOrEmpty(webFileInfo.file_md5))
                {
                    return false;
                }

                // useKeyAsName saves the file under fileKey instead of the server name, which is
                // the name LoadAuthFile checks for.
                var fileFullName = Path.Combine(filePath, useKeyAsName ? fileKey : webFileInfo.file_name);
                // The server-supplied name can contain separators or "..", so the final path must
                // still resolve inside filePath.
                if (!IsInsideFolder(filePath, fileFullName))
                {
                    LogHelper.Trade.LogError("File:" + fileKey + " path is outside target folder");
                    return false;
                }
                if (File.Exists(fileFullName))
                {
                    return true;
                }

                var url = string.Format(HttpManager.GetReplaceUrl(UrlType.DownloadFile), fileKey);
                var fileBytes = await HttpHelper.HttpByteArrayAsync(url);
                if (fileBytes == null)
                {
                    LogHelper.Trade.LogError("File:" + fileKey + " Download failed");
                    return false;
                }

                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // FileMode.Create truncates any file that appeared after the existence check
                // above.
                using (var  fs=new FileStream(fileFullName,FileMode.Create))
                {
                    fs.Write(fileBytes, 0, fileBytes.Length);
                }
                var localMD5 = MD5CSharp.GetMD5HashFromFile(fileFullName);
                // The hash comparison ignores case. On a mismatch the written file is deleted, so
                // a later call downloads it again.
                if (!string.Equals(localMD5, webFileInfo.file_md5, StringComparison.OrdinalIgnoreCase))
                {
                    LogHelper.Trade.LogError("File:" + fileKey + " MD5 failed");
                    File.Delete(fileFullName);
                    return false;
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddTradeExceptionAndLocal(ex, "QuerySupport.DownloadFile", ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when path resolves strictly below baseFolder, compared case-insensitively.
        /// Appending a separator to the base stops "C:\app" from matching "C:\app2\x", and the
        /// length test rejects the base itself. Example: base "C:\app" and path "C:\app\..\x"
        /// resolves to "C:\x" and fails. An empty base means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!Path.EndsInDirectorySeparator(baseFull))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            var full = Path.GetFullPath(path);
            return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Asks the file-info service about fileKey. Returns null, with a log entry, for an empty
        /// reply, an undecodable one, a code other than "0" or missing data, and also returns null
        /// on any exception.
        /// </summary>
        private static async Task<FutureWebFileInfo> GetWebFileInfo(string fileKey)
        {
            try
            {
                var url = string.Format(HttpManager.GetReplaceUrl(UrlType.GetFileInfo), fileKey);
                var res = await HttpHelper.FlightHttpGetStringAsync(url, "application/x-www-form-urlencoded", 4000, null);
                if (string.IsNullOrEmpty(res))
                {
                    LogHelper.Trade.LogError("GetWebFileInfo is null:" + fileKey);
                    return null;
                }
                var fileRsp = JsonParser.Instanse.DeserializeToStr<FutureWebFileRsp>(res);
                if (fileRsp == null)
                {
                    LogHelper.Trade.LogError("GetWebFileInfo is null:" + fileKey);
                    return null;
                }
                if (fileRsp.code != "0" || fileRsp.data == null)
                {
                    LogHelper.Trade.LogError("GetWebFileInfo error:" + fileKey + " " + fileRsp.code);
                    return null;
                }
                return fileRsp.data;
            }
            catch (Exception ex)
            {
                APMLogger.AddTradeExceptionAndLocal(ex, "QuerySupport.GetFileInfo", ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Reverses the option mapping: returns the exchange code for a quote-side option Security.
        /// Returns an empty string when the security is bad, not on an option market, or unmapped.
        /// </summary>
        public static string GetExchangeCode(Security security)
        {
            string exchange = string.Empty;
            if (Security.IsGood(security) && security.Market.IsOption())
            {
                var code =
                    OptionCodes.Find(x => x.JALSAVANCode.Equals(security.Code.ToString()));
                if (code != null)
                {
                    exchange = code.ExchangeCode;
                }
            }
            return exchange;
        }

        /// <summary>
        /// Returns the display code, replaced by the mapped quote code for options found in
        /// OptionCodes, or an empty string for a bad code. Arbitrage codes are not translated here.
        /// </summary>
        public static string GetJALSAVANCode(Code_F code)
        {
            if (code.IsBad)
            {
                return string.Empty;
            }

            var jalsavanCode = code.DisplayCode;
            if (code.ProductClass == ProductClass.ProdClassOption)
            {
                var code0 =
                    OptionCodes.Find(x => x.ExchangeCode.Equals(code.DisplayCode));
                if (code0 != null)
                {
                    jalsavanCode = code0.JALSAVANCode;
                }
            }

            return jalsavanCode;
        }

        /// <summary>
        /// Returns the futures market name for the exchange, switching to the option market only
        /// for options with an OptionCodes match. The indexers throw when the exchange is missing
        /// from the table they use.
        /// </summary>
        public static string GetJALSAVANMarket(Code_F code)
        {
            if (code.IsBad)
            {
                return string.Empty;
            }

            var jalsavanMarket = MarketFutDic[code.Exchange];
            if (code.ProductClass == ProductClass.ProdClassOption)
            {
                var jalsavanCode =
                    OptionCodes.Find(x => x.ExchangeCode.Equals(code.DisplayCode));
                if (jalsavanCode != null)
                {
                    jalsavanMarket = MarketOptionDic[code.Exchange];
                }
            }

            return jalsavanMarket;
        }

        /// <summary>
        /// Resolves a code to its quote market and quote code. Returns false for a bad code, an
        /// exchange missing from the table needed, or a blank market or code. Example: a CFFEX
        /// future maps to the empty market string and returns false.
        /// </summary>
        public static bool GetJALSAVANMarketCode(Code_F code, out string jalsavanMarket, out string jalsavanCode)
        {
            jalsavanMarket = string.Empty;
            jalsavanCode = string.Empty;
            if (code.IsBad)
            {
                return false;
            }

            // MarketFutDic is the first gate for every product class, as in
            // ConvertSymbolToSecurity.
            if (!MarketFutDic.TryGetValue(code.Exchange, out jalsavanMarket))
            {
                return false;
            }

            jalsavanCode = code.DisplayCode;
            // An option without an OptionCodes match keeps the futures market and the display
            // code.
            if (code.ProductClass == ProductClass.ProdClassOption)
            {
                var code0 =
                    OptionCodes.Find(x => x.ExchangeCode.Equals(code.DisplayCode));
                if (code0 != null)
                {
                    jalsavanCode = code0.JALSAVANCode;
                    // The option market replaces the futures market only after a match, so a
                    // matched option on SH_IDX or SZ_IDX returns false here.
                    if (!MarketOptionDic.TryGetValue(code.Exchange, out jalsavanMarket))
                    {
                        return false;
                    }
                }
            }
            else if (code.ProductClass == ProductClass.ProdClassArbitrage)
            {
                // Arbitrage codes are looked up by DisplayCode. On a miss, jalsavanCode holds
                // whatever TryGetQuoteCode assigned, and the blank check at the end decides the
                // result.
                ArbitrageContractManager.Instance.TryGetQuoteCode(code.DisplayCode, out jalsavanCode);
                //market已赋值
                if (!MarketArbitrageDic.TryGetValue(code.Exchange, out jalsavanMarket))
                {
                    return false;
                }
            }

            return !string.IsNullOrWhiteSpace(jalsavanMarket) && !string.IsNullOrWhiteSpace(jalsavanCode);

        }

        /// <summary>
        /// Returns true only when the code maps to a quote market and code and MainContractClass
        /// reports that Security as a main contract. Unmapped codes return false.
        /// </summary>
        public static bool IsMainContract(Code_F code)
        {
            if (code == null || code.IsBad)
            {
                return false;
            }
            if (GetJALSAVANMarketCode(code, out var jalsavanMarket, out var jalsavanCode))
            {
                var security = new Security(jalsavanMarket, jalsavanCode);
                var result = MainContractClass.Getinstance().IsMainContract(security);
                return result;
            }
            else
            {
                return false;
            }
        }
    }


}
