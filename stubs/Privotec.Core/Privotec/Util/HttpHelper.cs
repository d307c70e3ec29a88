// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Privotec.Util
{
    /// <summary>
    /// HTTP 请求. 请求失败(连不上、超时、非 2xx)时返回 null; 计费与购买接口不发出去, 也返回 null (未购买).
    /// Handler 可以换成别的传输(比如一次运行给出的应答); 默认是真正的网络.
    /// </summary>
    public static class HttpHelper
    {
        public static HttpMessageHandler Handler { get; set; }

        private static HttpClient CreateClient(int timeout)
        {
            var handler = Handler;
            var client = handler == null ? new HttpClient() : new HttpClient(handler, false);
            client.Timeout = TimeSpan.FromMilliseconds(timeout);
            return client;
        }

        private static async Task<byte[]> SendAsync(HttpMethod method, string url, string content, string contentType, int timeout, List<string> headers, string cookie, int retry)
        {
            if (HttpManager.IsBillingUrl(url))
            {
                LogHelper.Quote.LogError($"http {method} {url}: billing stand-in, nothing purchased");
                return null;
            }
            for (int i = 0; i < Math.Max(1, retry); i++)
            {
                try
                {
                    using var client = CreateClient(timeout);
                    using var request = new HttpRequestMessage(method, url);
                    if (content != null)
                    {
                        request.Content = new StringContent(content, Encoding.UTF8);
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType ?? "application/json");
                    }
                    foreach (var header in headers ?? new List<string>())
                    {
                        int colon = header.IndexOf(':');
                        if (colon > 0)
                        {
                            request.Headers.TryAddWithoutValidation(header.Substring(0, colon).Trim(), header.Substring(colon + 1).Trim());
                        }
                    }
                    if (!string.IsNullOrEmpty(cookie))
                    {
                        request.Headers.TryAddWithoutValidation("Cookie", cookie);
                    }
                    using var response = await client.SendAsync(request).ConfigureAwait(false);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    }
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is InvalidOperationException || ex is UriFormatException)
                {
                    LogHelper.Quote.LogError($"http {method} {url}: {ex.Message}");
                }
            }
            return null;
        }

        private static string AsText(byte[] body, Encoding encoding) => body == null ? null : (encoding ?? Encoding.UTF8).GetString(body);

        public static async Task<string> HttpGetStringAsync(string url, string contentType = "application/x-www-form-urlencoded", int timeout = 5000, Encoding encoding = null, List<string> headers = null, string cookie = null, string referer = null, int retry = 1)
        {
            return AsText(await SendAsync(HttpMethod.Get, url, null, contentType, timeout, headers, cookie, retry).ConfigureAwait(false), encoding);
        }

        public static async Task<string> HttpPostStringAsync(string url, string postData, string contentType = "application/json", int timeout = 5000, Encoding encoding = null, List<string> headers = null, string cookie = null, string referer = null)
        {
            return AsText(await SendAsync(HttpMethod.Post, url, postData ?? string.Empty, contentType, timeout, headers, cookie, 1).ConfigureAwait(false), encoding);
        }

        public static Task<string> FlightHttpGetStringAsync(string url, string contentType, int timeout, List<string> headers)
        {
            return HttpGetStringAsync(url, contentType, timeout, null, headers);
        }

        public static Task<byte[]> HttpByteArrayAsync(string url, int timeout = 5000)
        {
            return SendAsync(HttpMethod.Get, url, null, null, timeout, null, null, 1);
        }
    }
}
