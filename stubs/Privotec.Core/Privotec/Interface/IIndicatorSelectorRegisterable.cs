// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 可以注册图表功能组件的指标选择器
    /// </summary>
    public interface IIndicatorSelectorRegisterable
    {
        void RegisterFunction(IChartFunction value);
    }
}
