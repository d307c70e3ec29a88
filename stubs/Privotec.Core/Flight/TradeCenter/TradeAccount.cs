// Stand-in for the maker's framework: only the members the program calls.
using Flight.Base;

namespace Flight.TradeCenter
{
    public class TradeAccount
    {
        public BrokerAccount BrokerAccount { get; set; }

        public string GroupID { get; set; }
    }
}
