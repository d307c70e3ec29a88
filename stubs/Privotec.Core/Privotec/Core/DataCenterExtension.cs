// Stand-in for the maker's framework: only the members the program calls.
using System.Threading.Tasks;
using Privotec.Core.Protocols;

namespace Privotec.Core
{
    /// <summary>
    /// 数据中心的请求扩展
    /// </summary>
    public static class DataCenterExtension
    {
        public static Task<DataResponseV2> RequestTodayTimeInfoV2(this DataCenter dataCenter, Security security) => dataCenter.V2(nameof(RequestTodayTimeInfoV2), security);

        /// <summary>向资讯服务器请求一个文件(按路径), 应答正文是文件内容</summary>
        public static Task<DataResponseV2> RequestInfoServerFileV2(this DataCenter dataCenter, string path) => dataCenter.V2(nameof(RequestInfoServerFileV2), path);

        /// <summary>向资讯服务器请求一个文件(按编号)</summary>
        public static Task<DataResponseV2> RequestInfoServerFileV2(this DataCenter dataCenter, int fileId) => dataCenter.V2(nameof(RequestInfoServerFileV2), fileId);

        public static Task<DataResponseV2> RequestSortedCollectionV2(this DataCenter dataCenter, string blockId, SortArgs args) => dataCenter.RequestSortedCollectionV2(blockId, args);
    }
}
