// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Util
{
    /// <summary>
    /// 业务日志上报(遥测); 这里不上报, 只记到本地日志
    /// </summary>
    public static class APMBussinessLog
    {
        public static void CollectDiyArbitrageLog(string operation, string message, string name = "", string expression = "", string code = "", int errorNo = 0) => LogHelper.Quote.LogInfo($"DiyArbitrage {operation} {name} {expression} {code} {errorNo} {message}");

        public static void CollectFuturesSelfCodeLog(string message) => LogHelper.Quote.LogInfo(message);
    }
}
