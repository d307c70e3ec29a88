// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    public enum OrderSide
    {
        Buy,
        Sell,
    }
}
