// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
namespace Privotec.Interface
{
    /// <summary>主图表组的指标与功能组件设置</summary>
    public interface IMainChartGroupParamter
    {
        HashSet<string> TrendIndicator { get; set; }

        HashSet<string> TickIndicator { get; set; }

        List<ComponentType> TrendFuncList { get; set; }

        List<ComponentType> CandleFuncList { get; set; }

        List<ComponentType> TickFuncList { get; set; }
    }
}
