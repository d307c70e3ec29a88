/*
 * Command kinds sent within the terminal, covering the order box, positions, open orders, quotes,
 * condition and stop orders, trade lock and buy/sell marks. Only the first member has an explicit
 * value, and the rest count up from 0 in declaration order.
 */
namespace Jalsavan.Sdk
{
    public enum CommandMessageType
    {
        /// <summary>
        /// 拉出下单器
        /// </summary>
        ShowPriceOederBox = 0,
        /// <summary>
        /// 请求持仓
        /// </summary>
        RequestPosition ,
        /// <summary>
        /// 关闭包含挂单
        /// </summary>
        StopPositionAndResting  ,
        /// <summary>
        /// 请求委托订单
        /// </summary>
        RequestOpenOrder,
        /// <summary>
        /// ClosePriceOrder has no summary and takes the value 4. Inserting or reordering members
        /// shifts every later value, which changes any numbers that were stored or exchanged.
        /// </summary>
        ClosePriceOrder  ,
        /// <summary>
        /// 浮动盈亏
        /// </summary>
        WarnShowFutureWin  ,
        /// <summary>
        /// 行情请求
        /// </summary>
        ReqForQuote  ,
        /// <summary>
        /// 返回行情
        /// </summary>
        QryForQuote  ,
        /// <summary>
        /// 请求条件单
        /// </summary>
        RequestConditionOrder ,
        /// <summary>
        /// 修改条件单
        /// </summary>
        ConditionLineSet  ,
        /// <summary>
        /// 显示条件单
        /// </summary>
        ShowConditionWindow  ,
        /// <summary>
        /// 条件单操作
        /// </summary>
        OperateConditionOrder ,
        /// <summary>
        /// 条件单状态
        /// </summary>
        ConditionSetButtonStatus  ,
        /// <summary>
        /// 止盈止损单操作
        /// </summary>
        OperateStopOrder  ,
        /// <summary>
        /// 显示止盈止损
        /// </summary>
        ShowStopWindow  ,
        /// <summary>
        /// 请求止盈止损单
        /// </summary>
        RequestStopOrder  ,

        /// <summary>
        /// 交易锁
        /// </summary>
        TradeLock,

        /// <summary>
        /// 多空标记
        /// </summary>
        TrendBSMark,

        /// <summary>
        /// 多空标记
        /// </summary>
        CandleBSMark
    }
}
