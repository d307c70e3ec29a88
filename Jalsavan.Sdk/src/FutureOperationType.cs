namespace Jalsavan.Sdk
{
    /// <summary>
    /// 期货操作位枚举
    /// </summary>
    public enum FutureOperationType
    {
        /// <summary>
        /// 实时行情
        /// </summary>
        [System.ComponentModel.Description("CME实时行情类型")]
        CMERealtimeType = 0,
        /// <summary>
        /// Level2
        /// </summary>
        [System.ComponentModel.Description("Level2购买按钮是否可用")]
        Level2ButtonEnable = 1,
        /// <summary>
        /// 沪深L2审计
        /// </summary>
        [System.ComponentModel.Description("沪深L2审计")]
        HSL2DDE = 2,
        /// <summary>
        /// 外盘标签
        /// </summary>
        [System.ComponentModel.Description("外盘显示标签")]
        ForeignTab = 3,
        /// <summary>
        /// cme.Delay
        /// </summary>
        [System.ComponentModel.Description("CME延时")]
        CMEDelay = 4,
        /// <summary>
        /// 延迟标签
        /// </summary>
        [System.ComponentModel.Description("外盘和黄金列表延迟标签")]
        IsDelayTab = 5,
        /// <summary>
        /// 降权
        /// </summary>
        [System.ComponentModel.Description("L2降权权限位")]
        FutureRightDown = 6,
        /// <summary>
        /// 兼容老的L2数据
        /// </summary>
        [System.ComponentModel.Description("L2市场权限位及降权说明")]
        FutureRightDownInfo = 7,
        /// <summary>
        /// 自定义套利
        /// </summary>
        [System.ComponentModel.Description("自定义套利行情")]
        DiyArbitrageQuote=8
    }
}
