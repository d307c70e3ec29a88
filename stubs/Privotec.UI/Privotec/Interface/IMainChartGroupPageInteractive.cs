// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;
namespace Privotec.Interface
{
    /// <summary>主图表组与所在页面的交互</summary>
    public interface IMainChartGroupPageInteractive
    {
        ChartGroupBusType ChartGroupType { get; set; }

        void InitView(string period, bool showTrend);

        /// <summary>浮动窗口停靠的区域</summary>
        void SetFloatwindowDockgrid(Grid grid);

        void SetZoomIndexMemoryType(ZoomIndexMemoryTypes type);
    }
}
