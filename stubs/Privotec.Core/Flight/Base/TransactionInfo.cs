// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.Base
{
    /// <summary>成交</summary>
    public class TransactionInfo
    {
        public string TradeID { get; set; }

        public string Code { get; set; }

        public string Direction { get; set; }

        public double Price { get; set; }

        public int Volume { get; set; }

        public string TradeTime { get; set; }
    }
}
