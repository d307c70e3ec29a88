// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Core;

namespace Privotec.Interface
{
    /// <summary>图表组(走势/K线/分笔)</summary>
    public interface IRefactoryChartGroup : IindictorKeysSettable
    {
        /// <summary>当前周期</summary>
        Period module_period { get; set; }

        ChartGroupBusType ChartGroupType { get; set; }

        string IndicatorGroupName { get; set; }

        bool is_have_cross_line { get; set; }

        bool menu_is_show_cross_line { get; set; }

        bool IsShowMainChartBtn { get; set; }

        bool IsDoubleClickToMainChartGroup { get; set; }

        bool IsEnableIndicatorTitlePanel { get; set; }

        bool IsMainIndicatorSettingEnable { get; set; }

        bool IsMainIndicatorCloseIconEnable { get; set; }

        bool IsShowIndicatorListBtn { get; set; }

        bool IsShowIndicatorSetBtn { get; set; }

        bool IsLoadIndicatorsBySecurity { get; set; }

        /// <summary>画线工具栏的可见性变了, 需要刷新</summary>
        bool DrawlineControlVisibleChanged { get; set; }

        void InitializeLayout();
    }
}
