// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Sdk
{
    /// <summary>
    /// 网页回调分发: 网页报来订单号或要求打开支付结果时通知的事件; 这里没有网页报来
    /// </summary>
    public class WebCallBackBusinessManager
    {
        public static WebCallBackBusinessManager Instance { get; } = new WebCallBackBusinessManager();

        public event Action<string, WebCallBackBusinessKey> SetOrderHandler;

        public event Action<WebCallBackBusinessKey> OpenPaidResultHandler;
    }
}
