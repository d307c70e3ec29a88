// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 消息窗正文里跳转链接的位置
    /// </summary>
    public enum HyperlinkLocation
    {
        None,
        AfterPart1,
        AfterPart2,
    }
}
