// Stand-in for the maker's trade server login: accounts a run or test registers log in, any other is as if the server were unreachable.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Flight.Base;
using Flight.TradeCenter;

namespace Flight.Product.MultiTrade
{
    public class TradeLoginManager
    {
        /// <summary>
        /// 交易服务器上的账户: 账户键 (TradeCallerManager.KeyOf) 到密码
        /// </summary>
        public static Dictionary<string, string> ServerAccounts { get; } = new Dictionary<string, string>();

        public event EventHandler<string> AccountLoginFailed;

        public event Action<BrokerAccount> LoginSuccess;

        public Task<bool> LoginAccounts(List<BrokerAccount> accounts, bool isAuto, bool isSwitch)
        {
            if (accounts == null || accounts.Count == 0)
            {
                return Task.FromResult(false);
            }
            foreach (var account in accounts)
            {
                string password;
                bool known;
                lock (ServerAccounts)
                {
                    known = ServerAccounts.TryGetValue(TradeCallerManager.KeyOf(account), out password);
                }
                if (!known)
                {
                    AccountLoginFailed?.Invoke(this, "连接交易服务器失败");
                }
                else if (password != account.Password)
                {
                    AccountLoginFailed?.Invoke(this, "账户或密码错误");
                }
                else
                {
                    TradeCallerManager.Add(new TradeCaller(account));
                    LoginSuccess?.Invoke(account);
                }
            }
            return Task.FromResult(true);
        }
    }
}
