// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 表格附加功能的代理: 按功能类型建功能, 绑右键菜单, 注册到表格
    /// </summary>
    public interface IPaintGridComponentAgent
    {
        void InitFunctionByComponentType(List<PaintGridComponentType> componentTypes, Dictionary<PaintGridComponentType, GridComponentBaseParams> componentParams, ref List<IPaintGridFunction> functions);

        void BindChartGroupContextMenu(ISecurityGrid grid, List<PaintGridMenuType> menus, ref List<IPaintGridFunction> functions);

        void RegisterFunctionByComponentType(ISecurityGrid grid, List<IPaintGridFunction> functions);
    }
}
