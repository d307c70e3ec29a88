// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core
{
    /// <summary>
    /// 特殊价格小数位: 键以 "_市场" 结尾; code_decimal 再按代码前缀区分
    /// </summary>
    public static class defaults_special_decimal
    {
        public static Dictionary<string, Dictionary<string, uint>> code_decimal { get; } = new Dictionary<string, Dictionary<string, uint>>();

        public static Dictionary<string, uint> price_decimal { get; } = new Dictionary<string, uint>();
    }
}
