// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 快捷键功能
    /// </summary>
    public enum HotkeyEnum
    {
        None,
        FuturesTrade,
        TradeToolsBar,
        AccountInquiry,
        MarginMonitor,
        Transfer,
        K2热键选择布局画面2,
        K3热键选择布局画面3,
        K4热键选择布局画面4,
        K5热键选择布局画面5,
    }
}
