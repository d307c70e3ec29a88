// Stand-in for the maker's trade server queries: answers from the positions a run or test publishes, otherwise as an unreachable server.
using System.Collections.Generic;
using System.Threading.Tasks;
using Flight.Base;

namespace Flight.TradeCenter.DataCenter
{
    public class PositionDataCenter
    {
        private readonly Dictionary<string, List<PositionInfo>> _server = new Dictionary<string, List<PositionInfo>>();
        private readonly Dictionary<string, List<PositionInfo>> _cache = new Dictionary<string, List<PositionInfo>>();

        /// <summary>交易服务器上的持仓</summary>
        public void Publish(BrokerAccount account, List<PositionInfo> positions)
        {
            lock (_server)
            {
                _server[TradeCallerManager.KeyOf(account)] = positions;
            }
        }

        public Task<bool> Request(BrokerAccount account, string reason, bool force, bool onlyChanged, bool isQuery)
        {
            lock (_server)
            {
                var key = TradeCallerManager.KeyOf(account);
                if (!_server.TryGetValue(key, out var positions))
                {
                    return Task.FromResult(false);
                }
                _cache[key] = new List<PositionInfo>(positions);
                return Task.FromResult(true);
            }
        }

        public List<PositionInfo> Get(BrokerAccount account)
        {
            lock (_server)
            {
                return _cache.TryGetValue(TradeCallerManager.KeyOf(account), out var positions) ? positions : null;
            }
        }
    }
}
