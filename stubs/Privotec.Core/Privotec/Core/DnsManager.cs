// Stand-in for the maker's framework: the DNS / host-list service, which is not reachable here.
using Privotec.Util;

namespace Privotec.Core
{
    /// <summary>
    /// 向 DNS 服务请求 SDK 服务器地址. 这里没有 DNS 服务: 请求失败, 保留本机地址
    /// </summary>
    public class DnsManager
    {
        public static DnsManager Instance { get; } = new DnsManager();

        public static void SetHostOverrideEnabledState(HostOverrideEnabledState state)
        {
        }

        public bool RequsetSDKHost(string userId)
        {
            LogHelper.Quote.LogInfo("RequsetSDKHost " + userId + ": dns server unreachable");
            return false;
        }
    }
}
