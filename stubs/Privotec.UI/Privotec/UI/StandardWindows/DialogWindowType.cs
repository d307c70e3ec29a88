// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    public enum DialogWindowType
    {
        OnlyTextContent,
        Rename,
        DiyContent,
        Completely,
        /// <summary>命名框(带提示和警告)</summary>
        Normal,
        /// <summary>确认删除/清空/覆盖的正文</summary>
        Delete,
    }
}
