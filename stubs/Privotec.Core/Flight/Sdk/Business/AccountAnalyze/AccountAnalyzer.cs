// Stand-in for the maker's settlement-statement service: answers from the statements a run or test publishes, otherwise as an unreachable server.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Flight.Base;
using Flight.TradeCenter;
using Privotec.Util;

namespace Flight.Sdk.Business.AccountAnalyze
{
    /// <summary>
    /// 请求并解析历史结算单
    /// </summary>
    public class AccountAnalyzer
    {
        private static readonly Dictionary<string, object> _server = new Dictionary<string, object>();

        private ResultInfo<object> _parsed = new ResultInfo<object>(-1, "no settlement");

        public AccountAnalyzer(BrokerAccount account)
        {
            Account = account;
        }

        /// <summary>结算单服务器上的结算单</summary>
        public static void Publish(BrokerAccount account, object statement)
        {
            lock (_server)
            {
                _server[TradeCallerManager.KeyOf(account)] = statement;
            }
        }

        public BrokerAccount Account { get; }

        public string DefaultStartTime { get; set; }

        public string DefaultEndTime { get; set; }

        public bool OnlyParse { get; set; }

        public event Action<bool> RequestSettlementError;

        public event Action RequestSettlementSuccess;

        public async Task StartAnalyzeAsync(bool showWindow)
        {
            // 结算单服务器的应答总在调用方挂上事件之后才到
            await Task.Delay(100).ConfigureAwait(false);
            object statement;
            lock (_server)
            {
                _server.TryGetValue(TradeCallerManager.KeyOf(Account), out statement);
            }
            if (statement == null)
            {
                RequestSettlementError?.Invoke(false);
                return;
            }
            _parsed = new ResultInfo<object>(0, string.Empty, statement);
            RequestSettlementSuccess?.Invoke();
        }

        public ResultInfo<object> GetParsedData()
        {
            return _parsed;
        }
    }
}
