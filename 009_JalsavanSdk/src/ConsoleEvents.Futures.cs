using System;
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

        /// <summary>
        /// 小窗口位置(交易模块的消息)
        /// </summary>
        public static event Action<string> SmallWindowPosition;

        /// <summary>
        /// 条件单/止盈止损是否可用发生变化
        /// </summary>
        public static event Action FutureConditionEnable;

        /// <summary>
        /// 需要重画交易线
        /// </summary>
        public static event Action NotifyTradeLine;

        /// <summary>
        /// DIY套利合约切换
        /// </summary>
        public static event Action<Security> DiyArbitrageSecurityChanged;

        /// <summary>
        /// 打开社区标签(是否切到社区页, 相关证券)
        /// </summary>
        public static event Action<bool, Security> OpenCommunityTabEvent;

        public static void InvokeOpenCommunityTabEvent(bool isSwitch, Security security)
        {
            OpenCommunityTabEvent?.Invoke(isSwitch, security);
        }

        public static void InvokeFutureHelper(FutureHelperCommandArg arg)
        {
            FutureHelper?.Invoke(arg);
        }

        public static void InvokeFuturesTradeOpened(StartType startType)
        {
            FuturesTradeOpened?.Invoke(startType);
        }

        public static void InvokeShowFuturesMainWindow(StartType startType)
        {
            ShowFuturesMainWindow?.Invoke(startType);
        }

        public static void InvokeSmallWindowPosition(string msg)
        {
            SmallWindowPosition?.Invoke(msg);
        }

        public static void InvokeFutureConditionEnable()
        {
            FutureConditionEnable?.Invoke();
        }

        public static void InvokeNotifyTradeLine()
        {
            NotifyTradeLine?.Invoke();
        }

        public static void InvokeDiyArbitrageSecurityChanged(Security security)
        {
            DiyArbitrageSecurityChanged?.Invoke(security);
        }
    }
}
