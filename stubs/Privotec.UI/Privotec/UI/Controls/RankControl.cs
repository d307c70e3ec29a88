// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 排行明细控件 (悬浮明细窗的内容)
    /// </summary>
    public class RankControl : UserControl
    {
    }
}
