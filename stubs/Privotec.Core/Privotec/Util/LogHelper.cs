// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Util
{
    /// <summary>
    /// 交易和行情两路日志
    /// </summary>
    public static class LogHelper
    {
        public static Logger Trade { get; } = new Logger("Trade");

        public static Logger Quote { get; } = new Logger("Quote");
    }
}
