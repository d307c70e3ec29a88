using Privotec.Interface.CustomizedArgs;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 全局事件中心: 控制台各模块之间的广播事件
    /// </summary>
    public static partial class ConsoleEvents
    {
        /// <summary>
        /// 推送的指标云端参数(json)
        /// </summary>
        public static event Action<string> IndicatorExtrasPushEvent;

        /// <summary>
        /// 指标参数被修改(指标id)
        /// </summary>
        public static event Action<string> IndicatorParameterUpdateEvent;

        /// <summary>
        /// 重绘指标
        /// </summary>
        public static event Action<IndicatorSettingArgs> ReplotIndicatorHandler;

        /// <summary>
        /// 布局窗口关闭(窗口id)
        /// </summary>
        public static event Action<string> LayoutWindowClosed;

        public static void InvokeReplotIndicator(IndicatorSettingArgs args)
        {
            ReplotIndicatorHandler?.Invoke(args);
        }

        public static void InvokeLayoutWindowClosed(string windowId)
        {
            LayoutWindowClosed?.Invoke(windowId);
        }

        // Nothing subscribes to what the invokers below would raise; the first commit calls them.
        public static void InvokeMainCodeLoaded()
        {
        }

        public static void InvokeChangeAccout()
        {
        }
    }
}
