// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 资讯服务器文件的应答: data 是文件内容(文本); 应答坏了时为空串
    /// </summary>
    public class InfoServerFileReplyData
    {
        public InfoServerFileReplyData(DataResponseV2 response)
        {
            IsBad = response == null || response.IsBad;
            data = IsBad ? string.Empty : response.AsString();
        }

        public bool IsBad { get; }

        public string data { get; }
    }
}
