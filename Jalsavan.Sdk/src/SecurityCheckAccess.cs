/*
 * Posts text to a remote sensitive-word check and reports whether it passed.
 * SensitiveWordCheckAsync serializes the app id, as an int, together with the content into JSON.
 * It posts that JSON to the URL resolved for the SecurityCheckAccess type and reads the reply as
 * SecurityCheckAccessResult.
 */
using Privotec.Util;
using System;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 提交安全审核访问的结果
    /// </summary>
    public class SecurityCheckAccessResult
    {
        /// <summary>
        /// data
        /// </summary>
        [JsonPropertyName("data")]
        public SecurityCheckAccessData Data { get; set; }

        /// <summary>
        /// status_code
        /// </summary>
        [JsonPropertyName("status_code")]
        public string StatusCode { get; set; }

        /// <summary>
        /// status_msg
        /// </summary>
        [JsonPropertyName("status_msg")]
        public string StatusMessage { get; set; }
    }

    /// <summary>
    /// 提交安全审核访问果的具体数据
    /// </summary>
    public class SecurityCheckAccessData
    {
        /// <summary>
        /// result
        /// </summary>
        [JsonPropertyName("result")]
        public bool Result { get; set; } = true;
    }

    /// <summary>
    /// 提交安全审核访问数据类
    /// </summary>
    public class SecurityCheckAccess
    {
        /// <summary>
        /// 检查敏感词接口
        /// </summary>
        /// <param name="appID">appID</param>
        /// <param name="content">内容</param>
        /// <returns></returns>
        public async static Task<bool> SensitiveWordCheckAsync(SecurityCheckAccessEnum appID, string content)
        {
            string postData = JsonHelper.SerializeObjectByModel(new {
                AppID = (int)appID,
                Content = content
            });

            string url = HttpManager.GetReplaceUrl(UrlType.SecurityCheckAccess);
            string urlResult =  await HttpHelper.HttpPostStringAsync(url, postData);
            if (string.IsNullOrEmpty(urlResult) == false)
            {
                SecurityCheckAccessResult result = JsonHelper.DeserializeObjectByString<SecurityCheckAccessResult>(urlResult);
                // Only a parsed reply whose data carries result false rejects the content. Result
                // defaults to true, so a reply without that field passes.
                if (result != null && result.Data != null && !result.Data.Result)
                {
                    return false;
                }
            }

            // An empty reply, an unparsable one, or one without data all count as passing.
            return true;
        }

    }

}
