// Stand-in for the maker's trade server queries: answers from the funds a run or test publishes, otherwise as an unreachable server.
using System.Collections.Generic;
using System.Threading.Tasks;
using Flight.Base;

namespace Flight.TradeCenter.DataCenter
{
    public class AssetDataCenter
    {
        private readonly Dictionary<string, AssetInfo> _server = new Dictionary<string, AssetInfo>();
        private readonly Dictionary<string, AssetInfo> _cache = new Dictionary<string, AssetInfo>();

        /// <summary>交易服务器上的资金</summary>
        public void Publish(BrokerAccount account, AssetInfo info)
        {
            lock (_server)
            {
                _server[TradeCallerManager.KeyOf(account)] = info;
            }
        }

        public Task<bool> Request(BrokerAccount account, string reason, bool force)
        {
            lock (_server)
            {
                var key = TradeCallerManager.KeyOf(account);
                if (!_server.TryGetValue(key, out var info))
                {
                    return Task.FromResult(false);
                }
                _cache[key] = info;
                return Task.FromResult(true);
            }
        }

        public AssetInfo Get(BrokerAccount account)
        {
            lock (_server)
            {
                return _cache.TryGetValue(TradeCallerManager.KeyOf(account), out var info) ? info : null;
            }
        }
    }
}
