// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    /// <summary>
    /// 市场的静态信息: 旧编号(0 表示新市场)和价格小数位
    /// </summary>
    public class MarketInfo
    {
        public int OldID { get; set; }

        public uint DecimalDigits { get; set; } = 2;
    }
}
