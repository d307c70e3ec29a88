// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Interface;

namespace Privotec.Sdk
{
    /// <summary>
    /// 一条全局快捷键设置: 功能, 按键文字 (如 "Ctrl+Alt+Home", "无" 表示未设), 是否启用
    /// </summary>
    public class HotKeyGlobalModel
    {
        public HotkeyEnum GlobalHotkeyEnum { get; set; }

        public string GlobalHotKeyValue { get; set; }

        public bool GlobalEnable { get; set; }
    }
}
