// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.TradeCenter.DataCenter
{
    /// <summary>
    /// 各账户的成交, 资金, 持仓
    /// </summary>
    public static class DataCenterManger
    {
        public static TransactionDataCenter TradeCenter { get; } = new TransactionDataCenter();

        public static AssetDataCenter AssestCenter { get; } = new AssetDataCenter();

        public static PositionDataCenter PositionCenter { get; } = new PositionDataCenter();
    }
}
