// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.MqApi
{
    /// <summary>
    /// 发给消息进程的一条指令与内容
    /// </summary>
    public class MsgData
    {
        public MsgData(HelperMsgType type, string content)
        {
        }
    }
}
