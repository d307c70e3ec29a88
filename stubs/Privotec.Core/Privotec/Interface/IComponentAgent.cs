// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>创建并挂接图表功能组件的代理(由图表模块提供)</summary>
    public interface IComponentAgent
    {
        void BindChartGroupContextMenu(IRefactoryChartGroup chartGroup, List<MenuItemType> menus, ref List<IChartFunction> functions);

        void InitFunctionByComponentType(ChartFamily family, List<ComponentType> types, ref List<IChartFunction> functions, bool is_register = true, bool is_use_minimap = true);

        void RegisterFunctionByComponentType(IChartRegisterable chartGroup, List<IChartFunction> functions);
    }
}
