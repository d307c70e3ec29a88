// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Flight.Base
{
    /// <summary>
    /// 可登录的期货公司
    /// </summary>
    public static class CompanyCollection
    {
        /// <summary>期货公司列表; 加载之前为 null</summary>
        public static List<ICompany> Companies { get; set; }

        /// <summary>模拟账户 (公司 MoNiSDK)</summary>
        public static bool IsMoNi(BrokerAccount account)
        {
            return account?.CompanyID == "MoNiSDK";
        }
    }
}
