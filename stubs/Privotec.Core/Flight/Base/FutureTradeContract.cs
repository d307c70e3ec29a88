// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>
    /// 交易合约的到期信息
    /// </summary>
    public class FutureTradeContract
    {
        public string MarketCode { get; set; }

        public string ContractCode { get; set; }
    }
}
