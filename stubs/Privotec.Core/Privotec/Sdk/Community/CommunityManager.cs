// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.Community
{
    /// <summary>社区窗口(内嵌浏览器). 这里没有浏览器: 不打开</summary>
    public class CommunityManager
    {
        public static CommunityManager CommunityInstance { get; } = new CommunityManager();

        public void ShowCommunityWindow(string title, string url, string windowType)
        {
        }
    }
}
