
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

        // Nothing subscribes to what the invokers below would raise; the first commit calls them.
        public static void InvokeActivateIndexL2Event()
        {
        }

        public static void InvokeOpenUserCenter()
        {
        }
    }
}
