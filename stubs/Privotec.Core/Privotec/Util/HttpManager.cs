// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace Privotec.Util
{
    /// <summary>
    /// 网络接口地址. 地址的主机部分是一项设置(Host), 默认指向本机.
    /// </summary>
    public static class HttpManager
    {
        /// <summary>接口服务器地址</summary>
        public static string Host { get; set; } = "http://127.0.0.1";

        /// <summary>取接口地址: 有替换配置时用替换的地址, 否则用默认地址; 带 {0} 的地址由调用方填参数. 计费与购买接口不按替换配置</summary>
        public static string GetReplaceUrl(UrlType type)
        {
            var replaced = Array.IndexOf(BillingTypes, type) >= 0 ? null : HttpReplaceConfig?.Find(c => c.MatchKeyString == type)?.NewUrlString;
            return string.IsNullOrEmpty(replaced) ? GetDefaultUrl(type) : replaced;
        }

        /// <summary>默认地址: 把其中的主机占位换成设置的主机</summary>
        public static string GetDefaultUrl(UrlType type)
        {
            string template = type == UrlType.DownloadFile || type == UrlType.GetFileInfo ? "{host}/" + type + "?key={0}" : "{host}/" + type;
            return template.Replace("{host}", Host.TrimEnd('/'));
        }

        /// <summary>计费与购买接口. 计费服务是替身: 这些请求不发出去, 总是答"未购买"(没有应答)</summary>
        private static readonly UrlType[] BillingTypes = { UrlType.GetPaiySuccess, UrlType.Level2IndexAuth, UrlType.VipGetVipList, UrlType.PtUserInfoGetuserinfobycookie, UrlType.Vip_CMERealtimeActiveRecord };

        /// <summary>地址是否是计费与购买接口 (按各接口的默认地址; 替换配置对它们不起作用)</summary>
        public static bool IsBillingUrl(string url)
        {
            return Array.Exists(BillingTypes, type => url != null && url.StartsWith(GetDefaultUrl(type).Split('{', '?')[0], StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>替换配置文件: 程序目录下 config/http_replace.json</summary>
        public static string ConfigFilePath => Path.Combine(ApplicationHelper.BaseDirectory, "config", "http_replace.json");

        private static List<ReplaceConfig> _httpReplaceConfig;

        /// <summary>接口地址替换配置; 第一次用时从配置文件读</summary>
        public static List<ReplaceConfig> HttpReplaceConfig
        {
            get
            {
                if (_httpReplaceConfig == null)
                {
                    string path = ConfigFilePath;
                    _httpReplaceConfig = File.Exists(path)
                        ? JsonParser.Instanse.DeserializeToObjectWithNoLog<List<ReplaceConfig>>(File.ReadAllText(path))
                        : null;
                    _httpReplaceConfig ??= new List<ReplaceConfig>();
                }
                return _httpReplaceConfig;
            }
            set => _httpReplaceConfig = value;
        }

        /// <summary>把替换配置写回配置文件</summary>
        public static void SaveDefalutConfigFile()
        {
            string path = ConfigFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonParser.Instanse.Serialize(HttpReplaceConfig ?? new List<ReplaceConfig>()));
        }
    }
}
