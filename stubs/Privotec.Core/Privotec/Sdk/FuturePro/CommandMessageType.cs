// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.FuturePro
{
    /// <summary>行情模块发给期货交易模块的消息</summary>
    public enum CommandMessageType
    {
        OpenFutureTrade,
        ClosePriceTable,
        ShowFutureHasGet,
        ShowFutureHasQuit,
        ShowSubmitedOrder,
        WarnShowTradeWin,
        ShowTradeCurveChart,
        ShowTradeLineChart,
        ShowFutureConditionOrder,
        ShowTradeAccount,
        ShowTradeMargin,
        ShowTradeClearAccount,
        SendFutureHelpDesk,
        SendFutureMyDesktop,
        SendFutureAlert,
        ShowStopOrder,
        NoticeTradeLockState,
        ShowBillConfirm,
        ShowTradeCalculat,
    }
}
