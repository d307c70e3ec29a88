/*
 * Keeps a process-wide cache of futures, cross-variety arbitrage and option variety descriptions,
 * keyed by variety code and filled from three HTTP endpoints. InitVariety loads under an async
 * lock, always loads futures and optionally options and arbitrage. Each loader skips its request
 * if DataInited shows its product class was loaded within the last hour. Futures must come before
 * arbitrage, since arbitrage entries borrow trading hours from cached futures entries. Option keys
 * carry a "-" prefix so they share the dictionary with futures codes, and a data-time event
 * reloads futures and options once more than ten minutes pass.
 */
using Privotec.Util;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Flight.Base;
using Jalsavan.Sdk.FuturePro;

namespace Jalsavan.Sdk;

/// <summary>
/// 品种管理类（已作废，仅为了提供期权品种数据，期待后续覆盖，语言统一后，该类可作废）
/// 使用方式：首先调用Init方法，初始化期权品种数据，然后调用VarietyInfos获取期权品种数据
/// </summary>
public class VarietyManager
{
    /// <summary>
    /// 品种数据(Type->VarietyInfo)
    /// 目前字符串没用Type+Market+ProductClass，而是直接用的Type（后续优化）
    /// </summary>
    public static ConcurrentDictionary<string, VarietyInfo> VarietyInfos { get; private set; } = new();

    #region 初始化
    /// <summary>
    /// Minimum age of a DataInited timestamp before InitVariety requests that product class again:
    /// one hour.
    /// </summary>
    private static TimeSpan VARIETYINTERVAL = new TimeSpan(1, 0, 0);
    /// <summary>
    /// Held for the whole of InitVariety so concurrent callers run one after another instead of
    /// issuing duplicate requests; the data-time handler does not take it.
    /// </summary>
    private static readonly AsyncLock _initAsyncLock = new AsyncLock();

    //已经初始化的品种标志
    private static readonly ConcurrentDictionary<ProductClass, DateTime> DataInited = new ConcurrentDictionary<ProductClass, DateTime>();

    /// <summary>
    /// Runs on first use of the class and subscribes the refresh handler, so periodic reloads start
    /// only once something touches VarietyManager.
    /// </summary>
    static VarietyManager()
    {
        DateTimeService.DataTimeChange += DateTimeService_DataTimeChange;
    }

    /// <summary>
    /// 初始化期权品种
    /// </summary>
    /// <param name="isNeedInitOptionVariety"></param>
    /// <param name="isNeedArbitrageVariety"></param>
    /// <returns></returns>
    public static async Task<bool> InitVariety(bool isNeedInitOptionVariety = false, bool isNeedArbitrageVariety = false)
    {
        try
        {
            using (await _initAsyncLock.LockAsync())
            {
                // Futures load unconditionally and first; a failure here does not stop the option
                // or arbitrage steps, it only makes the combined result false.
                bool resultFutures = await InitFuturesVariety().ConfigureAwait(false);
                bool resultOption = true;

                if (isNeedInitOptionVariety)
                {
                    resultOption = await InitOptionVariety().ConfigureAwait(false);
                    if (!resultOption)
                    {
                        NotifyCommands.Instance.InvokePrintLogMessage("初始化期权品种失败。");
                    }
                }

                
                bool resultArbitrage = true;
                // Runs after futures because InitArbitrageVariety copies trading hours from
                // futures entries already in VarietyInfos.
                if (isNeedArbitrageVariety)
                {
                    resultArbitrage = await InitArbitrageVariety().ConfigureAwait(false);
                }

                return resultFutures && resultOption && resultArbitrage;
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one while acquiring the lock, is logged and reported as
            // false rather than rethrown.
            APMLogger.AddTradeExceptionAndLocal(ex, nameof(VarietyManager) + ".Init", $"{nameof(VarietyManager)}.Init exception：{ex}");
            return false;
        }
    }

    /// <summary>
    /// 初始化期货品种
    /// </summary>
    /// <returns></returns>
    private static async Task<bool> InitFuturesVariety()
    {
        //刷新间隔判断
        if (DataInited.TryGetValue(ProductClass.Future, out DateTime refreshTime) && DateTime.Now - refreshTime < VARIETYINTERVAL)
        {
            // Loaded less than VARIETYINTERVAL ago: reuse the cache and report success without a
            // request.
            return true;
        }

        try
        {
            LogHelper.Trade.LogInfo($"Begin RequestVariety...");
            if (await RequestVarietyV2Detail().ConfigureAwait(false))
            {
                // Set only on success, so a failed load is retried on the next InitVariety call
                // regardless of the interval.
                DataInited[ProductClass.Future] = DateTime.Now;
                return true;
            }
        }
        catch (Exception ex)
        {
            APMLogger.AddTradeExceptionAndLocal(ex, nameof(VarietyManager) + "." + nameof(InitFuturesVariety), $"{nameof(InitFuturesVariety)} exception：{ex}");
        }
        finally
        {
            LogHelper.Trade.LogInfo($"End RequestVariety");
        }
        return false;
    }

    /// <summary>
    /// Downloads the futures variety list and writes one VarietyInfo per accepted row, replacing
    /// entries with the same key. Returns true once the list validates, even if every row is
    /// skipped or fails to convert; false on failed validation or an exception outside the row
    /// loop.
    /// </summary>
    private static async Task<bool> RequestVarietyV2Detail()
    {
        try
        {
            string url = HttpManager.GetReplaceUrl(UrlType.FUTVARIETYLISTV2);
            var responseStr = await FuturesWebDataHelper.GetFuturesDataAsStringAsync(url, FuturesDataType.SECURITYINFO, LocalValidResponseFutures);
            // The validator handed to the fetch helper is applied again to the returned string;
            // false means empty, not deserializable, an errorcode other than "0", or an empty
            // list.
            if (!LocalValidResponseFutures(responseStr, FuturesDataType.SECURITYINFO))
            {
                return false;
            }
            // Validation has already ensured result.list is present and non-empty.
            HuntGoldInfos<HuntGoldVariety> jsonResult = JsonHelper.DeserializeObjectByString<HuntGoldInfos<HuntGoldVariety>>(responseStr);
            var variety = jsonResult.result.list;
            foreach (HuntGoldVariety data in variety)
            {
                try
                {
                    // Rows whose market_code is not an Exchange_F name, or not in MarketFutSet,
                    // are skipped without logging.
                    if (!Enum.TryParse<Exchange_F>(data.market_code, out var fMarket))
                    {
                        continue;
                    }

                    if (!MarketFutSet.Contains(fMarket))
                    {
                        continue;
                    }
                    // A null trade_unit makes Replace throw, and the catch below drops only this
                    // row. Type is then upper-cased for CZCE and CFFEX and lower-cased elsewhere,
                    // so "ab" from CZCE is stored as "AB".
                    VarietyInfo varietyInfo = new VarietyInfo()
                    {
                        Market = fMarket,
                        Name = data.name,
                        Type = data.code,
                        TradeUnit = data.trade_amount,
                        BidUnit = data.price_coefficient,
                        PriceUnit = data.price_unit,
                        UnitName = data.trade_unit.Replace("/手", ""),
                        PriceStep = data.min_change,
                    };
                    //品种大小写转换
                    varietyInfo.Type = (varietyInfo.Market == Exchange_F.CZCE || varietyInfo.Market == Exchange_F.CFFEX) ? varietyInfo.Type.ToUpper() : varietyInfo.Type.ToLower();
                    // Trading hours are set only when trade_time has entries; otherwise
                    // TradeTimeList and IsNightTrading keep their defaults.
                    if (data.trade_time != null && data.trade_time.Count > 0)
                    {
                        varietyInfo.TradeTimeList = new List<TradeTimeSpan>();
                        foreach (HuntGoldTradeTime tradetime in data.trade_time)
                        {
                            TradeTimeSpan timeSpan = new TradeTimeSpan();
                            // begin and close are read as hhmmss digit pairs: "213000" gives
                            // 21:30:00 and "240000" a 24-hour span. A string shorter than six
                            // characters throws, and the catch below drops the whole row.
                            timeSpan.StartTime = new TimeSpan(tradetime.begin.Substring(0, 2).ToInt(), tradetime.begin.Substring(2, 2).ToInt(), tradetime.begin.Substring(4, 2).ToInt());
                            timeSpan.EndTime = new TimeSpan(tradetime.close.Substring(0, 2).ToInt(), tradetime.close.Substring(2, 2).ToInt(), tradetime.close.Substring(4, 2).ToInt());
                            // Type "2" marks a night session; the variety is flagged for night
                            // trading if any session has that type.
                            timeSpan.IsNight = tradetime.type.Trim() == "2";
                            varietyInfo.TradeTimeList.Add(timeSpan);
                        }
                        varietyInfo.IsNightTrading = data.trade_time.Exists(x => x.type == "2");
                    }
                    // Keyed by the case-normalized code; a later row with the same code replaces
                    // the earlier one.
                    VarietyInfos[varietyInfo.Type] = varietyInfo;
                }
                catch (Exception convertEx)
                {
                    // A conversion error affects only this row; the loop continues with the next.
                    APMLogger.AddTradeExceptionAndLocal(convertEx, nameof(VarietyManager) + ".RequestVarietyDetail", "convert to varietyinfo Exception：" + convertEx.ToString());
                }
            }
            return true;
        }
        catch (Exception ex)
        {
            APMLogger.AddTradeExceptionAndLocal(ex, nameof(VarietyManager) + ".RequestVarietyDetail", "Request varietyV2 Exception：" + ex.ToString());
            return false;
        }
    }

    /// <summary>
    /// Used both by the fetch helper and by RequestVarietyV2Detail; dataType is not read.
    /// </summary>
    private static bool LocalValidResponseFutures(string responseStr, FuturesDataType dataType)
    {
        if (string.IsNullOrEmpty(responseStr))
        {
            return false;
        }
        var resultJson = JsonHelper.DeserializeObjectByString<HuntGoldInfos<HuntGoldVariety>>(responseStr);
        if (resultJson == null)
        {
            LogHelper.Trade.LogError($"FuturesVariety deserialize error, reponseStr: {responseStr}");
            return false;
        }
        if (resultJson.errorcode != "0")
        {
            LogHelper.Trade.LogError($"Request futuresvariety error,code：{resultJson.errorcode},msg：{resultJson.errormsg}");
            return false;
        }
        // The null-conditional chain yields null when result or list is missing, and null > 0 is
        // false, so those cases reach the error below.
        if (resultJson.result?.list?.Count > 0)
        {
            return true;
        }
        LogHelper.Trade.LogError($"Request futuresvariety error:count=0");
        return false;
    }

    /// <summary>
    /// Exchanges whose futures varieties are kept.
    /// </summary>
    private static readonly HashSet<Exchange_F> MarketFutSet = new()
    {
        Exchange_F.SHFE, Exchange_F.CZCE, Exchange_F.DCE, Exchange_F.CFFEX,  Exchange_F.INE, Exchange_F.GFEX
    };

    /// <summary>
    /// 初始化跨品种期货
    /// </summary>
    /// <returns></returns>
    private static async Task<bool> InitArbitrageVariety()
    {
        //刷新间隔判断
        if (DataInited.TryGetValue(ProductClass.Arbitrage, out DateTime refreshTime) && DateTime.Now - refreshTime < VARIETYINTERVAL)
        {
            return true;
        }

        try
        {
            var url = HttpManager.GetReplaceUrl(UrlType.KSP_ARBITRAGE_VARIETY);
            var responseStr = await FuturesWebDataHelper.GetFuturesDataAsStringAsync(url, FuturesDataType.ARBITRAGEVARIETY, LocalValidResponseArbitrage);
            // Arbitrage responses carry code, msg and data instead of errorcode, errormsg and
            // result.list, hence a separate validator.
            if (!LocalValidResponseArbitrage(responseStr, FuturesDataType.ARBITRAGEVARIETY))
            {
                return false;
            }
            HuntGoldResponse<ArbitrageVarietyModel> jResult = JsonHelper.DeserializeObjectByString<HuntGoldResponse<ArbitrageVarietyModel>>(responseStr);
            var arbitrageDatas = jResult.data;
            foreach (ArbitrageVarietyModel data in arbitrageDatas)
            {
                try
                {
                    // Only CZCE, DCE and GFEX rows pass. Type comes from the variety field and is
                    // stored without case change.
                    if (!Enum.TryParse<Exchange_F>(data.market_code, out var fMarket))
                    {
                        continue;
                    }

                    if (!MarketArbitrageSet.Contains(fMarket))
                    {
                        continue;
                    }

                    VarietyInfo varietyInfo = new VarietyInfo()
                    {
                        Market = fMarket,
                        Name = data.name,
                        Type = data.variety,
                        TradeUnit = data.trade_amount,
                        BidUnit = data.price_coefficient,
                        PriceUnit = data.price_unit,
                        UnitName = data.trade_unit.Replace("/手", ""),
                        PriceStep = data.min_change,
                        ProductClass = ProductClass.Arbitrage
                    };

                    // The first space followed by letters, case ignored, names the futures code:
                    // for Type "AB cd" the match " cd" trims to "cd". The lookup is
                    // case-sensitive, so the code must equal the futures key exactly; if no
                    // futures entry exists, the arbitrage entry gets no trading hours.
                    Regex regex = new Regex(" [a-z]+", RegexOptions.IgnoreCase);
                    var reMatch = regex.Match(varietyInfo.Type);
                    if (reMatch != null && !string.IsNullOrEmpty(reMatch.Value))
                    {
                        string futuresType = reMatch.Value.Trim(' ');
                        if (VarietyInfos.TryGetValue(futuresType, out VarietyInfo fuType))
                        {
                            varietyInfo.IsNightTrading = fuType.IsNightTrading;
                            // The same list instance is assigned to both entries, so a change to
                            // one list is seen through both.
                            varietyInfo.TradeTimeList = fuType.TradeTimeList;
                        }
                    }
                    VarietyInfos[varietyInfo.Type] = varietyInfo;
                }
                catch (Exception convertEx)
                {
                    APMLogger.AddTradeExceptionAndLocal(convertEx, nameof(VarietyManager) + "." + nameof(InitArbitrageVariety), "convert to ArbitrageVariety Exception：" + convertEx.ToString());
                }
            }
            // Unlike futures, the timestamp is set whenever the response validates, even if no row
            // converted.
            DataInited[ProductClass.Arbitrage] = DateTime.Now;
            return true;
        }
        catch (Exception ex)
        {
            APMLogger.AddTradeExceptionAndLocal(ex, nameof(VarietyManager) + "." + nameof(InitArbitrageVariety), ex.ToString() ?? "");
            return false;
        }
    }

    /// <summary>
    /// Same checks as LocalValidResponseFutures, for the code/msg/data response shape; dataType is
    /// not read.
    /// </summary>
    private static bool LocalValidResponseArbitrage(string responseStr, FuturesDataType dataType)
    {
        if (string.IsNullOrEmpty(responseStr))
        {
            return false;
        }
        var resultJson = JsonHelper.DeserializeObjectByString<HuntGoldResponse<ArbitrageVarietyModel>>(responseStr);
        if (resultJson == null)
        {
            LogHelper.Trade.LogError($"ArbitrageVariety deserialize error, reponseStr: {responseStr}");
            return false;
        }
        if (resultJson.code != "0")
        {
            LogHelper.Trade.LogError($"Request ArbitrageVariety error,code：{resultJson.code},msg：{resultJson.msg}");
            return false;
        }
        if (resultJson.data?.Count > 0)
        {
            return true;
        }
        LogHelper.Trade.LogError($"Request ArbitrageVariety error:count=0");
        return false;
    }

    /// <summary>
    /// Data time of the handler's last refresh; MinValue means no event has been seen yet.
    /// </summary>
    private static DateTime _lastDateTime = DateTime.MinValue;

    /// <summary>
    /// Exchanges whose arbitrage varieties are kept.
    /// </summary>
    private static readonly HashSet<Exchange_F> MarketArbitrageSet = new()
    {
        Exchange_F.CZCE, Exchange_F.DCE, Exchange_F.GFEX
    };

    /// <summary>
    /// 初始化期权品种
    /// </summary>
    /// <returns></returns>
    private static async Task<bool> InitOptionVariety()
    {
        //刷新间隔判断
        if (DataInited.TryGetValue(ProductClass.Option, out DateTime refreshTime) && DateTime.Now - refreshTime < VARIETYINTERVAL)
        {
            return true;
        }
        // RequestOptionVariety records the Option timestamp itself, so the refresh handler updates
        // it too.
        return await RequestOptionVariety().ConfigureAwait(false);
    }

    /// <summary>
    /// Downloads option varieties and adds each accepted one under "-" plus its normalized code.
    /// Returns true once the response validates; false on failed validation or an exception outside
    /// the row loop.
    /// </summary>
    private static async Task<bool> RequestOptionVariety()
    {
        try
        {
            string url = HttpManager.GetReplaceUrl(UrlType.OPTIONVARIETY);
            var responseStr = await FuturesWebDataHelper.GetFuturesDataAsStringAsync(url, FuturesDataType.OPTIONVARIETY, LocalValidResponseOption);
            if (!LocalValidResponseOption(responseStr, FuturesDataType.OPTIONVARIETY))
            {
                return false;
            }
            HuntGoldResponse<HuntGoldOptionVariety> jsonResult = JsonHelper.DeserializeObjectByString<HuntGoldResponse<HuntGoldOptionVariety>>(responseStr);
            var option = jsonResult.data;
            foreach (HuntGoldOptionVariety data in option)
            {
                try
                {
                    if (!Enum.TryParse<Exchange_F>(data.marketAbbreviation, out var fMarket))
                    {
                        continue;
                    }

                    if (!MarketOptionSet.Contains(fMarket))
                    {
                        continue;
                    }
                    // Outside SHFE a trailing "O" is removed before case normalization: CZCE "ABO"
                    // is keyed "-AB" and DCE "ABO" is keyed "-ab", while SHFE "abO" is keyed
                    // "-abo".
                    if (fMarket != Exchange_F.SHFE && data.varietyCode.EndsWith("O"))
                    {
                        data.varietyCode = data.varietyCode.Substring(0, data.varietyCode.Length - 1);
                    }
                    data.varietyCode = (fMarket == Exchange_F.CZCE || fMarket == Exchange_F.CFFEX) ? data.varietyCode.ToUpper() : data.varietyCode.ToLower();
                    var newCode = "-" + data.varietyCode;
                    // An existing key is never replaced, so later requests, including the periodic
                    // refresh, leave cached option entries unchanged; within one response the
                    // first row for a code wins.
                    if (VarietyInfos.ContainsKey(newCode))
                    {
                        continue;
                    }
                    // A missing tradingUnitName gives an empty UnitName, and a missing
                    // priceTradeUnit gives BidUnit 1; otherwise the cast truncates priceTradeUnit
                    // to int.
                    VarietyInfo varietyInfo = new VarietyInfo()
                    {
                        Market = fMarket,
                        Name = data.varietyName,
                        Type = newCode,
                        TradeUnit = data.tradingUnit,
                        UnitName = !string.IsNullOrEmpty(data.tradingUnitName) ? data.tradingUnitName.Replace("/手", "") : "",
                        BidUnit = data.priceTradeUnit.HasValue ? (int)data.priceTradeUnit.Value : 1,
                        PriceUnit = data.priceUnit,
                        PriceStep = data.minChange,
                        ProductClass = ProductClass.Option
                    };
                    if (data.tradeTime != null && data.tradeTime.Count > 0)
                    {
                        varietyInfo.TradeTimeList = new List<TradeTimeSpan>();
                        string timeFormat = "HHmmss";
                        foreach (HuntGoldTradeTime tradetime in data.tradeTime)
                        {
                            TradeTimeSpan timeSpan = new TradeTimeSpan();

                            // 24:0:0
                            if (tradetime.begin.Equals("240000"))
                            {
                                // The "HH" format accepts only 00–23, so "240000" is mapped to a
                                // 24-hour span here instead of being parsed.
                                timeSpan.StartTime = new TimeSpan(24, 0, 0);
                            }
                            else
                            {
                                // Other values must be exactly six digits hhmmss; anything else
                                // throws and drops this row through the catch below.
                                DateTime timeBegin = DateTime.ParseExact(tradetime.begin, timeFormat, System.Globalization.CultureInfo.InvariantCulture);
                                timeSpan.StartTime = new TimeSpan(timeBegin.Hour, timeBegin.Minute, timeBegin.Second);
                            }
                            if (tradetime.close.Equals("240000"))
                            {
                                timeSpan.EndTime = new TimeSpan(24, 0, 0);
                            }
                            else
                            {
                                DateTime timeEnd = DateTime.ParseExact(tradetime.close, timeFormat, System.Globalization.CultureInfo.InvariantCulture);
                                timeSpan.EndTime = new TimeSpan(timeEnd.Hour, timeEnd.Minute, timeEnd.Second);
                            }
                            timeSpan.IsNight = tradetime.type.Trim() == "2";
                            varietyInfo.TradeTimeList.Add(timeSpan);
                        }
                        varietyInfo.IsNightTrading = data.tradeTime.Exists(x => x.type == "2");
                    }
                    VarietyInfos[varietyInfo.Type] = varietyInfo;
                }
                catch (Exception convertEx)
                {
                    APMLogger.AddTradeExceptionAndLocal(convertEx, nameof(VarietyManager) + "." + nameof(RequestOptionVariety), "convert to Optionvariety Exception：" + convertEx.ToString());
                }
            }
            // Set even if every row was skipped, as long as the response validated.
            DataInited[ProductClass.Option] = DateTime.Now;
            return true;
        }
        catch (Exception ex)
        {
            APMLogger.AddTradeExceptionAndLocal(ex, nameof(VarietyManager) + "." + nameof(RequestOptionVariety), $"{nameof(InitOptionVariety)} exception：{ex}");
            return false;
        }
        finally
        {
            LogHelper.Trade.LogInfo($"End InitOptionVariety");
        }
    }

    /// <summary>
    /// Passes only a non-empty string that deserializes with code "0" and non-empty data; dataType
    /// is not read.
    /// </summary>
    private static bool LocalValidResponseOption(string responseStr, FuturesDataType dataType)
    {
        if (string.IsNullOrEmpty(responseStr))
        {
            return false;
        }

        var resultJson = JsonHelper.DeserializeObjectByString<HuntGoldResponse<HuntGoldOptionVariety>>(responseStr);
        if (resultJson == null)
        {
            LogHelper.Trade.LogError($"OptionVariety deserialize error, reponseStr: {responseStr}");
            return false;
        }

        if (resultJson.code != "0")
        {
            LogHelper.Trade.LogError($"Request Optionvariety error,code：{resultJson.code},msg：{resultJson.msg}");
            return false;
        }

        if (resultJson.data == null || !resultJson.data.Any())
        {
            LogHelper.Trade.LogError($"Request Optionvariety error:count=0");
            return false;
        }
        return true;
    }
    private static readonly HashSet<Exchange_F> MarketOptionSet = new()
    {
        Exchange_F.SHFE, Exchange_F.CZCE, Exchange_F.DCE, Exchange_F.CFFEX, Exchange_F.INE, Exchange_F.GFEX
    };

    /// <summary>
    /// 系统时间变化，重新加载品种信息
    /// </summary>
    /// <param name="dateTime"></param>
    private static async void DateTimeService_DataTimeChange(DateTime dateTime)
    {
        // The handler is async void, so everything is caught here: an exception escaping it could
        // not be caught by the code raising the event.
        try
        {
            // The first event only records its time. For example, after a first event at 09:00,
            // later events up to 09:10 do nothing, and one at 09:10:01 refreshes and moves the
            // mark.
            if (_lastDateTime == DateTime.MinValue)
            {
                //第一次
                _lastDateTime = dateTime;
            }
            // A data time that moves backwards gives a negative difference, so no refresh happens
            // until a time passes the stored mark by more than ten minutes.
            if (dateTime - _lastDateTime > new TimeSpan(0, 10, 0))
            {
                _lastDateTime = dateTime;

                // Calls the request methods directly, without _initAsyncLock or the hourly check,
                // and arbitrage is not refreshed. The futures request leaves DataInited untouched,
                // while the option request updates it.
                await RequestVarietyV2Detail();
                LogHelper.Quote.LogInfo("refresh futures variety");
                await RequestOptionVariety();
                LogHelper.Quote.LogInfo("refresh option variety");
            }
        }
        catch (Exception ex)
        {
            APMLogger.AddQuoteExceptionAndLocal(ex, $"{nameof(VarietyManager)}.{nameof(DateTimeService_DataTimeChange)}", "");
        }
    }

    #endregion 初始化
}
