// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.API
{
    /// <summary>交易模块的窗口</summary>
    public enum WindowType
    {
        MainWindow,
        FirstWindow,
        TradeWindow,
        MultiAccountWindow,
        EnterTreatilsWindow,
        Fair,
        FairLedgerInquiry,
        FairMarginMonitor,
        FairAccountTransfer,
    }
}
