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
        private static readonly List<TradeAccount> s_accounts = new List<TradeAccount>();

        public static TradeAccount GetAccount(BrokerAccount account)
        {
            lock (s_accounts)
            {
                return s_accounts.Find(a => TradeCallerManager.KeyOf(a.BrokerAccount) == TradeCallerManager.KeyOf(account));
            }
        }

        public static void AddAccount(TradeAccount account)
        {
            lock (s_accounts)
            {
                s_accounts.RemoveAll(a => TradeCallerManager.KeyOf(a.BrokerAccount) == TradeCallerManager.KeyOf(account.BrokerAccount));
                s_accounts.Add(account);
            }
        }

        public static void Remove(TradeAccount account)
        {
            lock (s_accounts)
            {
                s_accounts.Remove(account);
            }
            TradeCallerManager.RemoveTradeCaller(account.BrokerAccount, UseTraderMember.AutoTrade, false);
        }
    }
}
