// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.Base
{
    /// <summary>资金</summary>
    public class AssetInfo
    {
        public double Balance { get; set; }

        public double Available { get; set; }

        public double Margin { get; set; }
    }
}
