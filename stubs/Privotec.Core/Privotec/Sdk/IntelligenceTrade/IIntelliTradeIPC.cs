// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Threading.Tasks;
using Flight.Base;
using Privotec.Core;

namespace Privotec.Sdk.IntelligenceTrade
{
    /// <summary>
    /// 与智能交易宿主进程之间的请求和推送
    /// </summary>
    public interface IIntelliTradeIPC
    {
        event Action<Security> LinkCode;

        Task<IntPtr> CreateCefWindow(IntPtr parentHwnd, string url, double left, double top, double width, double height);

        void NavigateCefUrl(IntPtr cefHwnd, string url);

        void UpdateWindowSetting(IntPtr hwnd, double left, double top, double width, double height);

        void SetPrice(Security security, double price);

        void SetCode(Security security);

        void NotifyAccount(BrokerAccount brokerAccount);

        void OnRtnLoginQuoteAccount(string account, string resultType, string errorMsg);

        void RspCreateWindow(string requestId, long winHwnd);
    }
}
