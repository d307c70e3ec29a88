// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Util
{
    /// <summary>
    /// 登录用户; 这里没有内部(调试)用户
    /// </summary>
    public static class InnerUser
    {
        public static void Init(string userId, string inputUserName, string account)
        {
        }

        public static bool IsInner()
        {
            return false;
        }
    }
}
