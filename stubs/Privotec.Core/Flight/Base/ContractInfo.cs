// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>
    /// 交易合约信息
    /// </summary>
    public class ContractInfo
    {
        public string Symbol { get; set; }

        public string ContractName { get; set; }

        public ProductClass ProductClass { get; set; } = ProductClass.ProdClassFuture;

        public double PricStep { get; set; }

        public double Lots { get; set; }

        public Exchange_F Exchange { get; set; }
    }
}
