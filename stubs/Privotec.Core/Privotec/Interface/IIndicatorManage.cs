// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 管理图表指标的部件
    /// </summary>
    public interface IIndicatorManage
    {
        /// <summary>恢复成给定的默认指标</summary>
        void RestoreDefaultIndicators(System.Collections.Generic.HashSet<string> indicatorKeys);
    }
}
