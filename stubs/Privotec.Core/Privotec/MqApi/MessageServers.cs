// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.MqApi
{
    /// <summary>
    /// 交给消息进程的服务器列表
    /// </summary>
    public class MessageServers
    {
        public List<ServerInfo> servers { get; set; }
    }
}
