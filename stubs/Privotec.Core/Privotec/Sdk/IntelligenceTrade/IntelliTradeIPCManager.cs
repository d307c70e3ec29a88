// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.IntelligenceTrade
{
    /// <summary>
    /// 程序启动时放进来的 IPC 实现
    /// </summary>
    public static class IntelliTradeIPCManager
    {
        public static IIntelliTradeIPC Instance { get; set; }
    }
}
