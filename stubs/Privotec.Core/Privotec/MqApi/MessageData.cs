// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.MqApi
{
    /// <summary>
    /// 消息进程转来的一条推送: 业务号 (如 4001, 4002), 推送号, 内容 (JSON)
    /// </summary>
    public class MessageData
    {
        public string Aid { get; set; }

        public string Pushid { get; set; }

        public string Protocol { get; set; }
    }
}
