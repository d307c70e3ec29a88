// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 普通按钮
    /// </summary>
    public class NomalBtn : Button
    {
    }
}
