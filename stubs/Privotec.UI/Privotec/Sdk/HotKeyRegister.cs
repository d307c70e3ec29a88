// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Input;

namespace Privotec.Sdk
{
    /// <summary>
    /// 程序全部窗口和弹出层的按键; 这里没有谁处理全局快捷键
    /// </summary>
    public static class HotKeyRegister
    {
        public static void PrivotecWindowPreviewKeyDownEvent(object sender, KeyEventArgs e)
        {
        }

        public static void PrivotecWindowKeyDownEvent(object sender, KeyEventArgs e)
        {
        }

        public static void PrivotecPopUpPreviewKeyDownEvent(object sender, KeyEventArgs e)
        {
        }

        public static void PrivotecPopupKeyDownEvent(object sender, KeyEventArgs e)
        {
        }
    }
}
