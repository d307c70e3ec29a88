// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows.Controls;

namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 弹窗调试工具用: 取窗体的外观, 参数编辑控件, 视图模型的取值
    /// </summary>
    public interface ICommonControlsGettable
    {
        Border GetBorderFromWindow();

        StackPanel GetParaControls();

        /// <summary>
        /// "ClassName" 为视图模型类名, 其余为已设的属性名和值
        /// </summary>
        Dictionary<string, string> GetViewModelInfo();
    }
}
