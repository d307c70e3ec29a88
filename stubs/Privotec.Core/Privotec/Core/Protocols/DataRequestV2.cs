// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core.Protocols
{
    /// <summary>
    /// V2 协议请求: 参数里有 instance 和 id
    /// </summary>
    public class DataRequestV2 : DataRequest
    {
        public DataRequestV2(string name, RequestType requestType, params object[] args) : base(name, args)
        {
            RequestType = requestType;
            Parameters["instance"] = "0";
            Parameters["id"] = "0";
        }

        /// <summary>按请求报文建的请求 (普通请求; 实例号和请求号在报文里给出, 没有为 0)</summary>
        public DataRequestV2() : this(nameof(DataRequestV2), new RequestType(new RequestTypeInfo(string.Empty, false)))
        {
        }

        public RequestType RequestType { get; }
    }
}
