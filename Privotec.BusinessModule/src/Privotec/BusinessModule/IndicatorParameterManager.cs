/*
 * Keeps an in-memory cache, keyed by indicator id, of IndicatorSetParameter objects that hold each
 * indicator's parameter values and line styles per period key such as "ALL". Entries are filled
 * from two sources: JSON in the local IndicatorConfig model, and cloud records fetched through
 * IndicatorRequestHelper. Most getters and setters first call InitIndicatorModelById, so an
 * uncached id falls back to its local defaults. Edits are written back with SaveCloudParamAsync.
 * The lazily created singleton subscribes to two ConsoleEvents in its constructor: one forces a
 * reload of a single indicator, and the other applies update or delete pushes from other clients
 * and then asks the UI thread to replot. The cache dictionary and
 * IndicatorRequestHelper.UgcIndicatorMetaModelList are shared state that several methods update
 * together.
 */
using Jalsavan.Sdk;
using Privotec.Core;
using Privotec.Sdk;
using Privotec.Util;
using Privotec.Sdk.Helper;
using Privotec.Interface.CustomizedArgs;
using static Privotec.Sdk.IndicatorCloudModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// Only reachable through Instance because the constructor is private, so the event
    /// subscriptions made in the constructor happen once per process.
    /// </summary>
    public class IndicatorParameterManager
    {
        #region cache
        /// <summary>
        /// cache指标参数
        /// </summary>
        private readonly Dictionary<string, IndicatorSetParameter> _defaultIndicatorParameterDic = new Dictionary<string, IndicatorSetParameter>();


        /// <summary>
        /// Guards only the creation of the singleton, not any cache access.
        /// </summary>
        private static readonly object _lock = new object();
        private static IndicatorParameterManager _manager = null;
        /// <summary>
        /// Set by the push handler just before it queues a replot. The queued lambda reads this
        /// field when it runs, not when it is queued.
        /// </summary>
        private static IndicatorSettingArgs _indicatorSettingArgs;

        /// <summary>
        /// Double-checked creation. The outer null test skips the lock once the instance exists,
        /// and the inner test stops a second thread that also saw null from building another
        /// instance.
        /// </summary>
        public static IndicatorParameterManager Instance
        {
            get
            {
                if (_manager == null)
                {
                    lock (_lock)
                    {
                        if (_manager == null)
                        {
                            _manager = new IndicatorParameterManager();
                        }
                    }
                }
                return _manager;
            }
        }

        #endregion

        #region 上传 或 强制更新 云端参数

        /// <summary>
        /// Both handlers are bound to the single instance, so each event reaches this manager
        /// exactly once per subscription made here.
        /// </summary>
        private IndicatorParameterManager()
        {
            ConsoleEvents.IndicatorExtrasPushEvent += IndicatorPushMsgHelper_IndicatorExtrasPushEvent;
            ConsoleEvents.IndicatorParameterUpdateEvent += ConsoleEvents_IndicatorParameterUpdateEvent;
        }

        /// <summary>
        /// code将上传指标的参数
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <param name="indicatorLineStr"></param>
        /// <param name="indicatorParam"></param>
        /// <returns></returns>
        public async Task UploadIndicatorParameterAsync(string indicatorId, string indicatorLineStr, string indicatorParam)
        {
            // An empty id returns before either the cache or the cloud is touched.
            if (string.IsNullOrEmpty(indicatorId))
            {
                return;
            }

            // The cache entry is replaced only when at least one string is given, and it is
            // rebuilt wholly from these two strings; note that params are passed first and line
            // styles second. When both strings are empty, the existing cached entry, if any, is
            // still uploaded unchanged.
            if (!string.IsNullOrEmpty(indicatorLineStr) || !string.IsNullOrEmpty(indicatorParam))
            {
                //更新缓存
                this._defaultIndicatorParameterDic[indicatorId] = CreateIndicatorSetParameter(indicatorParam, indicatorLineStr);
            }


            //强制更新
            await SaveCloudParamAsync(indicatorId);
        }

        /// <summary>
        /// async void because it is an event handler. The raiser cannot await it, so the refresh
        /// finishes after the event has returned.
        /// </summary>
        private async void ConsoleEvents_IndicatorParameterUpdateEvent(string indicatorId)
        {
            if(string.IsNullOrEmpty(indicatorId))
            {
                return;
            }


            await ForceUpdateIndicatorParameterAsync(indicatorId);
        }

        /// <summary>
        /// 强制刷新主指标参数(http方式)
        /// </summary>
        /// <returns></returns>
        public async Task ForceUpdateIndicatorParameterAsync(string indicatorId)
        {
            // Dropping the entry and then calling InitIndicatorModelById rebuilds it from local
            // config. If either cloud request yields nothing for this id, that local baseline
            // stays as the result.
            if (string.IsNullOrEmpty(indicatorId))
            {
                return;
            }

            // 把缓存置为空,为了刷新主指标参数
            _defaultIndicatorParameterDic.Remove(indicatorId);

            // 调用一次 InitIndicatorModelById 是为了刷新 IndicatorConfig 和 _defaultIndicatorParameterDic
            InitIndicatorModelById(indicatorId);


            //请求最新的参数
            var metaModels = await IndicatorRequestHelper.RequestIndicatorParameterMetaListAsync();
            // An empty or null meta list ends the refresh here, leaving the freshly seeded local
            // entry in the cache.
            if (metaModels == null || metaModels.Count < 1)
            {
                return;
            }

            // Picks the meta record whose BizKey equals the indicator id. The detail request below
            // then fetches only that record.
            var findModel = metaModels.Find(p => p.BizKey.Equals(indicatorId));
            if (findModel == null)
            {
                return;
            }
            // Cloud values replace the local baseline through UpdateIndicatorParamCache, which
            // overwrites the entry for each returned BizKey.
            var paramModels = await IndicatorRequestHelper.RequestIndicatorParameterDetailAsync(new List<UGCMetaModel> { findModel });

            //更新参数信息
            UpdateIndicatorParamCache(paramModels);

            //IndicatorRequestHelper.UgcIndicatorMetaModelList更新

            var findMetaModel = IndicatorRequestHelper.UgcIndicatorMetaModelList.Find(p=>p.MetaModel!=null && p.MetaModel.MetaId != null && p.MetaModel.MetaId.Equals(findModel.MetaId));

            // The stale record for the same MetaId is removed from the shared meta list before the
            // fresh one is added, so later pushes find current data.
            if (findMetaModel != null)
            {
                IndicatorRequestHelper.UgcIndicatorMetaModelList.Remove(findMetaModel);
            }

            // If the detail request returned nothing, the old record has still been removed and no
            // replacement is added.
            if(paramModels != null && paramModels.Count > 0)
            {
                IndicatorRequestHelper.UgcIndicatorMetaModelList.Add(paramModels.First());
            }
        }

        /// <summary>
        /// 当主指标内命中时，加载主指标
        /// </summary>
        /// <param name="indicatorId"></param>
        public void InitIndicatorModelById(string indicatorId)
        {
            // Returns early for any id that is already cached, so this only seeds missing entries
            // and never overwrites cloud or edited values. Getters rely on this to fall back to
            // local defaults.
            if (string.IsNullOrEmpty(indicatorId) || _defaultIndicatorParameterDic.ContainsKey(indicatorId))
            {
                return;
            }

            // When the config has no model for the id, nothing is cached and the getters below
            // return empty lists.
            IndicatorModel indicatorModel = IndicatorConfig.GetIndicatorModelById(indicatorId);
            if(indicatorModel == null)
            {
                return;
            }

            // CreateIndicatorSetParameter stores flat JSON lists under "ALL" and per-period JSON
            // objects under their own keys.
            _defaultIndicatorParameterDic[indicatorId]  = CreateIndicatorSetParameter(indicatorModel.Params,indicatorModel.LineStyles);
        }

        /// <summary>
        /// 初始化缓存
        /// </summary>
        /// <returns></returns>
        public async Task InitCloudParamCacheAsync()
        {
            // The detail request depends on the meta list from the first request, so the order
            // matters. Any exception is logged and swallowed; the cache and the shared meta list
            // keep whatever they held before the failure.
            try
            {
                //1:初始化缓存数据
                //1.1获取bizKey meta数据
                var metaModels = await IndicatorRequestHelper.RequestIndicatorParameterMetaListAsync();
                //1.2 获取参数详细信息
                var paramModels = await IndicatorRequestHelper.RequestIndicatorParameterDetailAsync(metaModels);

                //2: 更新缓存
                this.UpdateIndicatorParamCache(paramModels);

                //3：设置 IndicatorRequestHelper.UgcIndicatorMetaModelList 的信息
                IndicatorRequestHelper.UgcIndicatorMetaModelList = paramModels;
            }
            catch (Exception ex)
            {
                Util.APMLogger.AddQuoteExceptionAndLocal(ex, "IndicatorParameterManager.InitCloudParamCacheAsync", "Init Cloud Param Failed:"+ex.ToString());
            }
        }


        /// <summary>
        /// 更新缓存
        /// </summary>
        /// <param name="paramModels"></param>
        public void UpdateIndicatorParamCache(List<UGCBatchFindReturnModel> paramModels)
        {
            //2: 更新缓存
            if (paramModels != null && paramModels.Count > 0)
            {
                // Each record's Data is JSON for a UGCIndicatorExtrasModel whose
                // IndicatorPeriodDic maps a period key to that period's parameter and line-style
                // lists.
                foreach (UGCBatchFindReturnModel paramModel in paramModels)
                {
                    // A record without Data is skipped, which leaves any existing cache entry for
                    // its BizKey untouched.
                    if (string.IsNullOrEmpty(paramModel.Data))
                    {
                        continue;
                    }

                    // A new set is built for every record rather than merging into the cached one.
                    UGCIndicatorExtrasModel extrasModel = JsonHelper.DeserializeObjectByString<UGCIndicatorExtrasModel>(paramModel.Data);
                    IndicatorSetParameter parameterSet = new IndicatorSetParameter();

                    // A record with no extras or no period dictionary is skipped in the same way
                    // as empty Data, leaving the cache unchanged.
                    if (extrasModel == null || extrasModel.IndicatorPeriodDic == null || extrasModel.IndicatorPeriodDic.Keys == null)
                    {
                        continue;
                    }

                    foreach (var periodKey in extrasModel.IndicatorPeriodDic.Keys)
                    {
                        //非ALL周期不存储的参数，要用本地最新的
                        var indicatorModel = IndicatorConfig.GetIndicatorModelById(paramModel.MetaModel.BizKey);
                        // Parameters are taken for a period only when a local model with Params
                        // exists and the cloud ParamsList is non-empty; TryAddUGCParamInfo returns
                        // false for null or empty lists. Without local Params, the cloud values
                        // for that period are ignored.
                        if (indicatorModel != null && !string.IsNullOrEmpty(indicatorModel.Params)
                            && TryAddUGCParamInfo(extrasModel.IndicatorPeriodDic[periodKey].ParamsList, out var paramValList, out var paramNameList))
                        {

                            // The local Params JSON is read first as a flat list. If that fails,
                            // it is read as a per-period object and only its "ALL" list is used;
                            // for example, with {"ALL":[...],"30day":[...]} the "30day" list is
                            // not read here.
                            var allIndicatorParamList = JsonParser.Instanse.DeserializeToObjectWithNoLog<List<IndicatorParamModel>>(indicatorModel.Params);
                            if (allIndicatorParamList == null)
                            {
                                var allDic = JsonParser.Instanse.DeserializeToObjectWithNoLog<Dictionary<string, List<IndicatorParamModel>>>(indicatorModel.Params);
                                allDic?.TryGetValue("ALL", out allIndicatorParamList);
                            }

                            // If neither JSON shape parses, an empty list stands in, so
                            // SetUGCParamVal always receives a non-null model list.
                            if (allIndicatorParamList == null)
                            {
                                allIndicatorParamList = new List<IndicatorParamModel>();
                            }

                            // SetUGCParamVal receives the cloud values and names, the cloud
                            // models, and the full local model list.
                            parameterSet.SetUGCParamVal(periodKey, paramValList, paramNameList,
                                extrasModel.IndicatorPeriodDic[periodKey].ParamsList,
                                allIndicatorParamList);
                        }

                        // Line styles come only from the cloud record and are not merged with
                        // local config.
                        if (TryAddLineInfo(extrasModel.IndicatorPeriodDic[periodKey].LineStyleList, out var lineDefaultShowList,
                            out var colorKeyList, out var lineNameList, out var lineWidthList))
                        {
                            parameterSet.SetLineStyle(periodKey, lineDefaultShowList, colorKeyList, lineNameList,
                                lineWidthList, extrasModel.IndicatorPeriodDic[periodKey].LineStyleList);
                        }
                    }
                    // Replaces any previous entry for this BizKey, including one seeded from local
                    // config. Periods missing from the cloud record are not carried over. If no
                    // period added anything, an empty set is still stored, and
                    // InitIndicatorModelById will then no longer seed local defaults for this id.
                    _defaultIndicatorParameterDic[paramModel.MetaModel.BizKey] = parameterSet;
                }
            }
        }

        /// <summary>
        /// 将指标参数保存到云端
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <returns></returns>
        public async Task SaveCloudParamAsync(string indicatorId)
        {
            // Nothing is sent when the id is not cached or GetCloudExtrasModel returns null.
            // Otherwise the result is serialized to JSON and uploaded under the indicator id.
            this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var paramSet);
            var periodList = paramSet?.GetCloudExtrasModel();
            if (periodList == null)
            {
                return;
            }
            await IndicatorRequestHelper.SaveIndicatorCloudParameterAsync(indicatorId, JsonParser.Instanse.Serialize(periodList));
        }

        #endregion

        /// <summary>
        /// 载入指标参数到缓存，ADD操作
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <param name="periodStr"></param>
        public void LoadIndicatorModelToCache(string indicatorId, string periodStr)
        {
            // Merges local config into the cache. Unlike CreateIndicatorSetParameter, it adds to
            // an existing entry instead of replacing it.
            if (string.IsNullOrEmpty(indicatorId))
            {
                return;
            }

            // Without a config model, nothing is loaded.
            var model = IndicatorConfig.GetIndicatorModelById(indicatorId);
            if (model == null)
            {
                return;
            }
            try
            {
                // An existing set is reused, so the periods written below are added to it or
                // overwrite matching periods. Other periods already held are kept.
                if (!_defaultIndicatorParameterDic.TryGetValue(indicatorId, out var paramSet))
                {
                    paramSet = new IndicatorSetParameter();
                }

                // Becomes true when any parameter or line period is stored. It decides whether a
                // newly created set is put into the cache.
                bool hasAdd = false;
                // 参数
                if (!string.IsNullOrEmpty(model.Params))
                {
                    // The per-period object shape is tried first. A flat list is stored under
                    // periodStr rather than "ALL"; for example, a flat list loaded with periodStr
                    // "30day" lands under "30day" only.
                    var paramTimeLineModelDic = JsonParser.Instanse.DeserializeToObjectWithNoLog<Dictionary<string, List<IndicatorParamModel>>>(model.Params);
                    if (paramTimeLineModelDic == null)
                    {
                        var indicatorParamModelList = JsonParser.Instanse.DeserializeToObjectWithNoLog<List<IndicatorParamModel>>(model.Params);
                        if (indicatorParamModelList != null && TryAddParamInfo(indicatorParamModelList, out var paramList, out var paramNameList, out var paramMinMaxList))
                        {
                            hasAdd = true;
                            paramSet.SetParamVal(periodStr, paramList, paramNameList, paramMinMaxList, indicatorParamModelList);
                        }
                    }
                    else
                    {
                        foreach (var keyValue in paramTimeLineModelDic)
                        {
                            // Periods with an empty key or an empty list are skipped, so they
                            // cannot overwrite existing data with nothing.
                            if (string.IsNullOrEmpty(keyValue.Key) || keyValue.Value == null || keyValue.Value.Count == 0)
                            {
                                continue;
                            }
                            if (TryAddParamInfo(keyValue.Value, out var paramList, out var paramNameList, out var paramMinMaxList))
                            {
                                hasAdd = true;
                                paramSet.SetParamVal(keyValue.Key, paramList, paramNameList, paramMinMaxList, keyValue.Value);
                            }
                        }
                    }

                }

                // LineInfo
                var lineStyleTimeLineModelDic = JsonParser.Instanse.DeserializeToObjectWithNoLog<Dictionary<string, List<IndicatorLineInfoModel>>>(model.LineStyles);
                // LineStyles are parsed with the same two JSON shapes as Params, and a flat list
                // again goes under periodStr.
                if (lineStyleTimeLineModelDic == null)
                {
                    var indicatorLineInfoModels = JsonParser.Instanse.DeserializeToObjectWithNoLog<List<IndicatorLineInfoModel>>(model.LineStyles);
                    if (indicatorLineInfoModels != null && TryAddLineInfo(indicatorLineInfoModels, out var lineDefaultShowList, out var colorKeyList, out var lineNameList, out var lineWidthList))
                    {
                        hasAdd = true;
                        paramSet.SetLineStyle(periodStr, lineDefaultShowList, colorKeyList, lineNameList, lineWidthList, indicatorLineInfoModels);
                    }
                }
                else
                {
                    foreach (var keyValue in lineStyleTimeLineModelDic)
                    {
                        if (string.IsNullOrEmpty(keyValue.Key) || keyValue.Value == null || keyValue.Value.Count == 0)
                        {
                            continue;
                        }

                        if (TryAddLineInfo(keyValue.Value, out var lineDefaultShowList, out var colorKeyList, out var lineNameList, out var lineWidthList))
                        {
                            hasAdd = true;
                            paramSet.SetLineStyle(keyValue.Key, lineDefaultShowList, colorKeyList, lineNameList, lineWidthList, keyValue.Value);
                        }
                    }
                }

                // A reused set has already been changed in place by the calls above. This
                // assignment matters only when the set was newly created, and an empty new set is
                // never cached.
                if (hasAdd)
                {
                    this._defaultIndicatorParameterDic[indicatorId] = paramSet;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Any periods already written into a reused set stay there.
                APMLogger.AddQuoteExceptionAndLocal(ex, "IndicatorParamterManager.LoadIndicatorModelToCache", "");
            }
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="indicatorParamModels"></param>
        /// <param name="paramList"></param>
        /// <param name="paramNameList"></param>
        /// <param name="paramMinMaxList"></param>
        /// <returns></returns>
        private static bool TryAddParamInfo(List<IndicatorParamModel> indicatorParamModels, out List<double> paramList, out List<string> paramNameList,
            out List<KeyValuePair<double, double>> paramMinMaxList)
        {
            // The three output lists are parallel, with one slot per non-null model in input
            // order. The method returns true for any non-empty input, even if every element is
            // null and the lists stay empty.
            bool hasAdd = false;
            paramMinMaxList = new List<KeyValuePair<double, double>>();
            paramList = new List<double>();
            paramNameList = new List<string>();
            if (indicatorParamModels != null && indicatorParamModels.Count > 0)
            {

                foreach (IndicatorParamModel indicatorParamModel in indicatorParamModels)
                {
                    if (indicatorParamModel == null)
                    {
                        continue;
                    }

                    // The Low and High values become the min/max pair at the same index as the
                    // value and name.
                    paramMinMaxList.Add(new KeyValuePair<double, double>(indicatorParamModel.Low, indicatorParamModel.High));
                    // The default is cast to int before it is stored as a double, so the
                    // fractional part is dropped toward zero: 14.7 becomes 14 and -2.5 becomes -2.
                    paramList.Add((int)indicatorParamModel.Default);
                    paramNameList.Add(indicatorParamModel.ParamName);
                }

                hasAdd = true;
            }
            return hasAdd;
        }

        /// <summary>
        /// Same contract as TryAddParamInfo for cloud models, without min/max pairs; defaults are
        /// truncated to int in the same way.
        /// </summary>
        private static bool TryAddUGCParamInfo(List<UGCIndicatorParamModel> indicatorParamModels, out List<double> paramList, out List<string> paramNameList)
        {
            bool hasAdd = false;
            paramList = new List<double>();
            paramNameList = new List<string>();
            if (indicatorParamModels != null && indicatorParamModels.Count > 0)
            {
                foreach (UGCIndicatorParamModel indicatorParamModel in indicatorParamModels)
                {
                    if (indicatorParamModel == null)
                    {
                        continue;
                    }
                    paramList.Add((int)indicatorParamModel.Default);
                    paramNameList.Add(indicatorParamModel.ParamName);
                }
                hasAdd = true;
            }
            return hasAdd;
        }

        /// <summary>
        /// 当前品种是否支持多周期设置
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <returns></returns>
        public bool IsSupportAllPeriod(string indicatorId)
        {
            // An id that is not cached reports true. This method does not seed from local config,
            // so a local-only id that has not been loaded also reports true.
            if (this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var indicatorSetParameter))
            {
                return indicatorSetParameter.IsSupportAllPeriod();
            }
            return true;
        }

        /// <summary>
        /// The cache entry is dropped before the cloud delete is awaited, so it is gone locally
        /// whatever the cloud call does.
        /// </summary>
        public async Task RemoveIndicatorParameterAsync(string indicatorId)
        {
            this._defaultIndicatorParameterDic.Remove(indicatorId);
            await IndicatorRequestHelper.DeleteIndicatorUGCParameterAsync(indicatorId);
        }

        /// <summary>
        /// 获取当前周期的参数
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        public List<double> GetParamValList(string packId, Period period)
        {
            // Takes a pack key and resolves it to an indicator id first. The period key used for
            // lookup is the string form of period.Id(). An unknown id yields a new empty list.
            var indicatorId = IndicatorConfig.GetIndicatorIdByKey(packId);
            this.InitIndicatorModelById(indicatorId);
            if (this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var indicatorSetParameter))
            {
                return indicatorSetParameter.GetParamValList(period.Id().ToString());
            }
            return new List<double>();
        }

        /// <summary>
        /// Seeding first means an edit to an uncached id is applied on top of its local defaults.
        /// If the config has no model either, the call does nothing. Nothing is uploaded here.
        /// </summary>
        public void SetParamValList(string indicatorId, string periodStr, List<double> paramList, List<string> paramNameList, List<KeyValuePair<double, double>> paramMinMaxList, List<IndicatorParamModel> paramModelList)
        {
            this.InitIndicatorModelById(indicatorId);
            if (this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var indicatorSetParameter))
            {
                indicatorSetParameter.SetParamVal(periodStr, paramList, paramNameList, paramMinMaxList, paramModelList);
            }
        }

        /// <summary>
        /// 获取当前指标参数集合
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        public List<IndicatorParamModel> GetIndicatorParamModels(string indicatorId, Period period)
        {
            // Unlike GetParamValList, this takes the indicator id directly, with no pack-key
            // lookup.
            this.InitIndicatorModelById(indicatorId);
            if (this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var indicatorSetParameter))
            {
                return indicatorSetParameter.GetIndicatorParamModels(period.Id().ToString());
            }
            return new List<IndicatorParamModel>();
        }

        /// <summary>
        /// 获取该周期指标线输出
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        public List<IndicatorLineInfo> GetLineInfoList(string packId, Period period)
        {
            // Resolves the pack key the same way as GetParamValList before seeding and lookup.
            var indicatorId = IndicatorConfig.GetIndicatorIdByKey(packId);
            this.InitIndicatorModelById(indicatorId);
            if (this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var indicatorSetParameter))
            {
                return indicatorSetParameter.GetLineInfo(period.Id().ToString());
            }
            return new List<IndicatorLineInfo>();
        }

        /// <summary>
        /// 获取指标输出
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        public List<IndicatorLineInfoModel> GetIndicatorLineInfoModels(string indicatorId, Period period)
        {
            // Returns the stored line models for the period key formed from period.Id(), or an
            // empty list when the id is not cached even after seeding.
            this.InitIndicatorModelById(indicatorId);

            if (this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var indicatorSetParameter))
            {
                return indicatorSetParameter.GetIndicatorLineInfoModels(period.Id().ToString());
            }
            return new List<IndicatorLineInfoModel>();
        }

        /// <summary>
        /// 设置指标线样式
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <param name="indicatorLineInfoModels"></param>
        /// <param name="periodStr"></param>
        public void SetLineInfoList(string indicatorId, List<IndicatorLineInfoModel> indicatorLineInfoModels, string periodStr)
        {
            // There is no seeding here, so only ids already cached are updated. A null model list
            // leaves the set untouched, while an empty list stores empty styles for the period.
            if (this._defaultIndicatorParameterDic.TryGetValue(indicatorId, out var indicatorSetParameter))
            {
                List<IndicatorLineInfo> indicatorLines = new List<IndicatorLineInfo>();
                if (indicatorLineInfoModels != null)
                {
                    for (int i = 0; i < indicatorLineInfoModels.Count; i++)
                    {
                        var infoModel = indicatorLineInfoModels[i];
                        // IsShow is true only when IsSelected is exactly 1; any other value hides
                        // the line.
                        indicatorLines.Add(new IndicatorLineInfo
                        {
                            Name = infoModel.LineName,
                            ColorIndex = infoModel.ColorKey,
                            IsShow = infoModel.IsSelected == 1,
                            LineWidth = infoModel.LineThick
                        });
                    }
                    indicatorSetParameter.SetLineStyle(periodStr, indicatorLines, indicatorLineInfoModels);
                }
            }
        }

        /// <summary>
        /// 拷贝源 指标的 参数 到 目标指标中
        /// </summary>
        /// <param name="sourceIndicatorId"></param>
        /// <param name="destIndicatotIndicatorId"></param>
        /// <returns></returns>
        public async Task CopyLineInfoListAsync(string sourceIndicatorId, string destIndicatotIndicatorId)
        {
            // The destination always receives a new set. If the source is not cached even after
            // seeding, the destination gets an empty set, and any earlier destination entry is
            // replaced either way.
            var parameterCopy = new IndicatorSetParameter();

            InitIndicatorModelById(sourceIndicatorId);

            if (this._defaultIndicatorParameterDic.TryGetValue(sourceIndicatorId, out var parameter))
            {
                // 拷贝line样式信息
                var linePeriodList = parameter.GetAllLinePeriod();
                // Line styles are copied period by period, using the source's own period keys.
                foreach (var eachPeriod in linePeriodList)
                {
                    var lineInfo = parameter.GetLineInfo(eachPeriod);
                    if (lineInfo != null)
                    {
                        parameterCopy.SetLineStyle(eachPeriod, lineInfo, parameter.GetIndicatorLineInfoModels(eachPeriod));
                    }
                }

                // 拷贝参数信息
                var paramPeriodList = parameter.GetAllIndicatorParamModelPeriod();
                // Parameters are copied only for periods with a non-null model list, together with
                // that period's values, names and min/max pairs.
                foreach (var eachPeriod in paramPeriodList)
                {
                    var paramInfo = parameter.GetIndicatorParamModels(eachPeriod);
                    if (paramInfo != null)
                    {
                        var paramValList = parameter.GetParamValList(eachPeriod);
                        var paramNameList = parameter.GetParamName(eachPeriod);
                        var paramMinMaxList = parameter.GetParamMinMaxVal(eachPeriod);

                        parameterCopy.SetParamVal(eachPeriod, paramValList, paramNameList, paramMinMaxList, paramInfo);
                    }
                }

            }

            //拷贝
            _defaultIndicatorParameterDic[destIndicatotIndicatorId] = parameterCopy;

            //更新到云端
            if(!destIndicatotIndicatorId.StartsWith(IndicatorConfig.TempIndicatorId))
            {
                // Ids that start with IndicatorConfig.TempIndicatorId stay in memory only; all
                // other ids are uploaded right after the copy.
                await SaveCloudParamAsync(destIndicatotIndicatorId);
            }
        }

        /// <summary>
        /// targetId must not already be cached, because Dictionary.Add throws on a duplicate key,
        /// and by then the origin entry has already been removed. The change is not sent to the
        /// cloud.
        /// </summary>
        public void ChangeIndicatorParamId(string originId, string targetId)
        {
            if (this._defaultIndicatorParameterDic.TryGetValue(originId, out var indicatorParameter))
            {
                this._defaultIndicatorParameterDic.Remove(originId);
                this._defaultIndicatorParameterDic.Add(targetId, indicatorParameter);
            }
        }

        #region GMS push 指标参数

        /// <summary>
        /// Handles pushed changes to a cloud parameter record. The Version field selects deletion
        /// or update, and on success the affected indicator is replotted. Every exception is logged
        /// and swallowed.
        /// </summary>
        private async void IndicatorPushMsgHelper_IndicatorExtrasPushEvent(string indicatorExtrasData)
        {

            try
            {
                if (!string.IsNullOrEmpty(indicatorExtrasData))
                {
                    var indicatorPushModel = JsonHelper.DeserializeObjectByString<GMSIndicatorPushModel>(indicatorExtrasData);
                    if (indicatorPushModel != null)
                    {
                        // A push whose ClientId equals this client's guid is ignored, since it
                        // echoes a change this client made itself.
                        if (!indicatorPushModel.ClientId.Equals(IndicatorConfig.CurrentClientIndicatorGuid))
                        {
                            //找这个MetaId是否存在缓存中，存在覆盖，不存在新增，什么都没有，刷新
                            var paramCacheModel = IndicatorRequestHelper.UgcIndicatorMetaModelList.Find(p => p.MetaModel != null && p.MetaModel.MetaId != null && p.MetaModel.MetaId.Equals(indicatorPushModel.MetaId));

                            // Any Version other than IndicatorConfig.GMSIndicatorPushDeleteCode is
                            // treated as an update, and the full record is fetched by MetaId.
                            if (!indicatorPushModel.Version.Equals(IndicatorConfig.GMSIndicatorPushDeleteCode))
                            {
                                //更新
                                var updateParamModel = new UGCMetaModel() { MetaId = indicatorPushModel.MetaId };
                                var paramModels = await IndicatorRequestHelper.RequestIndicatorParameterDetailAsync(new List<UGCMetaModel> { updateParamModel });

                                // For an unknown MetaId, the fetched records are appended to the
                                // shared list and searched again, so the BizKey is available for
                                // the replot. If the fetch returned no matching record, no replot
                                // happens.
                                if (paramCacheModel == null)
                                {
                                    IndicatorRequestHelper.UgcIndicatorMetaModelList.AddRange(paramModels);
                                    //IndicatorRequestHelper.UgcIndicatorMetaModelList一定不为空了，
                                    paramCacheModel = IndicatorRequestHelper.UgcIndicatorMetaModelList.Find(p => p.MetaModel != null && p.MetaModel.MetaId != null && p.MetaModel.MetaId.Equals(indicatorPushModel.MetaId));
                                }

                                // The cache entry for each fetched record is rebuilt wholly from
                                // cloud data.
                                UpdateIndicatorParamCache(paramModels);
                            }
                            else
                            {
                                //删除
                                IndicatorRequestHelper.UgcIndicatorMetaModelList.RemoveAll(p => p.MetaModel.MetaId != null && p.MetaModel.MetaId.Equals(indicatorPushModel.MetaId));
                                // The BizKey comes from the lookup made before RemoveAll. If the
                                // MetaId was unknown, the cache is left alone and no replot
                                // follows.
                                if (paramCacheModel != null)
                                {
                                    Instance._defaultIndicatorParameterDic.Remove(paramCacheModel.MetaModel.BizKey);
                                }
                            }

                            if (paramCacheModel != null)
                            {
                                // The replot arguments carry the BizKey as the indicator id
                                // together with its display name. The other arguments are fixed
                                // values.
                                _indicatorSettingArgs = new IndicatorSettingArgs(paramCacheModel.MetaModel.BizKey,
                                    IndicatorConfig.GetIndicatorName(paramCacheModel.MetaModel.BizKey),
                                    Security.BadSecurity,
                                    Periods.day, 0, null, false, string.Empty, paramCacheModel.MetaModel.BizKey);

                                //触发刷新
                                await System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    // Queued on the WPF dispatcher at Render priority so the
                                    // replot runs on the UI thread. Awaiting the operation lets
                                    // the handler continue only after the lambda has run.
                                    ConsoleEvents.InvokeReplotIndicator(_indicatorSettingArgs);
                                }), System.Windows.Threading.DispatcherPriority.Render);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The logged context name differs from this method's name; the exception goes no
                // further.
                APMLogger.AddQuoteExceptionAndLocal(ex, "IndicatorConfig.HandleIndicatorPushEvent", "HandleIndicatorPushEvent error catch");
            }

        }

        #endregion

        #region 工具主调用方法

        /// <summary>
        /// 通过指标参数建立参数类
        /// </summary>
        /// <param name="paramsStr"></param>
        /// <param name="lineStyleStr"></param>
        /// <returns></returns>
        public static IndicatorSetParameter CreateIndicatorSetParameter(string paramsStr, string lineStyleStr)
        {
            // Always returns a non-null set. On a parse or build exception, it returns whatever
            // was stored before the failure.
            IndicatorSetParameter indicatorSetParameter = new IndicatorSetParameter();
            try
            {
                // The per-period object shape is tried first, then a flat list stored under "ALL".
                // For example, [{...}] becomes an "ALL" entry, while {"ALL":[...],"30day":[...]}
                // becomes two periods.
                var paramTimeLineModelDic = JsonParser.Instanse.DeserializeToObjectWithNoLog<Dictionary<string, List<IndicatorParamModel>>>(paramsStr);
                if (paramTimeLineModelDic == null)
                {
                    var indicatorParamModelList = JsonParser.Instanse.DeserializeToObjectWithNoLog<List<IndicatorParamModel>>(paramsStr);
                    if (indicatorParamModelList != null && TryAddParamInfo(indicatorParamModelList, out var paramList,out var paramNameList,out var paramMinMaxList))
                    {
                        indicatorSetParameter.SetParamVal("ALL", paramList, paramNameList, paramMinMaxList, indicatorParamModelList);
                    }
                }
                else
                {
                    foreach (var keyValue in paramTimeLineModelDic)
                    {
                        // Empty keys and empty or null lists are skipped, so such periods are
                        // simply absent from the result.
                        if (string.IsNullOrEmpty(keyValue.Key) || keyValue.Value == null || keyValue.Value.Count == 0)
                        {
                            continue;
                        }
                        if (TryAddParamInfo(keyValue.Value, out var paramList, out var paramNameList, out var paramMinMaxList))
                        {
                            indicatorSetParameter.SetParamVal(keyValue.Key, paramList, paramNameList, paramMinMaxList, keyValue.Value);
                        }
                    }
                }

                // Line styles follow the same two shapes: a flat list goes under "ALL", and an
                // object keeps its own period keys.
                var lineStyleTimeLineModelDic = JsonParser.Instanse.DeserializeToObjectWithNoLog<Dictionary<string, List<IndicatorLineInfoModel>>>(lineStyleStr);
                if (lineStyleTimeLineModelDic == null)
                {
                    var indicatorLineInfoModels = JsonParser.Instanse.DeserializeToObjectWithNoLog<List<IndicatorLineInfoModel>>(lineStyleStr);
                    if (indicatorLineInfoModels != null && TryAddLineInfo(indicatorLineInfoModels, out var lineDefaultShowList, out var colorKeyList, out var lineNameList, out var lineWidthList))
                    {
                        indicatorSetParameter.SetLineStyle("ALL", lineDefaultShowList, colorKeyList, lineNameList, lineWidthList, indicatorLineInfoModels);
                    }
                }
                else
                {
                    foreach (var keyValue in lineStyleTimeLineModelDic)
                    {
                        if (string.IsNullOrEmpty(keyValue.Key) || keyValue.Value == null || keyValue.Value.Count == 0)
                        {
                            continue;
                        }

                        if (TryAddLineInfo(keyValue.Value, out var lineDefaultShowList, out var colorKeyList, out var lineNameList, out var lineWidthList))
                        {
                            indicatorSetParameter.SetLineStyle(keyValue.Key, lineDefaultShowList, colorKeyList, lineNameList, lineWidthList, keyValue.Value);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "IndicatorParamterManager.CreateIndicatorSetParameter", "");
            }

            return indicatorSetParameter;
        }

        /// <summary>
        /// 获取当前指标参数，按周期分组，周期如 ALL、30day、10day
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <returns></returns>
        public static Dictionary<string, List<IndicatorParamModel>> GetIndicatorAllParamStr(string indicatorId)
        {
            // Static but reads the singleton's cache. It does not seed from local config, so an
            // uncached id returns null. A cached id returns a dictionary, possibly empty, of every
            // period whose model list is not null.
            if (Instance._defaultIndicatorParameterDic.ContainsKey(indicatorId))
            {
                Dictionary<string, List<IndicatorParamModel>> result = new Dictionary<string, List<IndicatorParamModel>>();
                var paramsTemp = Instance._defaultIndicatorParameterDic[indicatorId];
                var indicatorParamModelPeriodList = paramsTemp.GetAllIndicatorParamModelPeriod();
                foreach (var period in indicatorParamModelPeriodList)
                {
                    var indicatorParamModel = paramsTemp.GetIndicatorParamModels(period);
                    if (indicatorParamModel != null)
                    {
                        result[period] = indicatorParamModel;
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// 获取当前指标指标线参数，按周期分组，周期如 ALL、30day、10day
        /// </summary>
        /// <param name="indicatorId"></param>
        /// <returns></returns>
        public static Dictionary<string, List<IndicatorLineInfoModel>> GetIndicatorAllLineStyleStr(string indicatorId)
        {
            // Same contract as GetIndicatorAllParamStr, applied to line-style models.
            if (Instance._defaultIndicatorParameterDic.ContainsKey(indicatorId))
            {
                Dictionary<string, List<IndicatorLineInfoModel>> result = new Dictionary<string, List<IndicatorLineInfoModel>>();
                var paramsTemp = Instance._defaultIndicatorParameterDic[indicatorId];
                var linePeriodList = paramsTemp.GetAllLinePeriod();
                foreach (var period in linePeriodList)
                {
                    var indicatorLine = paramsTemp.GetIndicatorLineInfoModels(period);
                    if (indicatorLine != null)
                    {
                        result[period] = indicatorLine;
                    }
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// 获取指标线输出信息
        /// </summary>
        /// <param name="indicatorLineInfoModels"></param>
        /// <param name="lineDefaultShowList"></param>
        /// <param name="colorKeyList"></param>
        /// <param name="lineNameList"></param>
        /// <param name="lineWidthList"></param>
        /// <returns></returns>
        private static bool TryAddLineInfo(List<IndicatorLineInfoModel> indicatorLineInfoModels,
            out List<int> lineDefaultShowList, out List<string> colorKeyList, out List<string> lineNameList, out List<double> lineWidthList)
        {
            // Fills four parallel lists, one slot per non-null model. IsSelected is kept as the
            // raw int, unlike SetLineInfoList, which turns it into a bool. Returns true for any
            // non-empty input, even one made entirely of nulls.
            var hasAdd = false;
            colorKeyList = new List<string>();
            lineNameList = new List<string>();
            lineDefaultShowList = new List<int>();
            lineWidthList = new List<double>();
            if (indicatorLineInfoModels != null && indicatorLineInfoModels.Count > 0)
            {
                foreach (IndicatorLineInfoModel indicatorLineInfoModel in indicatorLineInfoModels)
                {
                    if (indicatorLineInfoModel == null)
                    {
                        continue;
                    }

                    colorKeyList.Add(indicatorLineInfoModel.ColorKey);
                    lineNameList.Add(indicatorLineInfoModel.LineName);
                    lineDefaultShowList.Add(indicatorLineInfoModel.IsSelected);
                    lineWidthList.Add(indicatorLineInfoModel.LineThick);
                }
                hasAdd = true;
            }
            return hasAdd;
        }
        #endregion
    }
}
