// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk
{
    /// <summary>
    /// 从解析好的 ini 内容取值
    /// </summary>
    public static class ini_file
    {
        /// <summary>
        /// 节或键不存在时返回默认值
        /// </summary>
        public static string GetPrivateProfileString(Dictionary<string, Dictionary<string, string>> ini, string section, string key, string defaultValue)
        {
            if (ini != null && section != null && key != null
                && ini.TryGetValue(section, out var keys) && keys.TryGetValue(key, out var value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
