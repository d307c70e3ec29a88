// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>图表右键菜单的条目</summary>
    public enum MenuItemType
    {
        Division,
        TimePeriod2,
        Indicator,
        Crosshair,
        ScalingToFit,
        ShowLatestPrice,
        MagnetMode,
        ShowYesterdayClosePrice,
        HighlightPreRegionColors,
        ToggleCrossHairAcrossGrid,
        CoordinatesAxisTransform,
        TradingPeriodDifferentColors,
        HighCondition,
        PriceAlert,
        EntrustPrice,
        Strategy,
        PriceCalculationTools,
        UpDownCalculationTool,
        TransactionStatisticsCalculationTool,
        KDJGoMenu,
        BarResize,
        BarPointBg,
        CrossHairSizeAndColor,
        AddToWatchList,
        SearchGroupInBlox,
        ChartAndToolbarSetting,
        ChartAndToolbarSetting_MiniChart,
        MoreSetting,
        HideSymbolToolbar,
    }
}
