// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>委托类型</summary>
    public enum TradeType
    {
    }
}
