// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Api.Quotes
{
    /// <summary>
    /// 涨跌幅按什么价格计算
    /// </summary>
    public static class RiseType
    {
        public static RiseFallModeType ShowRiseType { get; set; } = RiseFallModeType.BySettlement;

        public enum RiseFallModeType
        {
            BySettlement = 0,
            Close = 1,
            Open = 2,
            ByPreClose = Close,
            ByOpenPrice = Open,
        }
    }
}
