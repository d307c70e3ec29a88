// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>可挂功能组件的图表组</summary>
    public interface IChartRegisterable
    {
    }
}
