// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>可拖动排序的标签</summary>
    public class DragTabItem : TabItem
    {
        /// <summary>在所属标签控件里的当前位置; 不在控件里时为 -1</summary>
        public int CurrentIndex => (this.Parent as ItemsControl)?.Items.IndexOf(this) ?? -1;
    }
}
