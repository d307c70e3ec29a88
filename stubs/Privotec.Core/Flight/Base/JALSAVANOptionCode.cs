// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>
    /// 期权代码: 行情代码、行情市场与交易所代码的对应
    /// </summary>
    public class JALSAVANOptionCode
    {
        public string JALSAVANCode { get; set; }

        public string JALSAVANMarket { get; set; }

        public string ExchangeCode { get; set; }
    }
}
