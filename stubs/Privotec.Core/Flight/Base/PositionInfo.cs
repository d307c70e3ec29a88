// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.Base
{
    /// <summary>持仓</summary>
    public class PositionInfo
    {
        public string Code { get; set; }

        public string Direction { get; set; }

        public int Volume { get; set; }

        public double OpenPrice { get; set; }

        public double Profit { get; set; }
    }
}
