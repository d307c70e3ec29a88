// Stand-in for the maker's framework: the chart module's agents; with no chart module here they make blank chart groups and no chart functions.
using System.Collections.Generic;
using Privotec.Interface;

namespace Privotec.Sdk.ModuleModel
{
    public class BlankChartAgent : IChartGroupAgent, IComponentAgent
    {
        public object MakeChartGroup(ChartFamily family, bool isShowTitle = true) => new BlankChartGroup();

        public void BindChartGroupContextMenu(IRefactoryChartGroup chartGroup, List<MenuItemType> menus, ref List<IChartFunction> functions)
        {
        }

        public void InitFunctionByComponentType(ChartFamily family, List<ComponentType> types, ref List<IChartFunction> functions, bool is_register = true, bool is_use_minimap = true)
        {
        }

        public void RegisterFunctionByComponentType(IChartRegisterable chartGroup, List<IChartFunction> functions)
        {
        }
    }
}
