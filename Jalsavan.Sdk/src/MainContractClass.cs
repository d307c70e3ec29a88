/*
 * Caches the main futures contracts and a map from readable names to those contracts, both loaded
 * from web endpoints. GetMainContractInfo fetches and parses the contract list under an async
 * lock. GetKindInfo then fetches variety names and builds the name map from that list, so the list
 * has to load first, which is the order GetMainContractAndName uses. Two volatile flags mark each
 * stage as loaded, and clearing them lets the next call request again; this happens when server
 * time moves on by more than an hour, or when GetLastestMainContractSecutiry is called. The public
 * getters load on demand only when their cache is empty.
 */
namespace Jalsavan.Sdk;

using System;
using System.Collections.Generic;
using Privotec.Core;
using Privotec.Util;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Jalsavan.Sdk.FuturePro;

public class MainContractClass
{
    /// <summary>
    /// Created once, when the type is first used, so the constructor subscribes to time changes
    /// only once.
    /// </summary>
    private static MainContractClass _instance = new MainContractClass();
    /// <summary>
    /// Set by GetMainContractInfo after any parsed response, even an empty one, and cleared to
    /// force the next call to request again.
    /// </summary>
    private volatile bool _isLoadedMaincontract;
    /// <summary>
    /// Set only when the rebuilt name map has at least one entry.
    /// </summary>
    private volatile bool _isLoadedKind;
    /// <summary>
    /// A successful non-empty load assigns a new list rather than changing this one, so lists
    /// already handed to callers are not altered.
    /// </summary>
    private List<Security> _mainContractSecutiry = new List<Security>();
    //合约名称映射的主力合约字段
    private Dictionary<string, Security> _maincontractNameDic = new Dictionary<string, Security>();
    /// <summary>
    /// Guards _isLoadedKind, the rebuild of _maincontractNameDic, and the copy made in
    /// GetMainContractNameDic.
    /// </summary>
    private object _loadKindLock = new object();
    /// <summary>
    /// Serialises GetMainContractInfo, so concurrent callers share one request instead of each
    /// sending one.
    /// </summary>
    private readonly AsyncLock _threadAsyncLock = new AsyncLock();
    /// <summary>
    /// MinValue means no time event has been seen yet.
    /// </summary>
    private DateTime _lastDateTime = DateTime.MinValue;

    private MainContractClass()
    {
        DateTimeService.DataTimeChange += DateTimeService_DataTimeChange;
    }

    public static MainContractClass Getinstance()
    {
        return _instance;
    }

    private void DateTimeService_DataTimeChange(DateTime dateTime)
    {
        // The first event only records the baseline.
        if (_lastDateTime == DateTime.MinValue)
        {
            _lastDateTime = dateTime;
        }

        // Example: with a baseline of 09:00, an event at 09:59 does nothing, while one at 10:30
        // triggers a reload and moves the baseline to 10:30.
        if (dateTime - _lastDateTime > TimeSpan.FromHours(1))
        {
            _lastDateTime = dateTime;
            //每次请求服务器时间的时候，判断是否大于一个小时，以获取新的主力合约配置
            UpdateMainContractSecutiry();
        }
    }

    private async Task UpdateMainContractSecutiry()
    {
        // Both flags are cleared first, because otherwise the early-return checks in the two
        // loaders would skip the request.
        _isLoadedMaincontract = false;
        _isLoadedKind = false;
        await GetMainContractAndName();
    }

    /// <summary>
    /// 获取期货品种信息
    /// </summary>
    private async Task GetKindInfo()
    {
        // Checked without the lock as a fast path, then checked again inside the lock in case
        // another caller finished in between.
        if (_isLoadedKind)
            return;
        try
        {
            var listKindInfo = await RequestVarietyV2();
            if (listKindInfo != null && listKindInfo.Any())
            {
                lock (_loadKindLock)
                {
                    if (_isLoadedKind)
                        return;
                    InitMainContractName(listKindInfo);
                    // Every contract in the list gets a key, so the map is empty only when the
                    // list is empty; the flag then stays false and a later call retries.
                    if (_maincontractNameDic.Any())
                        _isLoadedKind = true;
                }
            }
        }
        catch (Exception ex)
        {
            lock (_loadKindLock)
            {
                _isLoadedKind = false;
            }

            LogHelper.Quote.LogError("Main contract name loading failed：" + ex.Message);
        }

    }

    //通过varietyV2的品种信息确认主力合约
    private async Task<List<kindInfo>> RequestVarietyV2()
    {
        try
        {
            var varietyUrl = HttpManager.GetReplaceUrl(UrlType.FuturesMainContractKind);
            // The validator is passed to the helper and is also applied again to the returned
            // string.
            var result = await FuturesWebDataHelper.GetFuturesDataAsStringAsync(varietyUrl, FuturesDataType.SECURITYINFO,
                LocalValidResponse);
            if (!LocalValidResponse(result, FuturesDataType.SECURITYINFO))
            {
                return null;
            }
            var kindInfos = new List<kindInfo>();
            var jObject = JsonHelper.GetJObjectByString(result);
            // If "result" or "list" is missing, an exception is thrown; it is caught below and the
            // method returns null.
            var jArray = jObject["result"]["list"].AsArray();
            foreach (var jtoken in jArray)
            {
                var jMarket = jtoken["market_code"].ToString();
                var jType = jtoken["code"].ToString();
                var jName = jtoken["name"].ToString();
                // Codes from CZCE and CFFEX are upper-cased and all others lower-cased, e.g. "sr"
                // from CZCE becomes "SR". InitMainContractName compares these with case-sensitive
                // Equals.
                var kind = new kindInfo()
                {
                    type = jMarket == "CZCE" || jMarket == "CFFEX" ? jType.ToUpper() : jType.ToLower(),
                    name = jName
                };
                kindInfos.Add(kind);
            }
            return kindInfos;
        }
        catch (Exception ex)
        {
            LogHelper.Trade.LogError("Request varietyV2 Exception: " + ex.ToString());
            return null;
        }

    }

    /// <summary>
    /// Accepts a response only when it is non-empty, parses to an object, and has an errorcode
    /// whose text is "0".
    /// </summary>
    private bool LocalValidResponse(string responseStr, FuturesDataType dataType)
    {
        if (string.IsNullOrEmpty(responseStr))
        {
            return false;
        }

        var responseObj = JsonHelper.GetJObjectByString(responseStr);
        if (responseObj == null)
        {
            return false;
        }

        var code = responseObj["errorcode"].ToString();
        if (code != "0")
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 从home_futures_plus接口解析主力合约的结果转为standard security
    /// </summary>
    /// <param name="rsp"></param>
    /// <returns></returns>
    private List<Security> ParseInfoObjToSecurities(string rsp)
    {
        var maincontracts = new List<Security>();
        var dataRes = JsonHelper.GetJObjectByString(rsp);

        if (dataRes != null)
        {
            // ToJsonString gives a numeric 0 as 0 but a string "0" as "\"0\"", so only a numeric
            // zero passes this check.
            var code = dataRes["code"]?.ToJsonString();
            // A nonzero code is only logged, and the method still reads the data array below.
            if (code != "0")
            {
                LogHelper.Trade.LogError("parse maincontract error:" + dataRes["msg"]?.ToString());
            }

            foreach (var returnData in dataRes["data"]["result"].AsArray())
            {
                var stdCode = returnData["contractCode"].ToString();
                var market = returnData["market"].ToString();
                //外盘原油-127又改成129：NYSE
                if (market == "-127")
                {
                    market = "129";
                }

                var security = new Security(market, stdCode);
                maincontracts.Add(security);
            }
        }

        return maincontracts;
    }

    /// <summary>
    /// 合并主力合约和品种接口的名称
    /// </summary>
    /// <param name="kindInfos"></param>
    private void InitMainContractName(List<kindInfo> kindInfos)
    {
        // The map is rebuilt from scratch, so contracts dropped from the list lose their names.
        _maincontractNameDic.Clear();
        foreach (var mainSecurity in _mainContractSecutiry)
        {
            var code = mainSecurity.Code.ToString().ToString();
            //提取合约代码的品种
            var kind = Regex.Replace(mainSecurity.Code.ToString(), "[0-9]", "", RegexOptions.IgnoreCase);
            //查找对应的品种名称
            kindInfo refKindInfo = kindInfos?.FirstOrDefault(x => x.type.Equals(kind));
            // Example: for "rb2410" the letters give "rb"; if that variety has name N, the key
            // becomes N followed by "2410". Without a match, the raw code is the key. Replace
            // changes every occurrence of the letters in the code.
            if (refKindInfo != null && !string.IsNullOrWhiteSpace(refKindInfo.name))
            {
                code = mainSecurity.Code.ToString().Replace(kind, refKindInfo.name);
            }

            // When two contracts produce the same key, the first one is kept.
            if (!_maincontractNameDic.ContainsKey(code))
            {
                _maincontractNameDic.Add(code, mainSecurity);
            }
        }
    }

    /// <summary>
    /// 获取主力合约和名称
    /// </summary>
    /// <returns></returns>
    private async Task GetMainContractAndName()
    {
        // The name step reads the list loaded here, so these two calls must stay in this order.
        await GetMainContractInfo();
        await GetKindInfo();
    }

    private async Task GetMainContractInfo()
    {
        if (_isLoadedMaincontract)
            return;
        using (await _threadAsyncLock.LockAsync())
        {
            // Re-checked after acquiring the lock, because a caller that waited may find the load
            // already done.
            if (_isLoadedMaincontract)
                return;

            try
            {
                var url = HttpManager.GetReplaceUrl(UrlType.FuturesMainContract);
                var rspStr = await FuturesWebDataHelper.GetFuturesDataAsStringAsync(url, FuturesDataType.MAINCONTRACT);

                // An empty response leaves the flag false and raises no event, so the next caller
                // retries.
                if (string.IsNullOrEmpty(rspStr))
                    return;

                LogHelper.Quote.LogInfo("Loading main contract！");

                var mainContracts = ParseInfoObjToSecurities(rspStr);

                // An empty parse keeps the previous list but still marks the load as done.
                if (mainContracts.Any())
                {
                    _mainContractSecutiry = new List<Security>(mainContracts);
                }

                _isLoadedMaincontract = true;
            }
            catch (Exception ex)
            {
                _isLoadedMaincontract = false;
                APMLogger.AddQuoteExceptionAndLocal(ex, $"MainContractClass.GetMainContractInfo");
            }
        }

        // Only the call that completed the load gets here with the flag set, because callers that
        // found it already loaded returned earlier. The event is queued on the WPF dispatcher and
        // is not awaited.
        if (_isLoadedMaincontract)
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                ConsoleEvents.InvokeMainCodeLoaded();
            });
        }
    }

    /// <summary>
    /// 主力合约还在加载的时候使用获取最新主力合约
    /// </summary>
    /// <returns></returns>
    public async Task<List<Security>> GetLastestMainContractSecutiry()
    {
        // Resetting the hourly baseline to server time keeps the time handler from reloading again
        // right away. Only the list is reloaded here; the name map is rebuilt on a later
        // GetMainContractAndName call.
        _isLoadedMaincontract = false;
        _isLoadedKind = false;
        _lastDateTime = DateTimeService.ServerTime;
        await GetMainContractInfo();
        return _mainContractSecutiry;
    }

    public async Task<List<Security>> GetCacheMainContractSecutiry()
    {
        // If this load fails, the empty list is returned.
        if (_mainContractSecutiry.Count == 0)
            await GetMainContractInfo();

        return _mainContractSecutiry;
    }

    /// <summary>
    /// 返回主力合约的简称和主力合约
    /// </summary>
    /// <returns></returns>
    public async Task<Dictionary<string, Security>> GetMainContractNameDic()
    {
        // A copy is returned under the lock, so callers cannot change the cache or see it during a
        // rebuild.
        if (_maincontractNameDic.Count == 0)
            await GetMainContractAndName();
        lock (_loadKindLock)
        {
            return new Dictionary<string, Security>(_maincontractNameDic);
        }
    }

    /// <summary>
    /// 该code是否为主力合约
    /// </summary>
    /// <param name="security"></param>
    /// <returns></returns>
    public bool IsMainContract(Security security)
    {
        // Relies on Security equality against the most recently loaded list.
        return _mainContractSecutiry.Contains(security);
    }

    /// <summary>
    /// 获取该品种主力合约
    /// </summary>
    /// <param name="security"></param>
    /// <returns></returns>
    public Security GetMainSecurity(Security security)
    {
        //提取合约代码的品种
        var kindNo = Regex.Replace(security.Code.ToString(), "[0-9]", "", RegexOptions.IgnoreCase);
        // The substring match only narrows the candidates, and the loop below requires the letters
        // to match exactly. Example: kind "a" first matches both "ag2412" and "a2501", but only
        // "a2501" strips to "a".
        var currentKindMainSecurities = _mainContractSecutiry.FindAll(x => x.Code.ToString().Contains(kindNo));
        if (currentKindMainSecurities is null || currentKindMainSecurities.Count == 0)
        {
            return Security.BadSecurity;
        }
        else
        {
            foreach (var code in currentKindMainSecurities)
            {
                var codeKind = Regex.Replace(code.Code.ToString(), "[0-9]", "", RegexOptions.IgnoreCase);
                if (codeKind.Equals(kindNo))
                {
                    return code;
                }
            }
        }

        return Security.BadSecurity;
    }
}

/// <summary>
/// RequestVarietyV2 fills only type and name; the other properties keep their defaults there.
/// </summary>
public class kindInfo
{
    public int id
    {
        get;
        set;
    }

    public string market
    {
        get;
        set;
    }

    public string type
    {
        get;
        set;
    }

    public string name
    {
        get;
        set;
    }

    public int tradeunit
    {
        get;
        set;
    }

    public int bidunit
    {
        get;
        set;
    }

    public string priceunit
    {
        get;
        set;
    }

    public string unitname
    {
        get;
        set;
    }

    public double pricestep
    {
        get;
        set;
    }
}
