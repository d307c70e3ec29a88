// Stand-in for the maker's cloud storage client: no cloud server here; a run (or test) may give one in Server, otherwise every call answers as an unreachable server.
using System.Net;
using Privotec.Core.Auth.V1;

namespace Privotec.Api.Web.JalsavanCloud
{
    /// <summary>
    /// 云存储服务器: 收发 protobuf 消息(下载应答 DownloadResponse, 上传请求 UploadRequest, 上传应答 UploadResponse)
    /// </summary>
    public interface ICloudStorageServer
    {
        /// <summary>取路径下比 version 新的文件; 返回 DownloadResponse, null 表示不可达</summary>
        byte[] Pull(string account, string appName, string path, int version);

        /// <summary>以 version 为基础上传; 返回 UploadResponse, null 表示不可达</summary>
        byte[] Push(string account, string appName, string path, int version, string listName, byte[] uploadRequest);
    }

    /// <summary>
    /// 账户云存储
    /// </summary>
    public static class AccountStorage
    {
        public enum QueryEncoding
        {
            GBK,
            UFTF8
        }

        public static ICloudStorageServer Server { get; set; }

        public static Task<CloudRespondData> PullCloundData(AuthTokenV1.UserInfo user, string appName, string path, int version, QueryEncoding encoding)
        {
            return Task.Run(() =>
            {
                var reply = Server?.Pull(user?.Account, appName, path, version);
                if (reply == null)
                {
                    return new CloudRespondData { Code = HttpStatusCode.ServiceUnavailable };
                }
                var response = DownloadResponse.Parser.ParseFrom(reply);
                var data = new CloudRespondData { Version = response.Version, Code = response.Code == 0 ? HttpStatusCode.OK : HttpStatusCode.BadRequest };
                data.files.AddRange(response.File);
                return data;
            });
        }

        public static Task<CloudRespondData> PushCloundData(AuthTokenV1.UserInfo user, string appName, string path, int version, string listName, byte[] uploadRequest, QueryEncoding encoding)
        {
            return Task.Run(() =>
            {
                var reply = Server?.Push(user?.Account, appName, path, version, listName, uploadRequest);
                if (reply == null)
                {
                    return new CloudRespondData { Code = HttpStatusCode.ServiceUnavailable };
                }
                var response = UploadResponse.Parser.ParseFrom(reply);
                return new CloudRespondData { Version = response.Version, Code = response.Code == 0 ? HttpStatusCode.OK : HttpStatusCode.BadRequest };
            });
        }
    }
}
