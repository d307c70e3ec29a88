// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 网络设置: 客户端证书和代理. 这里直连, 不用代理
    /// </summary>
    public class NetworkManager
    {
        public static NetworkManager Current { get; } = new NetworkManager();

        public void CreateProxyProvider()
        {
        }
    }
}
