// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>图表缩放位置的记忆方式</summary>
    public enum ZoomIndexMemoryTypes
    {
        ChartGroup,
        NewAllStockAllPeriodMemoryType,
    }
}
