// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;

namespace Privotec.Util
{
    /// <summary>
    /// 解析好的 ini 内容: 节 -> (键 -> 值), 节名不区分大小写
    /// </summary>
    public class IniDictionary : Dictionary<string, Dictionary<string, string>>
    {
        public IniDictionary() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
    }
}
