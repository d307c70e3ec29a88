// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.Protocols
{
    public class DataResponseV3 : DataResponse
    {
        public DataResponseV3(byte[] body) : base(body)
        {
        }

        public string AsBodyString() => AsString();

        /// <summary>按代码分组的各行字段值 (大单数据), 从第 startIndex 行起</summary>
        public Dictionary<string, List<Dictionary<string, string>>> AsSecurityDicForBigTrade(int startIndex)
        {
            var result = new Dictionary<string, List<Dictionary<string, string>>>();
            int index = 0;
            foreach (var row in ReplyText.Rows(this))
            {
                if (index++ < startIndex)
                {
                    continue;
                }
                string code = row.security.Code.ToString();
                if (!result.TryGetValue(code, out var list))
                {
                    list = new List<Dictionary<string, string>>();
                    result[code] = list;
                }
                var fields = new Dictionary<string, string>();
                foreach (var pair in row.values)
                {
                    fields[pair.Key.ToString()] = pair.Value?.ToString();
                }
                list.Add(fields);
            }
            return result;
        }
    }
}
