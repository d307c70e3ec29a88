// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.FuturePro
{
    /// <summary>交易模块报来的一条止盈止损单(字段以竖线分隔)</summary>
    public class FutureStopOrder
    {
        /// <summary>原始字段</summary>
        public string[] Fields { get; private set; } = new string[0];

        public string Code => Fields.Length > 0 ? Fields[0] : string.Empty;

        public void Init(string text)
        {
            Fields = (text ?? string.Empty).Split('|');
        }
    }
}
