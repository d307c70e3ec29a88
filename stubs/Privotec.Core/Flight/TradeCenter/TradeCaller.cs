// Stand-in for the maker's framework: a logged-in trade session (the trade server is a stand-in, see TradeLoginManager).
using Flight.Base;

namespace Flight.TradeCenter
{
    public class TradeCaller
    {
        public TradeCaller(BrokerAccount brokerAccount)
        {
            BrokerAccount = brokerAccount;
        }

        public BrokerAccount BrokerAccount { get; }
    }
}
