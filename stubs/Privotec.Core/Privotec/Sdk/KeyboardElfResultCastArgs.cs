// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core;

namespace Privotec.Sdk
{
    /// <summary>
    /// 键盘精灵选中的合约
    /// </summary>
    public class KeyboardElfResultCastArgs
    {
        public Security new_security { get; set; }

        public where_from_type from_type { get; set; }

        /// <summary>附加参数; 可为 null</summary>
        public Dictionary<string, object> extra_params { get; set; }
    }
}
