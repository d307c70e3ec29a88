// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Interface;
using System.Windows.Input;

namespace Privotec.Sdk
{
    /// <summary>
    /// 按键预览: 匹配到的快捷键功能 (没有则 None), 发送者, 按键参数
    /// </summary>
    public delegate void HotKeyActionHandler(HotkeyEnum hotkeyEnum, object sender, KeyEventArgs e);
}
