// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Net;

namespace Privotec.Core
{
    /// <summary>
    /// 一个行情会话
    /// </summary>
    public interface IDataSession
    {
        IPEndPoint ConnectedEndPoint { get; }

        /// <summary>
        /// 会话上的全部推送订阅
        /// </summary>
        List<Protocols.DataPushJob> GetAllPushjobs();
    }
}
