// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface
{
    /// <summary>图表组切换了周期(发送者, 周期名, 周期号)</summary>
    public interface IChartChangePeriodEvent
    {
        event Action<object, string, int> ChartChangePeriodEventHandler;
    }
}
