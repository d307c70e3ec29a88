// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.MqApi
{
    /// <summary>
    /// 发给消息进程的指令
    /// </summary>
    public enum HelperMsgType
    {
        SetHosts,
        SwitchServer,
        SendReplyData,
    }
}
