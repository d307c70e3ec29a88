// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core.Protocols
{
    /// <summary>
    /// V2 协议请求: 参数里有 instance 和 id
    /// </summary>
    public class DataRequestV2 : DataRequest
    {
        public DataRequestV2(string name, RequestType requestType) : base(name)
        {
            RequestType = requestType;
        }

        /// <summary>按请求报文建的请求</summary>
        public DataRequestV2() : base(nameof(DataRequestV2))
        {
        }

        public RequestType RequestType { get; }
    }
}
