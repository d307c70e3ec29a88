/*
 * Singleton that finds a futures company by name in the loaded CompanyCollection and serialises
 * its id with the account as a JSON object. The returned Task is already complete.
 */
using System.Threading.Tasks;
using Flight.Base;
using Privotec.Util;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 期货公司名称到编号的对应(取自已加载的期货公司列表)
    /// </summary>
    public class FutureQsNameToIdClass
    {
        private static readonly FutureQsNameToIdClass _instance = new FutureQsNameToIdClass();

        public static FutureQsNameToIdClass Getinstance()
        {
            return _instance;
        }

        /// <summary>
        /// 登录通知: 公司编号和账号; 公司不在列表中时为空
        /// </summary>
        public Task<string> GetNoticeStr(string companyName, string userAccount)
        {
            // The name must match exactly and with the same case; a null list or no match gives
            // "", and among duplicate names the first wins.
            var company = CompanyCollection.Companies?.FirstOrDefault(c => c.CompanyName == companyName);
            if (company == null)
            {
                return Task.FromResult(string.Empty);
            }
            return Task.FromResult(JsonHelper.SerializeObjectByModel(new { company_id = company.CompanyID, account = userAccount }));
        }
    }
}
