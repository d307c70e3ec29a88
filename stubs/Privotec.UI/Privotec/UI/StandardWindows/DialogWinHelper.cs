// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 业务窗的帮助图标位置
    /// </summary>
    public enum DialogWinHelper
    {
        None,
        RightTop,
    }
}
