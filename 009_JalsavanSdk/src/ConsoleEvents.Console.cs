using System;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 全局事件中心: 控制台 (通知, Level2 购买, 悬浮小窗) 用到的事件
    /// </summary>
    public static partial class ConsoleEvents
    {
        /// <summary>
        /// 可缩放停靠栏的右键菜单打开 (true) 或关闭 (false)
        /// </summary>
        public static event Action<bool> ScalableDockContextMenuOpenStatus;

        /// <summary>
        /// 指数 Level2 权限已激活
        /// </summary>
        public static event Action ActivateIndexL2Event;

        /// <summary>
        /// 打开用户中心
        /// </summary>
        public static event Action OpenUserCenter;

        public static void InvokeScalableDockContextMenuOpenStatus(bool isOpen)
        {
            ScalableDockContextMenuOpenStatus?.Invoke(isOpen);
        }

        public static void InvokeActivateIndexL2Event()
        {
            ActivateIndexL2Event?.Invoke();
        }

        public static void InvokeOpenUserCenter()
        {
            OpenUserCenter?.Invoke();
        }
    }
}
