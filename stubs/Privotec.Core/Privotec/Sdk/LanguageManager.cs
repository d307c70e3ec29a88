// Stand-in for the maker's framework: only the members the program calls.
using System.IO;
using System.Xml.Linq;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 语言配置: 程序目录下 config/language.xml 根元素的属性, 没有的键取到 null
    /// </summary>
    public class LanguageManager
    {
        public static LanguageManager Current { get; } = new LanguageManager();

        public string ConfigPath => Path.Combine(ApplicationHelper.BaseDirectory, "config", "language.xml");

        public string GetValue(string key)
        {
            if (!File.Exists(ConfigPath))
            {
                return null;
            }
            return XDocument.Load(ConfigPath).Root?.Attribute(key)?.Value;
        }
    }
}
