// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 能挂右键菜单的表格
    /// </summary>
    public interface IPaintGridMenuHost
    {
        void SetMenus(List<PaintGridMenuType> menus);
    }
}
