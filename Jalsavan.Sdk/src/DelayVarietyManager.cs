/*
 * Tells whether a security is quoted with a delay, and gives its delay time, using a list fetched
 * over HTTP. The list is loaded on first use into a dictionary that maps each market key to pairs
 * of code prefix and delay time. An async lock guards the load so that concurrent callers fetch it
 * once. If the load fails or yields nothing, the dictionary stays empty and the next call tries
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Privotec.Core;
using Privotec.Util;

namespace Jalsavan.Sdk;

public class DelayVarietyManager
{
    /// <summary>
    /// Replaced as a whole when a load finishes, so readers see either the earlier dictionary or
    /// the complete new one.
    /// </summary>
    private Dictionary<string, List<Tuple<string, string>>> _dicDelayKind = new();
    private static DelayVarietyManager _instance;
    private static readonly object _lockObj = new object();

    /// <summary>
    /// Double-checked locking creates one shared instance on first access.
    /// </summary>
    public static DelayVarietyManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lockObj)
                {
                    if (_instance == null)
                    {
                        _instance = new DelayVarietyManager();
                    }
                }
            }
            return _instance;
        }
    }

    private readonly AsyncLock _asyncLock = new (); // 异步锁

    public async Task<bool> IsDelayVariety(Security security)
    {
        // An empty check, then the lock, then a second check: only one caller fetches the list,
        // and the others wait and then find it filled.
        if (!_dicDelayKind.Any())
        {
            using (await _asyncLock.LockAsync())
            {
                if (!_dicDelayKind.Any())
                {
                    await InitDelayedVarietyDictionary();
                }
            }
        }

        // Any non-empty delay time counts as delayed.
        var delayTime = await CheckIfDelayedKind(security);
        return !string.IsNullOrEmpty(delayTime);
    }

    /// <summary>
    ///  传股票时 批量查是否包含延时的股票
    /// </summary>
    /// <param name="securities"></param>
    /// <returns></returns>
    public async Task<bool> ContainsDelayVariety(List<Security> securities)
    {
        // Returns at the first delayed security. Null or empty input counts as not delayed.
        if (securities == null || !securities.Any())
        {
            return false;
        }
        foreach (var security in securities)
        {
            var isDelay = await IsDelayVariety(security);
            if (isDelay)
            {
                return true;
            }
        }

        return false;
    }

    //获取延时时间
    public async Task<string> CheckIfDelayedKind(Security currentSecurity)
    {
        //未匹配到延时品种时返回空字符串
        if (!_dicDelayKind.Any())
        {
            using (await _asyncLock.LockAsync())
            {
                if (!_dicDelayKind.Any())
                {
                    await InitDelayedVarietyDictionary();
                }
            }
        }

        string delayedTime = string.Empty;

        // New-style markets use their market text as the key; other markets use their old ID
        // converted to text.
        var key = currentSecurity.Market.IsNewMarket() ? currentSecurity.Market.ToString() : currentSecurity.Market.Info.OldID.ToString();
        if (_dicDelayKind.TryGetValue(key, out List<Tuple<string, string>> kindTupleList))
        {
            var securityCode = currentSecurity.Code.ToString();
            // Every pair is checked and the last matching prefix wins. With pairs (A, 15) and then
            // (AB, 30), the code AB01 gets 30.
            foreach (var eachTuple in kindTupleList)
            {
                if (securityCode.StartsWith(eachTuple.Item1))
                {
                    delayedTime = eachTuple.Item2;
                }
            }
        }

        return delayedTime;
    }

    private async Task InitDelayedVarietyDictionary()
    {
        // Expects JSON with code "0" and a data array whose items hold market, delayed_time and a
        // list of objects with quote_variety. An empty reply or a non-zero code leaves the
        // dictionary as it was.
        var url = HttpManager.GetReplaceUrl(UrlType.Http_LevelDelayedList);
        var twoStr = await HttpHelper.HttpGetStringAsync(url, "application/x-www-form-urlencoded");
        if (string.IsNullOrEmpty(twoStr))
        {
            return;
        }

        var jsonObj = JsonHelper.GetJObjectByString(twoStr);
        var code = jsonObj["code"];
        if (code.ToString() != "0")
        {
            LogHelper.Quote.LogError($"Request DelayedVariety error,code：{code},msg：{jsonObj["msg"]}");
            return;
        }

        List<JsonNode> uniqueMarketList = jsonObj["data"]?.AsArray().Select(p => p["market"])
            .Distinct()
            .ToList();

        var dic = new Dictionary<string, List<Tuple<string, string>>>();
        foreach (var key in uniqueMarketList)
        {
            // 得到每个market下 对应的varietyList
            var filterList = jsonObj["data"]?.AsArray().Where(p => p["market"].Equals(key)).ToList();
            foreach (var eachMarket in filterList)
            {
                var idList = eachMarket["list"];
                var time = eachMarket["delayed_time"];

                if (idList != null)
                {
                    foreach (var eachIdTuple in idList.AsArray())
                    {
                        // Each item's varieties are appended under its market's text, so items
                        // that share a market end up in one list.
                        if (!dic.TryGetValue(key.ToString(), out List<Tuple<string, string>> list))
                        {
                            dic[key.ToString()] = new List<Tuple<string, string>>();
                        }

                        dic[key.ToString()].Add(
                            new Tuple<string, string>(eachIdTuple["quote_variety"].ToString(), time.ToString()));
                    }
                }
            }
        }
        // Assigned only after the whole list is built.
        _dicDelayKind = dic;
    }
}
