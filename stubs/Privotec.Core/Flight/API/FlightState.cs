// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.API
{
    /// <summary>交易模块的登录进度</summary>
    public enum FlightState
    {
        None,
        LoginSuccess,
        Prepared,
        Online,
        Offline,
    }
}
