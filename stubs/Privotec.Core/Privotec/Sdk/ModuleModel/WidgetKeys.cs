// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.ModuleModel
{
    public static class WidgetKeys
    {
        public const string FutureKeyboardElf = "FutureKeyboardElf";

        public const string DiySecurityGridWatchList = "DiySecurityGridWatchList";

        public const string SecurityHeader = "SecurityHeader";

        public const string DiyBidAskBoard = "DiyBidAskBoard";

        public const string DiySecurityBriefBoard = "DiySecurityBriefBoard";

        public const string DiyTradeHistory = "DiyTradeHistory";

        public const string MainChartGroup = "MainChartGroup";

        public const string BlockStockAddSecurities = "BlockStockAddSecurities";

        public const string DiyCommodityCapitalTrend = "DiyCommodityCapitalTrend";

        public const string DiyCustomSecurityGridList = "DiyCustomSecurityGridList";

        public const string DiyFuturesNews = "DiyFuturesNews";

        public const string DiyPositionAnalysis = "DiyPositionAnalysis";

        public const string DiySecurityGridBlock = "DiySecurityGridBlock";

        public const string DiySecurityHeader = "DiySecurityHeader";

        public const string ExpressNews = "ExpressNews";

        public const string FuturesFilter = "FuturesFilter";

        public const string FuturesMainInvest = "FuturesMainInvest";

        public const string FuturesSecurityRank = "FuturesSecurityRank";

        public const string FuturesTradeHistoryPie = "FuturesTradeHistoryPie";

        public const string FuturesWatchAssist = "FuturesWatchAssist";

        public const string HeatRectangleMap = "HeatRectangleMap";

        public const string LiveView = "LiveView";

        public const string OptionAnalysis = "OptionAnalysis";

        public const string OptionDataGrid = "OptionDataGrid";

        public const string PaintGridComponent = "PaintGridComponent";

        public const string RefactoryChartGroup = "RefactoryChartGroup";

        public const string RefactoryComponent = "RefactoryComponent";

        public const string SecurityPaintBaseGrid = "SecurityPaintBaseGrid";

        public const string TurnoverStatistic = "TurnoverStatistic";
    }
}
