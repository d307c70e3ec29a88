// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.Community
{
    /// <summary>社区窗口(内嵌浏览器). 这里没有浏览器: 只记下最后要打开的地址</summary>
    public class CommunityManager
    {
        public static CommunityManager CommunityInstance { get; } = new CommunityManager();

        public string LastUrl { get; private set; }

        public void ShowCommunityWindow(string title, string url, string windowType)
        {
            LastUrl = url;
        }
    }
}
