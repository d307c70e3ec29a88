// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 多股同列页面的配置: 键值对
    /// </summary>
    public class MultiStockConfig
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string GetValue(string key, string defaultValue = "")
        {
            return _values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public void SetValue(string key, string value)
        {
            _values[key] = value;
        }

        /// <summary>
        /// 键下保存的指标列表(JSON 数组); 没有时为空
        /// </summary>
        public List<string> GetShowIndicatorKeys(string key)
        {
            return JsonParser.Instanse.DeserializeToObjectWithNoLog<List<string>>(GetValue(key)) ?? new List<string>();
        }

        /// <summary>
        /// 保存过K线指标顺序("CandleIndicatorKeys")时用它代替传入的指标集
        /// </summary>
        public void GetCandleIndicatorIds(ref HashSet<string> indicatorIds)
        {
            var saved = GetShowIndicatorKeys("CandleIndicatorKeys");
            if (saved.Count > 0)
            {
                indicatorIds = new HashSet<string>(saved);
            }
        }
    }
}
