// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    public static class FuturesKindTypeClass
    {
        /// <summary>
        /// 合约代码的品种部分 (开头的字母), 如 rb2405 得 rb
        /// </summary>
        public static string GetMainContractTypeStr(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return string.Empty;
            }
            int length = 0;
            while (length < code.Length && char.IsLetter(code[length]))
            {
                length++;
            }
            return code.Substring(0, length);
        }
    }
}
