// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 消息分类; 数值与消息服务器的类型号一致 (1..11)
    /// </summary>
    public static class NotificationTypes
    {
        public const int None = 0;
        public const int PrivotecPush = 1;
        public const int StockWarn = 2;
        public const int RealtimeAnalysis = 3;
        public const int TradeChance = 4;
        public const int SelfStockInfo = 5;
        public const int MustRead = 6;
        public const int HuaCode = 7;
        public const int FutureInformationPush = 8;
        public const int FutureCompanyNotice = 9;
        public const int CommunityMsg = 10;
        public const int SystemMsg = 11;
        public const int CeLueGC = 12;
    }
}
