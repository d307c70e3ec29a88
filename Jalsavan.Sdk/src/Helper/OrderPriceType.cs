namespace Jalsavan.Sdk.Helper
{
    /// <summary>
    /// 下单类型
    /// </summary>
    public enum OrderPriceType
    {
        /// <summary>
        /// 输价
        /// </summary>
        Double,
        /// <summary>
        /// 最新价
        /// </summary>
        Latest,
    }
}
