// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    public enum OrderCommand
    {
        Open,
        Close,
        CloseToday,
        /// <summary>市价</summary>
        Market,
        /// <summary>限价</summary>
        Limit,
    }
}
