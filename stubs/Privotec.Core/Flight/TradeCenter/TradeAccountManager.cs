// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Flight.Base;

namespace Flight.TradeCenter
{
    /// <summary>
    /// 保存的期货账户; 删除账户同时退出它的交易会话
    /// </summary>
    public static class TradeAccountManager
    {
        private static readonly List<TradeAccount> _accounts = new List<TradeAccount>();

        public static TradeAccount GetAccount(BrokerAccount account)
        {
            lock (_accounts)
            {
                return _accounts.Find(a => TradeCallerManager.KeyOf(a.BrokerAccount) == TradeCallerManager.KeyOf(account));
            }
        }

        public static void AddAccount(TradeAccount account)
        {
            lock (_accounts)
            {
                _accounts.RemoveAll(a => TradeCallerManager.KeyOf(a.BrokerAccount) == TradeCallerManager.KeyOf(account.BrokerAccount));
                _accounts.Add(account);
            }
        }

        public static void Remove(TradeAccount account)
        {
            lock (_accounts)
            {
                _accounts.Remove(account);
            }
            TradeCallerManager.RemoveTradeCaller(account.BrokerAccount, UseTraderMember.AutoTrade, false);
        }
    }
}
