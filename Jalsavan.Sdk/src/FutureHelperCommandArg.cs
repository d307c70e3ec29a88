/*
 * Plain property bag for one command. Nothing here checks that the fields fit CommandType, and
 * EventAction is dynamic, so a wrong callback type shows up only when it is invoked.
 */
namespace Jalsavan.Sdk
{
    /// <summary>
    /// 发给期货模块的指令: 注册/取消事件时带事件类型和回调, 发送消息时带消息类型和参数
    /// </summary>
    public class FutureHelperCommandArg
    {
        public FutureCommandType CommandType { get; set; }

        public EventTypes EventType { get; set; }

        /// <summary>
        /// 回调; 类型随事件而定(如持仓为 Action&lt;List&lt;FuturePosition&gt;&gt;)
        /// </summary>
        public dynamic EventAction { get; set; }

        public Privotec.Sdk.FuturePro.CommandMessageType MessageType { get; set; }

        public object[] MessageArg { get; set; }
    }
}
