// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>
    /// 品种类别; 同一类别的几个名称取同值
    /// </summary>
    public enum ProductClass
    {
        None = 0,
        ProdClassFuture = 1,
        ProductClassFutures = ProdClassFuture,
        Future = ProdClassFuture,
        ProdClassOption = 2,
        ProductClassExecOption = ProdClassOption,
        Option = ProdClassOption,
        ProdClassArbitrage = 3,
        ProductClassCombination = ProdClassArbitrage,
        Arbitrage = ProdClassArbitrage,
        TasContract = 4,
    }
}
