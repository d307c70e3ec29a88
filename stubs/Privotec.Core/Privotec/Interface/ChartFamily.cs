// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>图表族</summary>
    public enum ChartFamily
    {
        Trend,
        Candle,
        Tick,
        FutureCandle,
    }
}
