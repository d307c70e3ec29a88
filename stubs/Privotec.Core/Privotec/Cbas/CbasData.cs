// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Cbas
{
    /// <summary>
    /// 统计数据的发送方式
    /// </summary>
    public static class CbasData
    {
        /// <summary>
        /// 每条立即发送 (否则攒批发送)
        /// </summary>
        public static bool IsSendRightNow { get; set; }
    }
}
