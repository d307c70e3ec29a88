// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using Flight.Base;

namespace Flight.TradeCenter
{
    /// <summary>
    /// 已登录的交易会话. 会话退出时发 TraderChanged
    /// </summary>
    public static class TradeCallerManager
    {
        private static readonly List<TradeCaller> _callers = new List<TradeCaller>();

        public static event Action<BrokerAccount, bool> TraderChanged;

        public static TradeCaller Main
        {
            get { lock (_callers) { return _callers.Count > 0 ? _callers[0] : null; } }
        }

        public static string KeyOf(BrokerAccount account)
        {
            return account.CompanyID + "/" + account.CounterID + "/" + account.AccountID;
        }

        public static TradeCaller Get(BrokerAccount account)
        {
            lock (_callers)
            {
                return _callers.Find(c => KeyOf(c.BrokerAccount) == KeyOf(account));
            }
        }

        public static void Add(TradeCaller caller)
        {
            lock (_callers)
            {
                _callers.RemoveAll(c => KeyOf(c.BrokerAccount) == KeyOf(caller.BrokerAccount));
                _callers.Add(caller);
            }
        }

        public static void RemoveTradeCaller(BrokerAccount account, UseTraderMember member, bool byOther)
        {
            int removed;
            lock (_callers)
            {
                removed = _callers.RemoveAll(c => KeyOf(c.BrokerAccount) == KeyOf(account));
            }
            if (removed > 0)
            {
                TraderChanged?.Invoke(account, byOther);
            }
        }
    }
}
