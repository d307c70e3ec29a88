// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core.Protocols
{
    /// <summary>
    /// V3 协议请求: 参数里有 instid, 按方法名调用
    /// </summary>
    public class DataRequestV3 : DataRequest
    {
        public DataRequestV3(string methodName, params object[] args) : base(methodName, args)
        {
            method_name = methodName;
        }

        public string method_name { get; }
    }
}
