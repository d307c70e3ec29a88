// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.IO;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 功能引导的开关(如"已看过某提示"), 存在程序目录 users/FuncGuideConfig.json; 没有的键取到空串
    /// </summary>
    public class FuncGuideConfigManager
    {
        public static FuncGuideConfigManager instance { get; } = new FuncGuideConfigManager();

        private readonly object _lock = new object();
        private Dictionary<string, string> _values;

        public string ConfigPath => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "users", "FuncGuideConfig.json");

        public string GetValue(string key)
        {
            lock (_lock)
            {
                Load();
                return _values.TryGetValue(key, out var value) ? value : string.Empty;
            }
        }

        public void SetValue(string key, string value)
        {
            lock (_lock)
            {
                Load();
                _values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
                File.WriteAllText(ConfigPath, JsonParser.Instanse.Serialize(_values));
            }
        }

        private void Load()
        {
            if (_values != null)
            {
                return;
            }
            _values = (File.Exists(ConfigPath) ? JsonParser.Instanse.DeserializeToStr<Dictionary<string, string>>(File.ReadAllText(ConfigPath)) : null)
                ?? new Dictionary<string, string>();
        }
    }
}
