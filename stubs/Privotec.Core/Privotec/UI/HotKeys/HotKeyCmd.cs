// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.HotKeys
{
    /// <summary>快捷键命令(也用作埋点编号)</summary>
    public enum HotKeyCmd : uint
    {
        FuturesCloseScreenShotWindow = 0x5001,
        FuturesShareScreenShot = 0x5002,
    }
}
