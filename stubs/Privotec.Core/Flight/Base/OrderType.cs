// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    public enum OrderType
    {
        Limit,
        LMT,
        MKT,
        FAK,
        FOK,
        Opponent,
        Stop,
        /// <summary>当日有效</summary>
        GFD,
        /// <summary>七日有效</summary>
        GFD7,
    }
}
