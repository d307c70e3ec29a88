// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    public enum OrderCommand
    {
        Open,
        Close,
        CloseToday,
    }
}
