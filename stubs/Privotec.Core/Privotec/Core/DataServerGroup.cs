// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Net;

namespace Privotec.Core
{
    /// <summary>
    /// 一组行情服务器: 服务标签, 地址, 端口
    /// </summary>
    public class DataServerGroup
    {
        public List<string> ServiceTags { get; } = new List<string>();

        public List<IPAddress> AddressList { get; } = new List<IPAddress>();

        public uint Port { get; set; }
    }
}
