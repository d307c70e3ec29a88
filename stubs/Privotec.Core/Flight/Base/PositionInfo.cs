// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>持仓</summary>
    public class PositionInfo
    {
    }
}
