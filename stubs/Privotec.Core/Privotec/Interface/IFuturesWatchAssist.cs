// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface
{
    /// <summary>盯盘助手的显示设置</summary>
    public interface IFuturesWatchAssist
    {
        bool IfShowSmallWindowButton { get; set; }

        bool IfShowTitlePanel { get; set; }
    }
}
