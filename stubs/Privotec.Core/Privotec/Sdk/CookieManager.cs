// Stand-in for the maker's framework: only the members the program calls.
using System.Threading.Tasks;

namespace Privotec.Sdk
{
    /// <summary>
    /// 网页登录的 cookie. 这里没有网页登录服务: 取不到 cookie, 得到空串
    /// </summary>
    public static class CookieManager
    {
        public static Task<string> ForceGetCookie()
        {
            return Task.FromResult(string.Empty);
        }
    }
}
