// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 图表设置项 (设置变化的订阅按它分组)
    /// </summary>
    public enum ChartConfigEunm
    {
        RiseAndFallMode,
        KLineType,
        CountDown,
        StockCompareTrade,
    }
}
