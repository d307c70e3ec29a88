// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 旧版合约关联数据, 首次取用时载入
    /// </summary>
    public class StockLinkClass
    {
        private static readonly object _lock = new object();
        private static StockLinkClass _instance;

        public static StockLinkClass GetInstance()
        {
            lock (_lock)
            {
                return _instance ??= new StockLinkClass();
            }
        }
    }
}
