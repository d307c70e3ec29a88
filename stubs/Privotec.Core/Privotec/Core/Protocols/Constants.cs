// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.Protocols
{
    public static class Constants
    {
        /// <summary>
        /// 已知的 V2 请求类型 (按请求号登记)
        /// </summary>
        public static Dictionary<RequestType, string> RequestTypeV2Dictionary { get; } = new Dictionary<RequestType, string>();
    }
}
