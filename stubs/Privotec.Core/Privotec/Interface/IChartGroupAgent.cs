// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>创建图表组的代理(由图表模块提供)</summary>
    public interface IChartGroupAgent
    {
        object MakeChartGroup(ChartFamily family, bool isShowTitle = true);
    }
}
