using System.ComponentModel;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 结算单类型
    /// </summary>
    public enum SettlementType
    {
        /// <summary>
        /// 银期转账
        /// </summary>
        [Description("zjmx")]
        BankFuturesSerial,
        /// <summary>
        /// 账户信息
        /// </summary>
        [Description("yhzh_info")]
        Asset,
        /// <summary>
        /// 持仓明细
        /// </summary>
        [Description("yhcs_info")]
        PositionDetail,
        /// <summary>
        /// 平仓明细
        /// </summary>
        [Description("yhpc_info")]
        ClosePosition,
        /// <summary>
        /// 成交明细
        /// </summary>
        [Description("cjjl")]
        TradeDetail,
        /// <summary>
        /// 汇总
        /// </summary>
        AccountNew
    }
}
