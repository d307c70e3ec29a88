// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>
    /// 柜台的一个接入网关
    /// </summary>
    public class ApiInfo
    {
        public int ApiID { get; set; }

        public string ApiName { get; set; }

        public string TradeIP { get; set; }

        public string QuoteIP { get; set; }

        public string QueryIp { get; set; }

        public string DisplayIP { get; set; }

        public bool IsFens { get; set; }
    }
}
