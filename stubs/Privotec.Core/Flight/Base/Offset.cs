// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>开平</summary>
    public enum Offset
    {
        Open,
        Close,
        CloseToday,
    }
}
