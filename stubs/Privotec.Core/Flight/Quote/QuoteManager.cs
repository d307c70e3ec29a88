// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.Quote
{
    /// <summary>
    /// 交易端的行情订阅管理
    /// </summary>
    public class QuoteManager
    {
        public static QuoteManager Instance { get; } = new QuoteManager();
    }
}
