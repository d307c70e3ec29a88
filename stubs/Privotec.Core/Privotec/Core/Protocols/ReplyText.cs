// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 应答正文的文本格式: 每行一条, 先是 "市场,代码", 其后可跟 "字段=值" 各项, 以逗号分隔
    /// </summary>
    internal static class ReplyText
    {
        public static IEnumerable<(Security security, Dictionary<QuoteField, object> values)> Rows(DataResponse response)
        {
            if (response == null || response.IsBad)
            {
                yield break;
            }
            foreach (var line in response.AsString().Split('\n'))
            {
                var parts = line.Trim('\r').Split(',');
                if (parts.Length < 2)
                {
                    continue;
                }
                var values = new Dictionary<QuoteField, object>();
                for (int i = 2; i < parts.Length; i++)
                {
                    int eq = parts[i].IndexOf('=');
                    if (eq > 0)
                    {
                        values[new QuoteField(parts[i].Substring(0, eq))] = parts[i].Substring(eq + 1);
                    }
                }
                yield return (new Security(parts[0], parts[1]), values);
            }
        }
    }
}
