// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.MqApi
{
    /// <summary>
    /// 消息服务器地址
    /// </summary>
    public class ServerInfo
    {
        public string Ip { get; set; }

        public string Port { get; set; }

        public bool IsTestServer { get; set; }
    }
}
