// Stand-in for the maker's trade server queries: answers from the deals a run or test publishes, otherwise as an unreachable server.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Flight.Base;

namespace Flight.TradeCenter.DataCenter
{
    public class TransactionDataCenter
    {
        private readonly Dictionary<string, List<TransactionInfo>> _server = new Dictionary<string, List<TransactionInfo>>();
        private readonly Dictionary<string, List<TransactionInfo>> _cache = new Dictionary<string, List<TransactionInfo>>();

        public event Action<BrokerAccount, TransactionInfo> TransactionDataChanged;

        /// <summary>交易服务器上出现一笔成交</summary>
        public void Publish(BrokerAccount account, TransactionInfo info)
        {
            lock (_server)
            {
                var key = TradeCallerManager.KeyOf(account);
                if (!_server.TryGetValue(key, out var list))
                {
                    _server[key] = list = new List<TransactionInfo>();
                }
                list.Add(info);
            }
            TransactionDataChanged?.Invoke(account, info);
        }

        public Task<bool> Request(BrokerAccount account, string reason, bool force)
        {
            lock (_server)
            {
                var key = TradeCallerManager.KeyOf(account);
                if (!_server.TryGetValue(key, out var list))
                {
                    return Task.FromResult(false);
                }
                _cache[key] = new List<TransactionInfo>(list);
                return Task.FromResult(true);
            }
        }

        public List<TransactionInfo> Get(BrokerAccount account)
        {
            lock (_server)
            {
                return _cache.TryGetValue(TradeCallerManager.KeyOf(account), out var list) ? list : null;
            }
        }
    }
}
