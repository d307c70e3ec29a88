// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 掉线提示面板
    /// </summary>
    public class OfflinedWarnWidget : UserControl
    {
    }
}
