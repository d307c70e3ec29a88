// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.FuturePro
{
    /// <summary>交易模块报来的一条持仓</summary>
    public class FuturePosition
    {
        public string Code { get; set; }
        public double Volumn { get; set; }
        public string PosSide { get; set; }
        public double Cost { get; set; }
        public double ProfitFloat { get; set; }
        public bool IsMoNi { get; set; }
        public bool UseSettlementPrice { get; set; }
        public string Market { get; set; }
        public double Margin { get; set; }
    }
}
