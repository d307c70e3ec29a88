// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>K线图表组的设置</summary>
    public interface ICandleChartGroupSettable
    {
        ZoomIndexMemoryTypes ZoomIndexMemoryType { get; set; }
    }
}
