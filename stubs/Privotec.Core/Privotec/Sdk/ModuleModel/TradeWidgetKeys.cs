// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.ModuleModel
{
    /// <summary>交易模块的键</summary>
    public static class TradeWidgetKeys
    {
        public const string AccountAnalyze = "AccountAnalyze";
        public const string AssetControl = "AssetControl";
        public const string GridStrategyTrade = "GridStrategyTrade";
        public const string KeyboardOrder = "KeyboardOrder";
        public const string MouseOrder = "MouseOrder";
        public const string QryConditionOrder = "QryConditionOrder";
        public const string QryOrderInfo = "QryOrderInfo";
        public const string QryPositionInfo = "QryPositionInfo";
        public const string QryStopOrder = "QryStopOrder";
        public const string QryTradeInfo = "QryTradeInfo";
        public const string QryTradeLog = "QryTradeLog";
        public const string ThreeKeyBoard = "ThreeKeyBoard";
        public const string TradeCapturePackage = "TradeCapturePackage";
        public const string TradeMainWidget = "TradeMainWidget";
        public const string TradeToolBar = "TradeToolBar";
        public const string TraditionalBoard = "TraditionalBoard";
    }
}
