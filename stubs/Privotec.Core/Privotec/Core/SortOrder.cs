// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    public enum SortOrder
    {
        Asc,
        Descending,
        DESC = Descending,
    }
}
