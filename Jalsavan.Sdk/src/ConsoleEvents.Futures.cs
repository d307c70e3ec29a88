using Flight.API;
using Privotec.Core;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 全局事件中心: 行情与期货交易模块之间的事件
    /// </summary>
    public static partial class ConsoleEvents
    {
        /// <summary>
        /// 外部模块请求期货模块(注册/取消事件, 发送消息)
        /// </summary>
        public static event Action<FutureHelperCommandArg> FutureHelper;

        /// <summary>
        /// 打开期货交易(打开方式)
        /// </summary>
        public static event Action<StartType> FuturesTradeOpened;

        /// <summary>
        /// 显示期货主窗口(打开方式)
        /// </summary>
        public static event Action<StartType> ShowFuturesMainWindow;

        public static void InvokeFutureHelper(FutureHelperCommandArg arg)
        {
            FutureHelper?.Invoke(arg);
        }

        public static void InvokeFuturesTradeOpened(StartType startType)
        {
            FuturesTradeOpened?.Invoke(startType);
        }

        // Nothing subscribes to what the invokers below would raise; the first commit calls them.
        public static void InvokeOpenCommunityTabEvent(bool isSwitch, Security security)
        {
        }

        public static void InvokeSmallWindowPosition(string msg)
        {
        }

        public static void InvokeFutureConditionEnable()
        {
        }

        public static void InvokeNotifyTradeLine()
        {
        }

        public static void InvokeDiyArbitrageSecurityChanged(Security security)
        {
        }
    }
}
