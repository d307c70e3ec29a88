// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.API
{
    /// <summary>打开交易模块时要去的界面</summary>
    public enum StartType
    {
        Default,
        OpenManager,
        Trade,
        TradeWindow,
        TradeKeyborad,
        OpenTradeToolBar,
        Account,
        LedgerInquire,
        MarginMonitor,
        MultiAccount,
        ExitAccount,
        ShowAccount,
        ShowCurve,
        ShowTimeline,
        ShowBillConfirm,
        ShowOptionCalculate,
    }
}
