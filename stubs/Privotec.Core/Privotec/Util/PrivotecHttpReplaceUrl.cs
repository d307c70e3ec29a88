// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;

namespace Privotec.Util
{
    /// <summary>
    /// 各接口的默认地址 (未替换时)
    /// </summary>
    public static class PrivotecHttpReplaceUrl
    {
        public static Dictionary<UrlType, string> ReplaceUrls
        {
            get
            {
                var urls = new Dictionary<UrlType, string>();
                foreach (UrlType type in Enum.GetValues(typeof(UrlType)))
                {
                    urls[type] = HttpManager.GetDefaultUrl(type);
                }
                return urls;
            }
        }
    }
}
