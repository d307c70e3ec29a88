/*
 * Keeps one indicator's parameters and line styles for each chart period string, with the key
 * "ALL" acting as a shared default. Each setter writes the given lists for one period. Writing
 * "ALL" first empties every map of its group, so it replaces all period-specific settings with one
 * shared set. Each getter looks up the exact period, then "ALL", and otherwise returns a fresh
 * empty list, so callers never get null. RemovePeriodConfig drops one period so lookups fall back
 * to "ALL" again, and GetCloudExtrasModel flattens the parameter and line-style models of every
 * stored period into the cloud extras model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Privotec.BusinessModule
{
    using Privotec.Sdk;
    using Privotec.Core;
    using Privotec.UI;

    /// <summary>
    /// 所有的周期都存在数据：ALL
    /// ALL优先级最低，即 有特定的周期时，该数据被refresh，或者删除当前的周期时，不会被删除
    /// 沿用通知的状况
    /// 1、周期通知统一使用IndicatorParamModel；
    /// 2、擎天柱系统：IndicatorParamModel使用满足系统多线，将range并不通知改为名字相匹配；
    /// </summary>
    public sealed class IndicatorSetParameter
    {
        /// <summary>
        /// 暂时不考虑区别线线颜色
        /// </summary>
        /// <param name="periodStr"></param>
        /// <param name="showList"></param>
        /// <param name="colorList"></param>
        /// <param name="lineNameList"></param>
        /// <param name="lineWidthList"></param>
        /// <param name="indicatorLineInfoModels"></param>
        public void SetLineStyle(string periodStr, List<int> showList, List<string> colorList, List<string> lineNameList, List<double> lineWidthList, List<IndicatorLineInfoModel> indicatorLineInfoModels)
        {
            // The list is stored even when the inputs are unusable, so a null lineNameList or
            // mismatched counts still store an empty style list for the period, which masks the
            // "ALL" fallback for it.
            List<IndicatorLineInfo> lineInfos = new List<IndicatorLineInfo>();
            if (lineNameList != null)
            {
                // Names are paired with colors, and show flags with widths; one entry per name is
                // built only when all four lists match in count.
                if (lineNameList.Count == colorList.Count && showList.Count == lineWidthList.Count && lineNameList.Count == showList.Count)
                {
                    for (int ii = 0; ii < lineNameList.Count; ii++)
                    {
                        // Example: names [MA5, MA10], colors [c1, c2], show [1, 0] and widths [1,
                        // 2] give MA5 shown at width 1 and MA10 hidden at width 2; any show value
                        // other than 1 counts as hidden.
                        lineInfos.Add(new IndicatorLineInfo
                        {
                            Name = lineNameList[ii],
                            ColorIndex = colorList[ii],
                            IsShow = showList[ii] == 1,
                            LineWidth = lineWidthList[ii],
                        });
                    }
                }
            }

            // Setting "ALL" clears both line maps first, so no period-specific style outlives the
            // new shared default; the parameter maps are left untouched.
            if (periodStr == ALL_PERIOD_STR)
            {
                _indicatorLineInfosMap.Clear();
                _indicatorLineInfoModelMap.Clear();
            }
            _indicatorLineInfosMap[periodStr] = lineInfos;
            // A null model list keeps any earlier models for this period, or the "ALL" fallback,
            // in place.
            if (indicatorLineInfoModels != null)
            {
                _indicatorLineInfoModelMap[periodStr] = indicatorLineInfoModels;
            }
        }

        /// <summary>
        /// Stores ready-made line infos and models for a period; unlike the list-based overload, it
        /// ignores a null or empty period and skips a null lineInfo instead of storing an empty
        /// list.
        /// </summary>
        public void SetLineStyle(string periodStr, List<IndicatorLineInfo> lineInfo, List<IndicatorLineInfoModel> indicatorLineInfoModels)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return;
            }

            if (periodStr == ALL_PERIOD_STR)
            {
                _indicatorLineInfosMap.Clear();
                _indicatorLineInfoModelMap.Clear();
            }
            if (lineInfo != null)
            {
                _indicatorLineInfosMap[periodStr] = lineInfo;
            }
            if (indicatorLineInfoModels != null)
            {
                _indicatorLineInfoModelMap[periodStr] = indicatorLineInfoModels;
            }
        }

        /// <summary>
        /// 如果没有特定的周期则返回ALL对应的数据
        /// </summary>
        /// <param name="periodStr"></param>
        /// <returns></returns>
        public List<IndicatorLineInfo> GetLineInfo(string periodStr)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return new List<IndicatorLineInfo>();
            }

            List<IndicatorLineInfo> lineInfos;
            // The specific period wins and "ALL" is consulted only when the period has no entry at
            // all, so an empty list stored for a period still masks "ALL". The stored list
            // instance is returned, so changing it changes the stored style.
            if (_indicatorLineInfosMap.TryGetValue(periodStr, out lineInfos)
                || _indicatorLineInfosMap.TryGetValue(ALL_PERIOD_STR, out lineInfos))
            {
                return lineInfos;
            }
            return new List<IndicatorLineInfo>();
        }

        public List<string> GetAllLinePeriod()
        {
            // Lists every period that has stored line infos, including "ALL" if present.
            return _indicatorLineInfosMap.Select(p => p.Key).ToList();
        }

        public List<IndicatorLineInfoModel> GetIndicatorLineInfoModels(string periodStr)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return new List<IndicatorLineInfoModel>();
            }
            List<IndicatorLineInfoModel> lineInfoModels;
            // Same lookup order as GetLineInfo: the exact period, then "ALL", then a fresh empty
            // list.
            if (_indicatorLineInfoModelMap.TryGetValue(periodStr, out lineInfoModels)
                || _indicatorLineInfoModelMap.TryGetValue(ALL_PERIOD_STR, out lineInfoModels))
            {
                return lineInfoModels;
            }
            return new List<IndicatorLineInfoModel>();
        }

        /// <summary>
        /// 设置参数值
        /// </summary>
        /// <param name="periodStr"></param>
        /// <param name="paramValList"></param>
        /// <param name="paramNameList"></param>
        /// <param name="paramMinMaxList"></param>
        /// <param name="indicatorParamModels">对应的参数列表，值为数值（小数位数量不变</param>
        public void SetParamVal(string periodStr, List<double> paramValList, List<string> paramNameList, List<KeyValuePair<double, double>> paramMinMaxList, List<IndicatorParamModel> indicatorParamModels)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return;
            }

            // Clearing all four parameter maps leaves "ALL" as the only parameter entry
            // afterwards; line styles are kept.
            if (periodStr == ALL_PERIOD_STR)
            {//清除特定周期的指标参数
                _paramMinMaxMap.Clear();
                _paramNameMap.Clear();
                _paramValMap.Clear();
                _indicatorParamModelMap.Clear();
            }
            // Each list is stored on its own, so a null argument keeps that map's earlier value
            // for the period, and the four lists for one period may come from different calls.
            if (paramValList != null)
            {
                _paramValMap[periodStr] = paramValList;
            }
            if (paramNameList != null)
            {
                _paramNameMap[periodStr] = paramNameList;
            }
            if (paramMinMaxList != null)
            {
                _paramMinMaxMap[periodStr] = paramMinMaxList;
            }
            if (indicatorParamModels != null)
            {
                _indicatorParamModelMap[periodStr] = indicatorParamModels;
            }
        }

        /// <summary>
        /// A variant of SetParamVal fed by cloud parameter models that carry only a default and a
        /// name; the ranges are taken from the matching local models, and the min-max list is
        /// derived here rather than passed in.
        /// </summary>
        public void SetUGCParamVal(string periodStr, List<double> paramValList, List<string> paramNameList, List<IndicatorCloudModel.UGCIndicatorParamModel> ugcIndicatorParamModels, List<IndicatorParamModel> indicatorParamModels)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return;
            }
            if (periodStr == ALL_PERIOD_STR)
            {
                _paramNameMap.Clear();
                _paramValMap.Clear();
                _indicatorParamModelMap.Clear();
                _paramMinMaxMap.Clear();
            }
            if (paramValList != null)
            {
                _paramValMap[periodStr] = paramValList;
            }
            if (paramNameList != null)
            {
                _paramNameMap[periodStr] = paramNameList;
            }
            if (ugcIndicatorParamModels != null)
            {
                List<IndicatorParamModel> indicatorParamModelList = new List<IndicatorParamModel>();
                List<KeyValuePair<double, double>> paramMinMaxList = new List<KeyValuePair<double, double>>();
                // Each cloud parameter becomes a new IndicatorParamModel, so the stored models
                // never share instances with the cloud input.
                foreach (var eachParam in ugcIndicatorParamModels)
                {
                    IndicatorParamModel indicatorParamModel = new IndicatorParamModel { Default = eachParam.Default, ParamName = eachParam.ParamName };
                    if (indicatorParamModels != null)
                    {
                        // Matching uses an exact, case-sensitive ParamName; when no local model
                        // matches, Low and High stay at the new model's initial values.
                        IndicatorParamModel findParam = indicatorParamModels.Find(p => p.ParamName.Equals(eachParam.ParamName));
                        if (findParam != null)
                        {
                            indicatorParamModel.Low = findParam.Low;
                            indicatorParamModel.High = findParam.High;
                        }
                    }
                    // Pairs are built in the same order as the models, so index i of the min-max
                    // list belongs to parameter i. Example: a cloud parameter N with default 5 and
                    // a local N with Low 1 and High 100 give the model (N, 5, 1, 100) and the pair
                    // (1, 100).
                    paramMinMaxList.Add(new KeyValuePair<double, double>(indicatorParamModel.Low, indicatorParamModel.High));
                    indicatorParamModelList.Add(indicatorParamModel);
                }
                // Both maps are replaced only when cloud models are given; a null argument keeps
                // the earlier ranges and models for this period.
                _paramMinMaxMap[periodStr] = paramMinMaxList;
                _indicatorParamModelMap[periodStr] = indicatorParamModelList;
            }

        }

        /// <summary>
        /// 获取一些信息
        /// 如：指标参数
        /// </summary>
        /// <param name="periodStr"></param>
        /// <returns></returns>
        public List<double> GetParamValList(string periodStr)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return new List<double>();
            }
            List<double> paramValList;
            // Looks up the exact period, then "ALL", then falls back to empty; the stored list
            // itself is returned, not a copy.
            if (_paramValMap.TryGetValue(periodStr, out paramValList)
                || _paramValMap.TryGetValue(ALL_PERIOD_STR, out paramValList))
            {
                return paramValList;
            }
            return new List<double>();
        }

        /**
         * 返回值是pair<min, max>
         */
        public List<KeyValuePair<double, double>> GetParamMinMaxVal(string periodStr)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return new List<KeyValuePair<double, double>>();
            }
            List<KeyValuePair<double, double>> paramMinMaxList;
            if (_paramMinMaxMap.TryGetValue(periodStr, out paramMinMaxList)
                || _paramMinMaxMap.TryGetValue(ALL_PERIOD_STR, out paramMinMaxList))
            {
                return paramMinMaxList;
            }
            return new List<KeyValuePair<double, double>>();
        }
        
        public List<string> GetParamName(string periodStr)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return new List<string>();
            }
            List<string> paramNameList;
            if (_paramNameMap.TryGetValue(periodStr, out paramNameList)
                || _paramNameMap.TryGetValue(ALL_PERIOD_STR, out paramNameList))
            {
                return paramNameList;
            }
            return new List<string>();
        }

        public List<IndicatorParamModel> GetIndicatorParamModels(string periodStr)
        {
            if (string.IsNullOrEmpty(periodStr))
            {
                return new List<IndicatorParamModel>();
            }
            List<IndicatorParamModel> indicatorParamModelList;
            if (_indicatorParamModelMap.TryGetValue(periodStr, out indicatorParamModelList)
                || _indicatorParamModelMap.TryGetValue(ALL_PERIOD_STR, out indicatorParamModelList))
            {
                return indicatorParamModelList;
            }
            return new List<IndicatorParamModel>();
        }

        public List<string> GetAllIndicatorParamModelPeriod()
        {
            // Lists the periods that have parameter models, including "ALL". This can differ from
            // GetAllLinePeriod because the line maps and the parameter maps are filled by
            // different setters.
            return _indicatorParamModelMap.Select(p => p.Key).ToList();
        }

        /// <summary>
        /// True only when the line-style model map holds exactly one entry and that entry is "ALL",
        /// so every period uses the shared styles. An empty map, or any period-specific entry,
        /// gives false; the parameter maps are not checked.
        /// </summary>
        public bool IsSupportAllPeriod()
        {
            if (_indicatorLineInfoModelMap.Count == 0)
            {//初始状态
                return false;
            }

            if (_indicatorLineInfoModelMap.Count == 1 && _indicatorLineInfoModelMap.ContainsKey(ALL_PERIOD_STR))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 扔掉某个周期的配置
        /// 当前的管理机制是：特定的周期有配置时用特定，没有时找ALL的
        /// </summary>
        /// <param name="periodStr"></param>
        public void RemovePeriodConfig(string periodStr)
        {
            // Removing the period from all six maps makes every getter fall back to "ALL" for it;
            // passing "ALL" itself removes the shared defaults.
            if (string.IsNullOrEmpty(periodStr))
            {
                return;
            }
            _paramMinMaxMap.Remove(periodStr);
            _paramNameMap.Remove(periodStr);
            _indicatorLineInfosMap.Remove(periodStr);
            _indicatorLineInfoModelMap.Remove(periodStr);
            _indicatorParamModelMap.Remove(periodStr);
            _paramValMap.Remove(periodStr);
        }

        public IndicatorCloudModel.UGCIndicatorExtrasModel GetCloudExtrasModel()
        {
            var newExtras = new IndicatorCloudModel.UGCIndicatorExtrasModel
            {
                IndicatorPeriodDic = new Dictionary<string, IndicatorCloudModel.UGCIndicatorPeriodModel>()
            };
            // The union covers periods that have only parameters or only line styles, and visits
            // each period once.
            IEnumerable<string> keyList = _indicatorParamModelMap.Keys.Union(_indicatorLineInfoModelMap.Keys);
            foreach (var period in keyList)
            {
                IndicatorCloudModel.UGCIndicatorPeriodModel periodModel = new IndicatorCloudModel.UGCIndicatorPeriodModel();
                //因为Extras存储时需要存储每一个周期的参数，而实际参数会受到周期影响，所以进行个新建转换操作
                List<IndicatorParamModel> indicatorParamModelList;
                List<IndicatorLineInfoModel> indicatorLineInfoModelList;
                // Cloud parameters keep only the name and the default; ranges are not exported.
                if (_indicatorParamModelMap.TryGetValue(period, out indicatorParamModelList))
                {
                    List<IndicatorCloudModel.UGCIndicatorParamModel> ugcIndicatorParamModels = new List<IndicatorCloudModel.UGCIndicatorParamModel>();
                    foreach (var item in indicatorParamModelList)
                    {
                        IndicatorCloudModel.UGCIndicatorParamModel ugcParamModel = new IndicatorCloudModel.UGCIndicatorParamModel { Default = item.Default, ParamName = item.ParamName };
                        ugcIndicatorParamModels.Add(ugcParamModel);
                    }
                    periodModel.ParamsList = ugcIndicatorParamModels;
                }
                if (_indicatorLineInfoModelMap.TryGetValue(period, out indicatorLineInfoModelList))
                {
                    foreach (var model in indicatorLineInfoModelList)
                    {
                        // A color key that does not start with "#" and names a brush in the theme
                        // resources is replaced by the string form of that theme brush; other keys
                        // pass through unchanged. The stored models are edited in place, so the
                        // change also persists in this object.
                        if (!model.ColorKey.StartsWith("#"))
                        {
                            // 处理brush
                            if (Theme.SolidColorBrushes.BrushesResources.Contains(model.ColorKey))
                            {
                                model.ColorKey = ((object)Theme.Brushes[model.ColorKey]).ToString();
                            }
                        }
                    }
                    // The stored list instance is handed to the export model, not a copy.
                    periodModel.LineStyleList = indicatorLineInfoModelList;
                }
                // A period with only one kind of data gets a period model whose other list is left
                // unset.
                newExtras.IndicatorPeriodDic.Add(period, periodModel);
            }
            return newExtras;
        }

        #region val

        /// <summary>
        /// 所有的周期数据
        /// </summary>
        private static readonly string ALL_PERIOD_STR = "ALL";

        /// <summary>
        /// The name, value and range maps are keyed by period but written independently, so their
        /// lists for one period may come from different calls.
        /// </summary>
        private readonly Dictionary<string, List<string>> _paramNameMap = new Dictionary<string, List<string>>(); //参数名字通知

        private readonly Dictionary<string, List<double>> _paramValMap = new Dictionary<string, List<double>>();//参数值通知(变更指标参数

        private readonly Dictionary<string, List<KeyValuePair<double, double>>> _paramMinMaxMap = new Dictionary<string, List<KeyValuePair<double, double>>>();//参数的大小通知

        /// <summary>
        /// 线条设置
        /// </summary>
        private readonly Dictionary<string, List<IndicatorLineInfo>> _indicatorLineInfosMap = new Dictionary<string,List<IndicatorLineInfo>>(); //对应的各个周期的线条通知

        /// <summary>
        /// 参数值
        /// 主要用在不同的指标参数
        /// </summary>
        private readonly Dictionary<string, List<IndicatorParamModel>> _indicatorParamModelMap = new Dictionary<string, List<IndicatorParamModel>>();
 
        /// <summary>
        /// 指标线参数
        /// </summary>
        private readonly Dictionary<string, List<IndicatorLineInfoModel>> _indicatorLineInfoModelMap = new Dictionary<string, List<IndicatorLineInfoModel>>();
        #endregion

    }
    //end IndicatorSetParameter
}
