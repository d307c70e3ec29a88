// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.FuturePro
{
    /// <summary>交易模块报来的一条未成交委托</summary>
    public class FutureRestingOrder
    {
        public string Code { get; set; }
        public string Volumn { get; set; }
        public string Direction { get; set; }
        public string PosSide { get; set; }
        public double Price { get; set; }
        public bool IsMoNi { get; set; }
    }
}
