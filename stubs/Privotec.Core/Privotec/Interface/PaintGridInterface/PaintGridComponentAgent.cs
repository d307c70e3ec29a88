// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 表格附加功能的代理: 每个功能类型建一项功能; 右键菜单只列出菜单项 (菜单项的功能不在这里)
    /// </summary>
    public class PaintGridComponentAgent : IPaintGridComponentAgent
    {
        public void InitFunctionByComponentType(List<PaintGridComponentType> componentTypes, Dictionary<PaintGridComponentType, GridComponentBaseParams> componentParams, ref List<IPaintGridFunction> functions)
        {
            functions ??= new List<IPaintGridFunction>();
            foreach (var type in componentTypes)
            {
                functions.Add(new PaintGridFunction(type));
            }
        }

        public void BindChartGroupContextMenu(ISecurityGrid grid, List<PaintGridMenuType> menus, ref List<IPaintGridFunction> functions)
        {
            (grid as IPaintGridMenuHost)?.SetMenus(menus);
        }

        public void RegisterFunctionByComponentType(ISecurityGrid grid, List<IPaintGridFunction> functions)
        {
        }
    }
}
