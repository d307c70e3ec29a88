// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 旧版合约关联数据, 首次取用时载入
    /// </summary>
    public class StockLinkClass
    {
        private static readonly object s_lock = new object();
        private static StockLinkClass s_instance;

        public static StockLinkClass GetInstance()
        {
            lock (s_lock)
            {
                return s_instance ??= new StockLinkClass();
            }
        }
    }
}
