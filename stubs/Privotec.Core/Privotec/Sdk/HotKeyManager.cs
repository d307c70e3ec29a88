// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Privotec.Interface;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 全局快捷键表
    /// </summary>
    public static class HotKeyManager
    {
        public static List<HotKeyGlobalModel> HotKeyGlobalValueList { get; } = new List<HotKeyGlobalModel>();

        /// <summary>
        /// 按键文字对应的已启用功能, 没有则 None
        /// </summary>
        public static HotkeyEnum FindHotkey(string keyText)
        {
            var model = HotKeyGlobalValueList.FirstOrDefault(a => a.GlobalEnable && string.Equals(a.GlobalHotKeyValue, keyText, StringComparison.OrdinalIgnoreCase));
            return model == null ? HotkeyEnum.None : model.GlobalHotkeyEnum;
        }

        public static string HotKeyXmlPath => Path.Combine(ApplicationHelper.BaseDirectory, "config", "hotkey.xml");

        /// <summary>
        /// 从 config/hotkey.xml 载入快捷键表: &lt;HotKey Function="枚举名" Key="按键文字" Enable="true"/&gt;
        /// </summary>
        public static void LoadHotKeyXml()
        {
            HotKeyGlobalValueList.Clear();
            if (!File.Exists(HotKeyXmlPath))
            {
                return;
            }
            foreach (var element in System.Xml.Linq.XDocument.Load(HotKeyXmlPath).Root.Elements("HotKey"))
            {
                if (Enum.TryParse((string)element.Attribute("Function"), out HotkeyEnum hotkey))
                {
                    HotKeyGlobalValueList.Add(new HotKeyGlobalModel { GlobalHotkeyEnum = hotkey, GlobalHotKeyValue = (string)element.Attribute("Key"), GlobalEnable = (string)element.Attribute("Enable") != "false" });
                }
            }
        }

        /// <summary>上报快捷键状态 (埋点, 这里不上报)</summary>
        public static void SendActionStatus()
        {
        }
    }
}
