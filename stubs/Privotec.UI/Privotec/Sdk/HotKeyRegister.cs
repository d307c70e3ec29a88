// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Input;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 程序全部窗口和弹出层的按键: 匹配到快捷键时发 HotKeyAction
    /// </summary>
    public static class HotKeyRegister
    {
        public static event HotKeyActionHandler HotKeyAction;

        public static void PrivotecWindowPreviewKeyDownEvent(object sender, KeyEventArgs e)
        {
            e.RaiseHotKey(HotKeyAction, sender);
        }

        public static void PrivotecWindowKeyDownEvent(object sender, KeyEventArgs e)
        {
        }

        public static void PrivotecPopUpPreviewKeyDownEvent(object sender, KeyEventArgs e)
        {
            e.RaiseHotKey(HotKeyAction, sender);
        }

        public static void PrivotecPopupKeyDownEvent(object sender, KeyEventArgs e)
        {
        }
    }
}
