// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;

namespace Privotec.Sdk
{
    /// <summary>自定义页标签右键菜单里的附加条目: 菜单打开前得到通知</summary>
    public interface IDiyMenuItem
    {
        void OnNotifyContextMenuOpening(TabControl tabControl, TabItem tabItem);
    }
}
