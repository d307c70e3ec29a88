// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core.Protocols;

namespace Privotec.Core
{
    /// <summary>
    /// 代码查询应答: 每行一项, 字段 name 为名称, code_display 为显示代码 (没有则用代码)
    /// </summary>
    public class CodeListReplyData
    {
        public CodeListReplyData(DataResponseV2 response)
        {
            foreach (var row in ReplyText.Rows(response))
            {
                string code = row.security.Code.ToString();
                row.values.TryGetValue(new QuoteField("name"), out object name);
                row.values.TryGetValue(new QuoteField("code_display"), out object display);
                this.data.Add(new CodeListItem(row.security.Market.ToString(), code, name as string ?? string.Empty, display as string ?? code));
            }
        }

        public List<CodeListItem> data { get; } = new List<CodeListItem>();
    }
}
