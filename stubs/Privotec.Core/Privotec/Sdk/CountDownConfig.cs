// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// K线倒计时设置
    /// </summary>
    public class CountDownConfig
    {
        public bool CountDownStatus { get; set; }
    }
}
