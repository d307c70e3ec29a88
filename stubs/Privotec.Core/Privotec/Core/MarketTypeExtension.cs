// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>市场分类. 这里的市场表只分国内期货/期权/套利/DIY套利等, 没有外汇市场</summary>
    public static class MarketTypeExtension
    {
        public static bool IsHomeFutures(Market market) => market != null && market.IsHomeFutures();

        /// <summary>期货类但不是国内期货(即套利合约)</summary>
        public static bool IsNotHomeFutures(Market market) => market != null && market.IsArbitrageMarket();

        public static bool IsOption(Market market) => market != null && market.IsOption();

        public static bool IsForeignExchange(Market market) => false;

        public static bool IsDiyArbitrageMarket(Market market) => market != null && market.IsDiyArbitrageMarket();
    }
}
