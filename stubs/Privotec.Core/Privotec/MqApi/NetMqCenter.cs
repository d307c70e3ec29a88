// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.MqApi
{
    /// <summary>
    /// 与消息进程的通道. 这里没有消息进程: 指令发不出去 (返回 false), 也不会有推送进来
    /// </summary>
    public class NetMqCenter
    {
        public static NetMqCenter Instance { get; } = new NetMqCenter();

        public bool SendMessage(MsgData data)
        {
            return false;
        }
    }
}
