// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core.Protocols
{
    /// <summary>
    /// V2 请求的类型
    /// </summary>
    public class RequestType
    {
        public RequestType(RequestTypeInfo info)
        {
            Info = info;
        }

        public RequestTypeInfo Info { get; }

        /// <summary>请求号</summary>
        public int RequestID { get; set; }
    }
}
