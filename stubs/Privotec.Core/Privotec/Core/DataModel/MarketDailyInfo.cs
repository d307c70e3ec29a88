// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.DataModel
{
    /// <summary>
    /// 市场每日信息: ini 文本中的 键=值 项(节名忽略)
    /// </summary>
    public class MarketDailyInfo
    {
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public static MarketDailyInfo LoadFromIniString(string text)
        {
            var info = new MarketDailyInfo();
            foreach (var line in (text ?? string.Empty).Split('\n'))
            {
                var item = line.Trim();
                int eq = item.IndexOf('=');
                if (eq > 0 && !item.StartsWith("[") && !item.StartsWith(";"))
                {
                    info.Values[item.Substring(0, eq).Trim()] = item.Substring(eq + 1).Trim();
                }
            }
            return info;
        }
    }
}
