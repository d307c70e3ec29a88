// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Privotec.Core;
using Privotec.UI.Theming;

namespace Privotec.Sdk
{
    /// <summary>
    /// 指标定义的缓存和每页选中的K线指标
    /// </summary>
    public class IndicatorConfig
    {
        public static IndicatorConfig Instance { get; } = new IndicatorConfig();

        /// <summary>
        /// 模板(临时)指标标识的前缀
        /// </summary>
        public const string TempIndicatorId = "Temp_";

        /// <summary>
        /// 推送中表示"已删除"的版本号
        /// </summary>
        public const string GMSIndicatorPushDeleteCode = "-1";

        /// <summary>
        /// 本客户端的标识, 用来忽略自己发出的推送
        /// </summary>
        public static readonly string CurrentClientIndicatorGuid = Guid.NewGuid().ToString("N");

        /// <summary>
        /// 选中指标所属的账号: 数据中心上线用的登录凭证里的账号, 决定 users\账号\index_setting 下的配置文件
        /// </summary>
        private static string CurrentAccount => DataCenter.Current.UserToken?.Info?.Account ?? string.Empty;

        private static readonly object _lock = new object();
        private static List<IndicatorModel> _indicatorCache = new List<IndicatorModel>();

        /// <summary>
        /// 每页选中的K线指标
        /// </summary>
        public Dictionary<string, HashSet<string>> PageNameToCandleIndicatorIdsDic { get; } = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// 载入指标定义(来自本地指标库或云端)
        /// </summary>
        public static void SetIndicatorCache(IEnumerable<IndicatorModel> models)
        {
            lock (_lock)
            {
                _indicatorCache = models == null ? new List<IndicatorModel>() : models.Where(m => m != null).ToList();
            }
        }

        public static List<IndicatorModel> GetAllIndicatorCache()
        {
            lock (_lock)
            {
                return _indicatorCache.ToList();
            }
        }

        public static IndicatorModel GetIndicatorModelById(string indicatorId)
        {
            if (string.IsNullOrEmpty(indicatorId)) return null;
            lock (_lock)
            {
                return _indicatorCache.FirstOrDefault(m => m.IndicatorId == indicatorId);
            }
        }

        /// <summary>
        /// 图表里的指标包键是 "指标标识" 或 "指标标识#序号"
        /// </summary>
        public static string GetIndicatorIdByKey(string packKey)
        {
            if (string.IsNullOrEmpty(packKey)) return string.Empty;
            int i = packKey.IndexOf('#');
            return i < 0 ? packKey : packKey.Substring(0, i);
        }

        public static string GetIndicatorName(string indicatorId)
        {
            var model = GetIndicatorModelById(GetIndicatorIdByKey(indicatorId));
            return string.IsNullOrEmpty(model?.IndicatorName) ? indicatorId : model.IndicatorName;
        }

        public static bool IsMainIndicator(string indicatorKey)
        {
            return GetIndicatorModelById(GetIndicatorIdByKey(indicatorKey))?.IsMain ?? false;
        }

        /// <summary>
        /// 指标集合的副本; removeMultiDay 为真时去掉多日线指标
        /// </summary>
        public static HashSet<string> GetReplaceIndicatorSet(HashSet<string> indicatorSet, bool removeMultiDay)
        {
            var result = new HashSet<string>(indicatorSet ?? new HashSet<string>());
            if (removeMultiDay)
            {
                result.RemoveWhere(id => GetIndicatorModelById(id)?.IsMultiDay ?? false);
            }
            return result;
        }

        public static string GetIndicatorShowFilePath(string account)
        {
            return AppDomain.CurrentDomain.BaseDirectory + "users\\" + account + @"\index_setting\index_show_futures.ini";
        }

        /// <summary>
        /// 保存某页选中的K线指标到当前账号的 index_show_futures.ini([页名] Candle=id1,id2,...)
        /// </summary>
        public static void SaveIndicatorToFile(string pageName, HashSet<string> indicatorSet)
        {
            if (string.IsNullOrEmpty(pageName) || indicatorSet == null) return;
            lock (_lock)
            {
                Instance.PageNameToCandleIndicatorIdsDic[pageName] = new HashSet<string>(indicatorSet);
                WinApi.WritePrivateProfileString(pageName, "Candle", string.Join(",", indicatorSet), GetIndicatorShowFilePath(CurrentAccount));
            }
        }
    }
}
