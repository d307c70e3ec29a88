// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Util
{
    /// <summary>
    /// 异常上报(遥测); 这里不上报, 只记到本地日志
    /// </summary>
    public static class APMLogger
    {
        public static void AddTradeExceptionAndLocal(Exception ex, string source, string message = "") => LogHelper.Trade.LogError($"{source}: {message} {ex?.Message}");

        public static void AddQuoteExceptionAndLocal(Exception ex, string source, string message = "") => LogHelper.Quote.LogError($"{source}: {message} {ex?.Message}");

        public static void AddErrorLog(string name, string type, string code, string message) => LogHelper.Trade.LogError($"{name} {type} {code} {message}");
    }
}
