/*
 * Keeps a process-wide, static cache of user-defined arbitrage contracts fetched from the data
 * center, keyed by Security, and offers add, modify, delete and query calls that go to the server
 * and then reload the list. InitDiyArbitrageList fills both dictionaries. It merges trade
 * arguments kept in a per-account JSON file and falls back to that file when the request fails.
 * Query methods run it lazily once under the async lock, guarded by _isInited. _objLock protects
 * the dictionaries during rebuilds and copies, while _dicCalculating, locked on itself, tracks
 * simulated calculation progress for new or changed contracts. A clock subscription reloads the
 * list at most once per ten minutes and raises DiyArbitrageListChanged when the keys or their
 * order differ.
 */
using Flight.API;
using Flight.Base;
using Privotec.Api.Quotes;
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Core.Protocols;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// All state is static, so every caller in the process shares the same cache, locks and events.
    /// </summary>
    public static class DiyArbitrageContractManager
    {
        #region Member Variant

        //当前可使用的合约
        private static Dictionary<Security, ArbitrageContract> _contractDic = new Dictionary<Security, ArbitrageContract>();

        //包括请求列表返回结果中所有合约，判空请先调用InitDiyArbitrageList
        private static Dictionary<Security, ArbitrageContract> _contractDicAll = new Dictionary<Security, ArbitrageContract>();

        //异步锁
        private static AsyncLock _lockAsync = new AsyncLock();

        //同步锁
        private static object _objLock = new object();

        //合约列表是否已初始化，只初始化一次
        private static bool _isInited;

        //合约正在计算的数据。如果有正在计算的，合约盘口不可以点击
        private static Dictionary<Security, double> _dicCalculating = new Dictionary<Security, double>();

        //合约列表定时刷新赋值时间，超过10分钟进行刷新
        private static DateTime _refreshTime = DateTime.MinValue;

        //定时刷新间隔
        private static TimeSpan REFRESH_INTERVAL = new TimeSpan(0, 10, 0);

        //已解析完成的中缀表达式
        private static Dictionary<Security, string> _dicInFixExp = new Dictionary<Security, string>();

        //限制合约小于10个
        private const int CONTRACT_COUNT_LIMIT = 10;

        //上限
        public const int UP_LIMIT = -100;
        //请求超时
        private const int REQUEST_TIME_OUT = -101;
        //请求失败
        private const int REQUEST_FAILED = -102;
        //返回码丢失
        private const int RSP_NO_CODE = -103;
        //合约代码丢失
        private const int RSP_NO_CONTRACT_CODE = -104;
        //名称重复
        public const int NAME_REPEATED = -105;

        public static List<int> SERVER_ERROR_CODES = new List<int>
        {
            -10001,
            -10002,
            -10003,
            -10004
        };

        #endregion Member Variant

        #region Event Handler

        //组合套利列表变更通知事件
        public static event Action<List<Security>> DiyArbitrageListChanged;

        //组合套利组合数据就绪通知事件
        public static event Action<Security> DiyArbitrageDataReady;

        //组合套利参数值变更通知事件
        public static event Action<Security> DiyArbitrageArgModified;

        //组合套利代码变更通知事件
        public static event Action<Security, Security> DiyArbitrageCodeChanged;

        //组合套利计算中通知事件
        public static event Action<Security, double> DiyArbitrageDataCalculating;

        #endregion Event Handler

        /// <summary>
        /// Runs once, on first use of the class, and subscribes to the clock service for the life
        /// of the process.
        /// </summary>
        static DiyArbitrageContractManager()
        {
            DateTimeService.DataTimeChange += DateTimeService_DataTimeChange;
        }

        #region 下发和查询合约

        //请求远端合约列表
        public static async Task<List<Security>> RequestDiyArbitrageList()
        {
            // Keys are snapshotted before and after the reload. If the load fails and there is no
            // cache, the dictionary stays untouched and no event fires.
            List<Security> oldList;
            lock (_objLock)
            {
                oldList = _contractDic.Keys.ToList();
            }
            // Runs outside _lockAsync; callers such as RefreshByTimerAsync take that lock
            // themselves.
            await InitDiyArbitrageList();
            List<Security> newList;
            lock (_objLock)
            {
                newList = _contractDic.Keys.ToList();
            }
            if (GetIsListChanged(oldList, newList))
            {
                // Handlers receive the same list that is returned to the caller.
                DiyArbitrageListChanged?.Invoke(newList);
            }
            return newList;
        }

        //获取列表，调用方不要随意修改本地缓存数据，数据变更请调用RequestDiyArbitrageList和add/modify/delete接口
        public static async Task<List<Security>> GetDiyArbitrageList()
        {
            // Double-checked lazy init. The first check skips the lock once loaded. The second
            // stops a caller that waited on the lock from loading again.
            if (!_isInited)
            {
                using (await _lockAsync.LockAsync())
                {
                    if (!_isInited)
                    {
                        await InitDiyArbitrageList();
                    }
                }
            }
            lock (_objLock)
            {
                // Returns a copy of the keys, so changing the list does not change the cache.
                return _contractDic.Keys.ToList();
            }
        }

        //新增合约
        public static async Task<ResultInfo> AddDiyArbitrageAsync(AddArbitrageContractArg arg)
        {
            // With no code passed, any current contract with the same name gives NAME_REPEATED.
            ResultInfo ret = CheckName(arg.Name);
            if (ret.IsError)
            {
                return ret;
            }
            if (_contractDic.Count >= CONTRACT_COUNT_LIMIT)
            {
                return new ResultInfo(UP_LIMIT, "contract count up limit");
            }
            DataResponseV3 rsp = await NewProtocol.DataCenter.AddDiyArbitrageAsyncV3(arg.PrefixExpression, arg.Name, arg.Digits);
            // ParseAddRsp yields the new contract_code. The list is reloaded before
            // UpdateArbitrageContract because that method only edits entries already in
            // _contractDic. If it ran first, the new contract's trade arguments would be dropped.
            ResultInfo<string> data = ParseAddRsp(rsp);
            // Stops before touching the cache when the server reports failure or gives no code.
            if (data.IsError || string.IsNullOrEmpty(data.Data))
            {
                return new ResultInfo(data.ErrorNo, data.ErrorMsg);
            }
            //构建新合约数据，并更新列表
            Security newSecurity = DiyArbitrageHelper.GetSecurity(data.Data);
            //更新列表
            await RequestDiyArbitrageList();
            //更新新的合约结构
            UpdateArbitrageContract(newSecurity, arg);
            //开始轮询计算进度
            PollingCalculateStatus(newSecurity);
            return new ResultInfo(0, "ok");
        }

        //修改合约
        public static async Task<ResultInfo> ModifyDiyArbitrageAsync(Security security, AddArbitrageContractArg arg)
        {
            // Passing the contract's own code lets it keep its name; only another contract with
            // the same name gives NAME_REPEATED.
            ResultInfo ret = CheckName(arg.Name, ((Code)security.Code).ToString());
            if (ret.IsError)
            {
                return ret;
            }
            // Falls back to _contractDicAll, which may still hold contracts no longer in the
            // current list.
            if (!_contractDic.TryGetValue(security, out ArbitrageContract exist) && !_contractDicAll.TryGetValue(security, out exist))
            {
                return new ResultInfo(RSP_NO_CONTRACT_CODE, "contract not found");
            }
            Security newSecurity = security;
            // The server is called only when expression, name or digits change; edits to trade
            // strategy alone are applied locally and saved to the file.
            if (exist.Detail != arg.PrefixExpression || exist.Name != arg.Name || exist.Digits != arg.Digits)
            {
                DataResponseV3 rsp = await NewProtocol.DataCenter.ModifyDiyArbitrageAsyncV3(((Code)security.Code).ToString(), arg.PrefixExpression, arg.Name, arg.Digits);
                ResultInfo<string> retRsp = ParseModifyRsp(rsp);
                if (retRsp.IsError)
                {
                    return new ResultInfo(retRsp.ErrorNo, retRsp.ErrorMsg);
                }
                // The server may return a new code, and the Security built from it is what the
                // later steps and events use.
                newSecurity = DiyArbitrageHelper.GetSecurity(retRsp.Data);
                await RequestDiyArbitrageList();
                //变更后开始轮询计算进度
                PollingCalculateStatus(newSecurity);
            }

            //刷新当前合约
            UpdateArbitrageContract(newSecurity, arg);

            DiyArbitrageArgModified?.Invoke(newSecurity);
            // Listeners are told of a code swap only when the returned code differs from the one
            // passed in.
            if (newSecurity != security)
            {
                DiyArbitrageCodeChanged?.Invoke(security, newSecurity);
            }
            return new ResultInfo(0, "ok");
        }

        //删除合约
        public static async Task DeleteDiyArbitrageRange(List<Security> selectedSecurities)
        {
            // Null or empty input does nothing, not even a list reload.
            if (selectedSecurities == null || !selectedSecurities.Any())
            {
                return;
            }
            // New Security values are built from Market and Code before the awaits, so the loop
            // works on its own list.
            List<Security> copyList = new List<Security>();
            foreach (var security in selectedSecurities)
            {
                copyList.Add(new Security(security.Market, security.Code));
            }
            // Deletes run one at a time. A failed delete is only logged and the rest still run. A
            // single reload follows at the end.
            foreach (var security in copyList)
            {
                //不需要查询列表，主动走更新列表
                await DeleteDiyArbitrage(security, false);
            }

            //走更新列表
            await RequestDiyArbitrageList();
        }

        //删除单个合约
        public static async Task DeleteDiyArbitrage(Security security, bool needRequest = true)
        {
            // Failure is logged and swallowed; the caller gets no result, and the list is not
            // reloaded even with needRequest.
            DataResponseV3 rsp = await NewProtocol.DataCenter.DeleteDiyArbitrageAsyncV3(((Code)security.Code).ToString());
            var data = ParseRsp(rsp);
            if (data.IsError)
            {
                APMBussinessLog.CollectDiyArbitrageLog(DiyArbitrageOperation.Delete.ToString(), data.ErrorMsg, code: ((Code)security.Code).ToString(), errorNo: data.ErrorNo);
                LogHelper.Quote.LogError($"DeleteDiyArbitrage error: {data.ErrorMsg}");
                return;
            }
            if (needRequest)
            {
                await RequestDiyArbitrageList();
            }
        }

        #endregion 下发和查询合约

        #region 查询合约详情数据

        /// <summary>
        /// Returns an empty ArbitrageContract for unknown securities; lookup uses _contractDicAll,
        /// so contracts dropped from the current list are still found.
        /// </summary>
        public static async Task<ArbitrageContract> GetDiyArbitrageInfo(Security security)
        {
            if (!_isInited)
            {
                using (await _lockAsync.LockAsync())
                {
                    if (!_isInited)
                    {
                        await InitDiyArbitrageList();
                    }
                }
            }
            if (_contractDicAll.ContainsKey(security))
            {
                return _contractDicAll[security];
            }
            return new ArbitrageContract();
        }

        /// <summary>
        /// Includes contracts that are no longer in the current list.
        /// </summary>
        public static async Task<List<ArbitrageContract>> GetDiyArbitrageInfoList()
        {
            if (!_isInited)
            {
                using (await _lockAsync.LockAsync())
                {
                    if (!_isInited)
                    {
                        await InitDiyArbitrageList();
                    }
                }
            }
            lock (_objLock)
            {
                return _contractDicAll.Values.ToList();
            }
        }

        /// <summary>
        /// Never loads the list, so before initialisation every lookup returns an empty contract.
        /// </summary>
        public static ArbitrageContract TryGetDiyArbitrageInfo(Security security)
        {
            if (_contractDicAll.ContainsKey(security))
            {
                return _contractDicAll[security];
            }
            return new ArbitrageContract();
        }

        /// <summary>
        /// Goes through TryGetDiyArbitrageInfo, so unknown or not-yet-loaded securities give the
        /// empty contract's Digits.
        /// </summary>
        public static uint GetDiyArbitrageCodeDecimal(Security security)
        {
            var cItem = TryGetDiyArbitrageInfo(security);
            return cItem.Digits;
        }

        /// <summary>
        /// Synchronous counterpart of GetInFixShowTip. Returns the cached text or parses Detail
        /// through DiyArbitrageParseInfo.GetInfixShowTip and caches it. Returns empty without
        /// caching when Detail is missing.
        /// </summary>
        public static string TryGetInFixShowTip(Security security)
        {
            if (_dicInFixExp.TryGetValue(security, out var data))
            {
                return data;
            }
            ArbitrageContract contract = TryGetDiyArbitrageInfo(security);
            if (contract != null && !string.IsNullOrEmpty(contract.Detail))
            {
                DiyArbitrageParseInfo parseInfo = new DiyArbitrageParseInfo(contract.Detail);
                data = parseInfo.GetInfixShowTip();
                _dicInFixExp[security] = data;
                return data;
            }
            return string.Empty;
        }

        /// <summary>
        /// Joins the pieces from GetInFixShowList with no separator and caches only a non-empty
        /// result, so a missing contract is tried again on the next call.
        /// </summary>
        public static async Task<string> GetInFixShowTip(Security security)
        {
            if (_dicInFixExp.TryGetValue(security, out var data))
            {
                return data;
            }
            //中缀表达式
            List<string> showList = await GetInFixShowList(security);
            data = String.Join("", showList);
            if (!string.IsNullOrEmpty(data))
            {
                _dicInFixExp[security] = data;
            }
            return data;
        }

        /// <summary>
        /// Loads the list first if needed, then parses Detail; a missing contract or Detail gives
        /// an empty list.
        /// </summary>
        public static async Task<List<string>> GetInFixShowList(Security security)
        {
            ArbitrageContract arbitrage = await GetDiyArbitrageInfo(security);
            if (arbitrage != null && !string.IsNullOrEmpty(arbitrage.Detail))
            {
                DiyArbitrageParseInfo parseInfo = new DiyArbitrageParseInfo(arbitrage.Detail);
                return parseInfo.GetInfixShowList();
            }
            return new List<string>();
        }

        #endregion 查询合约详情数据

        #region 数据就绪状态方法

        /// <summary>
        /// 是否正在计算，未计算之前点击会提示
        /// </summary>
        /// <param name="security"></param>
        /// <returns></returns>
        public static CalculateResult GetDiyArbitrageCalculateResult(Security security)
        {
            // Absence from _dicCalculating reads as Success, so unknown securities also count as
            // done; ProgressValue is set only while calculating.
            CalculateResult result = new CalculateResult();
            lock (_dicCalculating)
            {
                if (_dicCalculating.ContainsKey(security))
                {
                    result.Status = CalculateStatus.Calculating;
                    result.ProgressValue = _dicCalculating[security];
                }
                else
                {
                    result.Status = CalculateStatus.Success;
                }
            }
            return result;
        }

        #endregion 数据就绪状态方法

        #region Private Method

        /// <summary>
        /// Matches on each current contract's code string; codes without a contract in _contractDic
        /// are ignored, and the result follows dictionary order.
        /// </summary>
        public static async Task<List<Security>> FindSecuritiesByCodes(List<string> codes)
        {
            if (!_isInited)
            {
                using (await _lockAsync.LockAsync())
                {
                    if (!_isInited)
                    {
                        await InitDiyArbitrageList();
                    }
                }
            }
            List<Security> result = new List<Security>();
            lock (_objLock)
            {
                foreach (var security in _contractDic.Keys)
                {
                    if (codes.Contains(((Code)security.Code).ToString()))
                    {
                        result.Add(security);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks only the current list, not _contractDicAll.
        /// </summary>
        public static bool Contains(Security security)
        {
            if (_contractDic.ContainsKey(security))
            {
                return true;
            }
            return false;
        }

        //初始化合约列表
        private static bool _isInitVariety;
        /// <summary>
        /// Loads varieties until one call succeeds, and option codes when none are loaded, then
        /// fetches the list. On a request error it uses the file cache, or returns and leaves all
        /// state unchanged if the cache is empty.
        /// </summary>
        private static async Task InitDiyArbitrageList()
        {
            if (!_isInitVariety)
            {
                _isInitVariety = await VarietyManager.InitVariety(true, false);
            }
            if (!QuerySupport.OptionCodes.Any())
            {
                await QuerySupport.LoadOptionCodesByMarketAsync();
            }
            DataResponseV3 rsp = await NewProtocol.DataCenter.RequestDiyArbitrageListAsyncV3();
            ResultInfo<List<ArbitrageContract>> ret = ParseRequestRsp(rsp);
            // Null Data counts as an empty list, so a success with no contracts clears
            // _contractDic.
            List<ArbitrageContract> contractList = ret.Data ?? new List<ArbitrageContract>();
            bool isFromCache = false;
            if (ret.IsError)
            {
                APMBussinessLog.CollectDiyArbitrageLog(DiyArbitrageOperation.Query.ToString(), ret.ErrorMsg, errorNo: ret.ErrorNo);
                LogHelper.Quote.LogError($"InitDiyArbitrageList error: {ret.ErrorMsg}");
                List<ArbitrageContract> cacheContracts = LoadFile();
                if (!cacheContracts.Any())
                {
                    return;
                }
                isFromCache = true;
                LogHelper.Quote.LogError("load DiyArbitrageList cache success");
                contractList = cacheContracts;
            }
            lock (_objLock)
            {
                // Cleared only once a usable list is in hand, so a failed load with no cache keeps
                // the old contents.
                _contractDic.Clear();

                // Read again, on the cache path too, because the remote list carries no locally
                // kept trade arguments; CopyTradeArgs links each contract with the cached one of
                // the same Code.
                List<ArbitrageContract> cacheContracts = LoadFile();
                //使用远程数据更新本地缓存
                foreach (ArbitrageContract contract in contractList)
                {
                    ArbitrageContract exist = cacheContracts.Find(r => r.Code == contract.Code);
                    if (exist != null)
                    {
                        contract.CopyTradeArgs(exist);
                    }

                    Security security = DiyArbitrageHelper.GetSecurity(contract.Code);
                    _contractDic[security] = contract;
                    _contractDicAll[security] = contract;
                }
                // Contracts loaded from the file are not written back; a fresh remote list, after
                // the merge, overwrites the file.
                if (!isFromCache)
                {   //更新缓存
                    SaveFile(contractList);
                }
            }

            // Also reached on the cache path, so a fallback load counts as initialised.
            _isInited = true;
        }

        //更新当前合约
        private static void UpdateArbitrageContract(Security newSecurity, AddArbitrageContractArg arg)
        {
            // Only contracts already in _contractDic are updated; otherwise arg is dropped and
            // nothing is saved.
            lock (_objLock)
            {
                if (_contractDic.ContainsKey(newSecurity))
                {
                    _contractDic[newSecurity].TradeStrategy = arg.Strategy;
                    _contractDic[newSecurity].AllOrderType = arg.AllOrderType;
                    _contractDic[newSecurity].InitiativeLeg = arg.InitiativeLeg;
                    _contractDic[newSecurity].InitiativeOrderType = arg.InitiativeOrderType;
                    _contractDic[newSecurity].InitiativeFollowType = arg.InitiativeFollowType;
                    _contractDic[newSecurity].UnInitiativeFollowType = arg.UnInitiativeFollowType;
                    _contractDic[newSecurity].IsRiskManagementOpen = arg.IsRiskManagementOpen;
                    _contractDic[newSecurity].FollowTickAmount = arg.FollowTickAmount;
                    _contractDic[newSecurity].FollowCount = arg.FollowCount;

                    // Legs are rebuilt as new objects instead of sharing the caller's list.
                    _contractDic[newSecurity].SendOrderArgList = new List<DiyArbitrageLegArg>();
                    foreach (var argItem in arg.SendOrderArgList)
                    {
                        var arItem = new DiyArbitrageLegArg
                        {
                            Leg = new DiyLeg(argItem.Leg.MarketStr, argItem.Leg.CodeStr),
                            HedgeFlag = argItem.HedgeFlag,
                            OrderCommand = argItem.OrderCommand,
                            OrderSide = argItem.OrderSide,
                            Quantity = argItem.Quantity,
                            IsCalculate = argItem.IsCalculate,
                            IsInitiative = argItem.IsInitiative
                        };
                        _contractDic[newSecurity].SendOrderArgList.Add(arItem);
                    }

                    //更新本地缓存
                    SaveFile(_contractDic.Values.ToList());
                }
            }
        }

        //轮询计算进度，完成后通知合约就绪
        private static void PollingCalculateStatus(Security security)
        {
            // A contract already being tracked is not restarted, so a repeated add or modify keeps
            // the first progress run.
            lock (_dicCalculating)
            {
                if (_dicCalculating.ContainsKey(security))
                {
                    return;
                }
                _dicCalculating[security] = 0;
            }

            // Fire-and-forget task. Progress is not read from the server. It rises by 2 each
            // second for 50 steps, so it is 2 after the first step and 100 after the fiftieth,
            // about 50 seconds in all.
            Task.Run(async () =>
            {
                double progress = 0;
                double step = 2;
                for (int i = 0; i < 50; i++)
                {
                    progress += step;
                    lock (_dicCalculating)
                    {
                        _dicCalculating[security] = progress;
                    }
                    try
                    {
                        //这个是用于蒙层修改进度的
                        DiyArbitrageDataCalculating?.Invoke(security, progress);
                    }
                    catch (Exception ex)
                    {
                        APMLogger.AddQuoteExceptionAndLocal(ex, "DiyArbitrageManager.PollingCalculateStatus");
                    }

                    await Task.Delay(1000);
                }
                lock (_dicCalculating)
                {
                    // Removed before DataReady fires, so handlers already see Success from
                    // GetDiyArbitrageCalculateResult.
                    _dicCalculating.Remove(security);
                }
                //这个是用于解除蒙层的
                DiyArbitrageDataReady?.Invoke(security);
            });
        }

        /// <summary>
        /// One trend request for the latest field; a bad response and an empty data set both mean
        /// not ready.
        /// </summary>
        public static async Task<bool> IsArbitrageDataReady(Security security)
        {
            //服务器尚未计算该合约策略结果，默认查询高频数据latest
            List<QuoteField> quoteFieldList = new List<QuoteField>();
            quoteFieldList.Add(QuoteFields.latest);
            var responseBase = await DataCenter.Current.RequestTrendV2(207, security, "0", quoteFieldList);
            if (responseBase.IsBad)
            {
                return false;
            }
            TrendReplyData capitalTrendReplyBaseData = new TrendReplyData(responseBase);
            if (capitalTrendReplyBaseData?.data == null || !capitalTrendReplyBaseData.data.Any())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// string.Compare is case-sensitive, so names differing only in case pass. Only the current
        /// list is checked. Example: if contract X is named n, CheckName(n, X) passes, while
        /// CheckName(n, Y) and CheckName(n) return NAME_REPEATED.
        /// </summary>
        private static ResultInfo CheckName(string contractName, string contractCode = null)
        {
            List<ArbitrageContract> allContracts;
            lock (_objLock)
            {
                allContracts = _contractDic.Values.ToList();
            }
            if (allContracts != null && allContracts.Any())
            {
                ArbitrageContract exist = allContracts.Find(r => string.Compare(r.Name, contractName) == 0 && string.Compare(contractCode, r.Code) != 0);
                if (exist != null)
                {
                    return new ResultInfo(NAME_REPEATED, "name repeated");
                }
            }
            return new ResultInfo(0, "ok");
        }

        /// <summary>
        /// Example: if the last refresh was at 09:00, a time of 09:09 returns, while 09:10 records
        /// the time and starts a refresh. The time is stored before the refresh runs, so a failed
        /// refresh still waits ten minutes. A time earlier than _refreshTime gives a negative gap
        /// and is ignored.
        /// </summary>
        private static void DateTimeService_DataTimeChange(DateTime obj)
        {
            //满足时间间隔
            if (obj - _refreshTime < REFRESH_INTERVAL)
            {
                return;
            }
            _refreshTime = obj;
            // The task is discarded, so errors inside RefreshByTimerAsync are not observed here.
            _ = RefreshByTimerAsync();
        }

        private static async Task RefreshByTimerAsync()
        {
            // Holding the async lock keeps a timer refresh from overlapping lazy initialisation.
            using (await _lockAsync.LockAsync())
            {
                await RequestDiyArbitrageList();
            }
        }

        /// <summary>
        /// Writes the whole list as JSON to users/&lt;account&gt;/diyarbitrage.json under the base
        /// directory, replacing the file. Any exception, such as a missing folder, is logged and
        /// swallowed.
        /// </summary>
        private static void SaveFile(List<ArbitrageContract> contracts)
        {
            try
            {
                if (contracts == null)
                {
                    return;
                }
                LogHelper.Quote.LogInfo($"diyarbitrage savetofile,count:{contracts?.Count}");
                string fileName = Path.Combine(ApplicationHelper.BaseDirectory, "users", NewProtocol.CurrentToken.Info.Account, "diyarbitrage.json");
                string json = JsonHelper.SerializeObjectByModel(contracts);
                File.WriteAllText(fileName, json);
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "DiyArbitrageManager.SaveFile");
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when the file is missing, empty or unreadable, or
        /// deserialises to null.
        /// </summary>
        private static List<ArbitrageContract> LoadFile()
        {
            List<ArbitrageContract> contracts = new List<ArbitrageContract>();
            try
            {
                string fileName = Path.Combine(ApplicationHelper.BaseDirectory, "users", NewProtocol.CurrentToken.Info.Account, "diyarbitrage.json");
                if (!File.Exists(fileName))
                {
                    return contracts;
                }
                string json = File.ReadAllText(fileName);
                if (string.IsNullOrEmpty(json))
                {
                    return contracts;
                }
                var ret = JsonHelper.DeserializeObjectByString<List<ArbitrageContract>>(json);
                return ret == null ? contracts : ret;
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "DiyArbitrageManager.SaveFile");
                return contracts;
            }
        }

        /// <summary>
        /// Compares position by position, so the same securities in another order count as a
        /// change.
        /// </summary>
        private static bool GetIsListChanged(List<Security> oldSecurities, List<Security> newSecurities)
        {
            if (oldSecurities == null || newSecurities == null)
            {
                return true;
            }
            if (oldSecurities.Count != newSecurities.Count)
            {
                return true;
            }
            for (int i = 0; i < oldSecurities.Count; i++)
            {
                if (oldSecurities[i] != newSecurities[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The body must be JSON with code and message. A non-integer code gives RSP_NO_CODE, and a
        /// nonzero one is returned with the server's message. A timeout maps to REQUEST_TIME_OUT
        /// and any other bad response to REQUEST_FAILED.
        /// </summary>
        private static ResultInfo ParseRsp(DataResponseV3 dataResponseV3)
        {
            if (dataResponseV3.IsBad)
            {
                return new ResultInfo(dataResponseV3.IsTimeOutResponse ? REQUEST_TIME_OUT : REQUEST_FAILED, "request failed");
            }
            string result = dataResponseV3.AsBodyString();
            JsonObject contract = JsonHelper.GetJObjectByString(result);
            string code = contract["code"].ToString();
            string message = contract["message"].ToString();
            if (!int.TryParse(code, out int iCode))
            {
                return new ResultInfo(RSP_NO_CODE, message);
            }
            if (iCode != 0)
            {
                return new ResultInfo(iCode, message);
            }
            return new ResultInfo(0, "ok");
        }

        /// <summary>
        /// content is a JSON string embedded in the body; backslashes are stripped so its escaped
        /// quotes parse as plain JSON.
        /// </summary>
        private static ResultInfo<List<ArbitrageContract>> ParseRequestRsp(DataResponseV3 dataResponseV3)
        {
            ResultInfo ret = ParseRsp(dataResponseV3);
            if (ret.IsError)
            {
                return new ResultInfo<List<ArbitrageContract>>(ret.ErrorNo, ret.ErrorMsg);
            }
            string result = dataResponseV3.AsBodyString();
            JsonObject rsp = JsonHelper.GetJObjectByString(result);
            string content = rsp["content"].ToString();
            content = content.Replace("\\", "");
            JsonObject contract = JsonHelper.GetJObjectByString(content);
            // No contract_info means success with no data.
            var contractList = contract["contract_info"];
            if (contractList == null)
            {
                return new ResultInfo<List<ArbitrageContract>>(0, "ok");
            }
            List<ArbitrageContract> contracts = new List<ArbitrageContract>();
            //创建时间倒序，列表默认的顺序
            foreach (var item in contractList.AsArray())
            {
                var name = item["contract_name"].ToString();
                string arbitrageContractCode = item["contract_code"].ToString();
                string prefixExpression = item["contract_detail"].ToString();
                string createTime = item["update_time"]?.ToString();
                ArbitrageContract created = new ArbitrageContract
                {
                    Name = name,
                    Code = arbitrageContractCode,
                    Detail = prefixExpression,
                    CreateTime = createTime
                };
                //修复老数据没有digit
                if (item["spread"] != null && uint.TryParse(item["spread"].ToString(), out uint iDigit))
                {
                    // Digits are set only when spread parses as uint; otherwise the default stays.
                    created.Digits = iDigit;
                }
                contracts.Add(created);
            }
            // ArbitrageContractComparer sets the order, and GetIsListChanged is sensitive to it.
            contracts = contracts.OrderByDescending(r => r, new ArbitrageContractComparer()).ToList();
            return new ResultInfo<List<ArbitrageContract>>(0, "ok", contracts.ToList());
        }

        /// <summary>
        /// Returns the contract_code string from the embedded content, or RSP_NO_CONTRACT_CODE when
        /// it is absent.
        /// </summary>
        private static ResultInfo<string> ParseAddRsp(DataResponseV3 dataResponseV3)
        {
            ResultInfo ret = ParseRsp(dataResponseV3);
            if (ret.IsError)
            {
                return new ResultInfo<string>(ret.ErrorNo, ret.ErrorMsg);
            }
            string result = dataResponseV3.AsBodyString();
            JsonObject rsp = JsonHelper.GetJObjectByString(result);
            string content = rsp["content"].ToString();
            //防止json解析再toString之后前后两个双引号解析为\"
            content = content.Replace("\\", "");
            JsonObject contract = JsonHelper.GetJObjectByString(content);
            var code = contract["contract_code"];
            if (code == null)
            {
                //需要解析contract_code字段，这个contract_code是Security的不是333333+6位FU对a2333666333666
                return new ResultInfo<string>(RSP_NO_CONTRACT_CODE, "rsp no contract code");
            }
            return new ResultInfo<string>(0, "ok", code.ToString());
        }

        /// <summary>
        /// Same parsing as ParseAddRsp; a code differing from the one sent is treated as a code
        /// change by ModifyDiyArbitrageAsync.
        /// </summary>
        private static ResultInfo<string> ParseModifyRsp(DataResponseV3 dataResponseV3)
        {
            ResultInfo ret = ParseRsp(dataResponseV3);
            if (ret.IsError)
            {
                return new ResultInfo<string>(ret.ErrorNo, ret.ErrorMsg);
            }
            string result = dataResponseV3.AsBodyString();
            JsonObject rsp = JsonHelper.GetJObjectByString(result);
            string content = rsp["content"].ToString();
            //防止json解析再toString之后前后两个双引号解析为\"
            content = content.Replace("\\", "");
            JsonObject contract = JsonHelper.GetJObjectByString(content);
            var code = contract["contract_code"];
            if (code == null)
            {
                //需要解析contract_code字段，这个contract_code是Security的不是333333+6位FU对a2333666333666
                return new ResultInfo<string>(RSP_NO_CONTRACT_CODE, "rsp no contract code");
            }
            return new ResultInfo<string>(0, "ok", code.ToString());
        }

        #endregion Private Method
    }
}
