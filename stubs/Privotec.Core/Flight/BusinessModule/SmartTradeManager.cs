// Stand-in for the maker's framework: only the members the program calls.
using Flight.Base;

namespace Flight.BusinessModule
{
    /// <summary>智能交易策略. 这里没有策略引擎, 所以没有在运行的策略</summary>
    public class SmartTradeManager
    {
        private static readonly SmartTradeManager _instance = new SmartTradeManager();

        public static SmartTradeManager GetInstance() => _instance;

        public bool IsHaveRunningSmartTradeStrategy(BrokerAccount account)
        {
            return false;
        }

        public void StopRunningSmartTradeStrategy(BrokerAccount account)
        {
        }
    }
}
