// Stand-in for the maker's settlement-statement service, which is not reachable here: every request fails.
using System;
using System.Threading.Tasks;
using Flight.Base;
using Privotec.Util;

namespace Flight.Sdk.Business.AccountAnalyze
{
    /// <summary>
    /// 请求并解析历史结算单
    /// </summary>
    public class AccountAnalyzer
    {
        private ResultInfo<object> _parsed = new ResultInfo<object>(-1, "no settlement");

        public AccountAnalyzer(BrokerAccount account)
        {
            Account = account;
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
            RequestSettlementError?.Invoke(false);
        }

        public ResultInfo<object> GetParsedData()
        {
            return _parsed;
        }
    }
}
