// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.API
{
    /// <summary>交易模块报来的状态, 行情端缓存一份</summary>
    public static class FlightCache
    {
        /// <summary>键盘精灵结果里标记"来自交易模块"的参数名</summary>
        public const string Flight = "Flight";

        public static FlightState flightState = FlightState.None;

        public static bool IsSimulatedAccount { get; set; }

        public static bool EnableStop { get; set; }

        public static bool EnableCondition { get; set; }

        public static bool IsOpenCongditionSet { get; set; }

        public static bool EnableOption { get; set; }
    }
}
