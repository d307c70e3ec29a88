// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface
{
    /// <summary>排行/盯盘组件的外观设置</summary>
    public interface ISummaryRankAndWatchAssistConfigurable
    {
        bool set_border_thickness { get; set; }
    }
}
