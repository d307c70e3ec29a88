// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.API
{
    /// <summary>下单板样式</summary>
    public enum TradeBoardType
    {
        One,
        Two,
    }
}
