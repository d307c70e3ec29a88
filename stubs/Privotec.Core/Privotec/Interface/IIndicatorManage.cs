// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 管理图表指标的部件
    /// </summary>
    public interface IIndicatorManage
    {
        /// <summary>恢复成给定的默认指标</summary>
        void RestoreDefaultIndicators(HashSet<string> indicatorKeys);
    }
}
