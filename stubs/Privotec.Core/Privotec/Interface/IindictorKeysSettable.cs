// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>可设置指标列表的图表组</summary>
    public interface IindictorKeysSettable
    {
        /// <summary>可选的全部指标</summary>
        HashSet<string> AllIndicatorKeys { get; set; }

        /// <summary>显示的指标</summary>
        HashSet<string> ShowIndicatorKeys { get; set; }

        bool IsShowIndicatorManage { get; set; }

        /// <summary>显示/隐藏副图区</summary>
        void OuterSetIndicatorPanelVisible(bool isVisible, bool isOuter);
    }
}
