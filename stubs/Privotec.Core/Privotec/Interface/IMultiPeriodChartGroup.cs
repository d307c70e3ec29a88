// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>多周期图表组</summary>
    public interface IMultiPeriodChartGroup
    {
    }
}
