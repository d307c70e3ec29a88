// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 代码查询结果的一项
    /// </summary>
    public class CodeListItem
    {
        public CodeListItem(string market_str, string code, string name, string code_display)
        {
            this.market_str = market_str;
            this.code = code;
            this.name = name;
            this.code_display = code_display;
        }

        public string market_str { get; }

        public string code { get; }

        public string name { get; }

        /// <summary>
        /// 显示用代码
        /// </summary>
        public string code_display { get; }

        public Market Market => Market.Parse(this.market_str);
    }
}
