// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 容纳图表的部件
    /// </summary>
    public interface IChartContainer
    {
    }
}
