// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk.FuturePro
{
    /// <summary>
    /// 悬浮小窗的设置 (本次运行内)
    /// </summary>
    public class SmallWindowConfig
    {
        public static SmallWindowConfig Instance { get; } = new SmallWindowConfig();

        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// 取值; 没有设过则为 defaultValue
        /// </summary>
        public string GetValue(string key, string defaultValue)
        {
            lock (_values)
            {
                return _values.TryGetValue(key, out string value) ? value : defaultValue;
            }
        }

        public void SetValue(string key, string value)
        {
            lock (_values)
            {
                _values[key] = value;
            }
        }
    }
}
