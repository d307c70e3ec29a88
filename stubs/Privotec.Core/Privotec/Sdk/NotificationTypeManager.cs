// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk
{
    /// <summary>
    /// 消息分类的显示名
    /// </summary>
    public class NotificationTypeManager
    {
        public static NotificationTypeManager Instance { get; } = new NotificationTypeManager();

        private readonly Dictionary<int, string> _names = new Dictionary<int, string>
        {
            { NotificationTypes.PrivotecPush, "推送" },
            { NotificationTypes.StockWarn, "预警" },
            { NotificationTypes.RealtimeAnalysis, "实时解盘" },
            { NotificationTypes.TradeChance, "新股申购" },
            { NotificationTypes.SelfStockInfo, "自选资讯" },
            { NotificationTypes.MustRead, "必读" },
            { NotificationTypes.HuaCode, "华码" },
            { NotificationTypes.FutureInformationPush, "期货资讯" },
            { NotificationTypes.FutureCompanyNotice, "期货公司公告" },
            { NotificationTypes.CommunityMsg, "社区消息" },
            { NotificationTypes.SystemMsg, "系统消息" },
            { NotificationTypes.CeLueGC, "策略" },
        };

        public string GetKeyName(int type)
        {
            return this._names.TryGetValue(type, out string name) ? name : string.Empty;
        }
    }
}
