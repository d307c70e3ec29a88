// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface
{
    /// <summary>是否弹出走势小窗</summary>
    public interface ISmallWindowPopupConfig
    {
        bool IsShowTrendPopup { get; set; }
    }
}
