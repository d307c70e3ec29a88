// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 请求的发送状态
    /// </summary>
    public class RequestStatus
    {
        /// <summary>
        /// 发出请求的时间
        /// </summary>
        public DateTime AfterSendDateTime { get; set; }
    }
}
