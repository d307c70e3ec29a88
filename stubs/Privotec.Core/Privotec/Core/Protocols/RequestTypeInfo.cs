// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 协议(请求或推送类型)的说明: 中文备注, 是否订阅
    /// </summary>
    public class RequestTypeInfo
    {
        public RequestTypeInfo(string remarks, bool isSubscription)
        {
            Remarks = remarks;
            IsSubscription = isSubscription;
        }

        public string Remarks { get; }
        public bool IsSubscription { get; }

        /// <summary>推送的共享键 (订阅报文); 没有为空</summary>
        public string SharedKey { get; set; } = string.Empty;
    }
}
