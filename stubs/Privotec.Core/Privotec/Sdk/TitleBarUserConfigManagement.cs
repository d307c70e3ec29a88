// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.IO;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 用户的界面提示记录 (如某提示已看过): 保存在程序目录下 users/titlebar_user_config.json
    /// </summary>
    public class TitleBarUserConfigManagement
    {
        public const string ShowedAddDiyArbitrageTip = "ShowedAddDiyArbitrageTip";

        public const string ShowedAddDiyArbitrageWinTip = "ShowedAddDiyArbitrageWinTip";

        public static TitleBarUserConfigManagement instance { get; } = new TitleBarUserConfigManagement();

        private Dictionary<string, string> _values;

        public static string ConfigPath => Path.Combine(ApplicationHelper.BaseDirectory, "users", "titlebar_user_config.json");

        private Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(ConfigPath) ? JsonParser.Instanse.DeserializeToObjectWithNoLog<Dictionary<string, string>>(File.ReadAllText(ConfigPath)) : null;
                    _values ??= new Dictionary<string, string>();
                }
                return _values;
            }
        }

        /// <summary>
        /// 取值; 没有记过为空串
        /// </summary>
        public string GetValue(string key)
        {
            lock (this)
            {
                return Values.TryGetValue(key, out string value) ? value ?? string.Empty : string.Empty;
            }
        }

        public void SetValue(string key, string value)
        {
            lock (this)
            {
                Values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
                File.WriteAllText(ConfigPath, JsonParser.Instanse.Serialize(Values));
            }
        }
    }
}
