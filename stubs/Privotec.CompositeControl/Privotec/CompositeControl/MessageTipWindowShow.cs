// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using Privotec.UI.StandardWindows;

namespace Privotec.CompositeControl
{
    /// <summary>
    /// 常用消息窗的显示入口 (非模态); showSeconds 大于 0 时自动关闭
    /// </summary>
    public static class MessageTipWindowShow
    {
        public static MessageTipWindow DefaultShow(string title, string contentText, string leftButtonText, string rightButtonText, string iconKey, int showSeconds)
        {
            var vm = new MessageTipWindowViewModel { Title = title, ContentPart1 = contentText, LeftButtonText = leftButtonText, RightButtonText = rightButtonText, IconGeometryKey = iconKey };
            return Show(MessageTipWindowType.Default, vm, null, showSeconds);
        }

        /// <summary>
        /// 屏幕中间的全局提示
        /// </summary>
        public static MessageTipWindow GlobalTipShow(string title, string iconKey, Window owner = null, int showSeconds = 3)
        {
            var vm = new MessageTipWindowViewModel { Title = title, IconGeometryKey = iconKey };
            return Show(MessageTipWindowType.OnlyHeader, vm, owner, showSeconds);
        }

        /// <summary>
        /// 资讯推送窗
        /// </summary>
        public static MessageTipWindow InforPushShow(string title, string contentText, int showSeconds, string leftButtonText)
        {
            var vm = new MessageTipWindowViewModel { Title = title, ContentPart1 = contentText, LeftButtonText = leftButtonText };
            return Show(MessageTipWindowType.InforPushWithBtn, vm, null, showSeconds);
        }

        private static MessageTipWindow Show(MessageTipWindowType type, MessageTipWindowViewModel vm, Window owner, int showSeconds)
        {
            vm.IsAutoClose = showSeconds > 0;
            vm.ShowSeconds = showSeconds;
            var window = new MessageTipWindow(type, vm);
            if (owner != null && owner.IsVisible)
            {
                window.Owner = owner;
            }
            window.Show();
            return window;
        }
    }
}
