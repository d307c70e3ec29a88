namespace Jalsavan.Sdk
{
    /// <summary>
    /// 指令设计类型
    /// </summary>
    public enum FutureCommandType
    {
        /// <summary>
        /// 注册事件
        /// </summary>
        RegitEvent = 0,
        /// <summary>
        /// 取消事件
        /// </summary>
        CancelEvent,
        /// <summary>
        /// 发送消息
        /// </summary>
        SendMessage,
    };
}
