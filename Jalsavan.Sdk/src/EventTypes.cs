namespace Jalsavan.Sdk
{
    /// <summary>
    /// 事件类型
    /// </summary>
    public enum EventTypes
    {
        /// <summary>
        /// 接受持仓
        /// </summary>
        RecievePosition,
        /// <summary>
        /// 收到委托
        /// </summary>
        RecieveOpenOrders,
        /// <summary>
        /// 收到止盈止损
        /// </summary>
        RecieveStopOrder,
        /// <summary>
        /// 加载条件单线，按条件单过滤
        /// </summary>
        LoadConditionLine,
        /// <summary>
        /// 清除所有的条件单
        /// </summary>
        ClearAllConditionLine,
        /// <summary>
        /// 设置条件单
        /// </summary>
        ConditionLineSet,
        /// <summary>
        /// 条件单擦除
        /// </summary>
        ConditionEraser,
        /// <summary>
        /// 取消条件单设置
        /// </summary>
        ConditionStatusCancel
    }
}
