/*
 * Options for user-defined spread trading: the item kinds of a spread expression, the add, modify,
 * query and delete operations, whether all legs trade together or an initiative leg leads, and how
 * the initiative and passive legs follow up fills. Most members carry a Description attribute with
 * their display text. ArbitrageTradeStrategy relies on implicit values, so Concurrent is 0 and
 * Initiative is 1.
 */
namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// 表达式项类型
    /// </summary>
    public enum ExpItemType
    {
        /// <summary>
        /// A spread expression is built from operators, securities and coefficients, and the
        /// explicit values 0 to 2 pin each item kind's number. Unlike the other enums here, these
        /// members carry no Description attribute.
        /// </summary>
        Operator = 0,
        Security = 1,
        Coefficient = 2,
        Final = 3
    }
    /// <summary>
    /// 自定义套利操作枚举
    /// </summary>
    public enum DiyArbitrageOperation
    {
        /// <summary>
        /// 添加自定义套利
        /// </summary>
        [System.ComponentModel.Description("添加自定义套利")]
        Add = 0,
        /// <summary>
        /// 编辑自定义套利
        /// </summary>
        [System.ComponentModel.Description("编辑自定义套利")]
        Modify,
        /// <summary>
        /// 查询自定义套利
        /// </summary>
        [System.ComponentModel.Description("查询自定义套利")]
        Query,
        /// <summary>
        /// 删除自定义套利
        /// </summary>
        [System.ComponentModel.Description("删除自定义套利")]
        Delete
    }

    /// <summary>
    /// 自定义套利交易策略
    /// </summary>
    public enum ArbitrageTradeStrategy
    {
        /// <summary>
        /// 全部同时
        /// </summary>
        [System.ComponentModel.Description("全部同时")]
        Concurrent,
        /// <summary>
        /// 区分主动腿
        /// </summary>
        [System.ComponentModel.Description("区分主动腿")]
        Initiative

    }
    /// <summary>
    /// 主动腿追单方式
    /// </summary>
    public enum InitiativeFollowType
    {
        /// <summary>
        /// 部分成交不追单
        /// </summary>
        [System.ComponentModel.Description("部分成交不追单")]
        PartialFillNoFollow=0,
        /// <summary>
        /// 部分成交立即追单
        /// </summary>
        [System.ComponentModel.Description("部分成交立即追单")]
        PartialFillFollow =1,
        /// <summary>
        /// 不考虑盘口
        /// </summary>
        [System.ComponentModel.Description("不考虑盘口")]
        IgnoreOrder =2,
    }
    /// <summary>
    /// 被动腿追单方式
    /// </summary>
    public enum UnInitiativeFollowType
    {
        /// <summary>
        /// 立即追单
        /// </summary>
        [System.ComponentModel.Description("立即追单")]
        Follow=0,
        /// <summary>
        /// 条件追单
        /// </summary>
        [System.ComponentModel.Description("条件追单")]
        FollowConditionally=1,
        /// <summary>
        /// 不追单
        /// </summary>
        [System.ComponentModel.Description("不追单")]
        NoFollow=2,
    }
}
