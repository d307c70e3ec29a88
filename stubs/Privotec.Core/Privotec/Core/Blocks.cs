// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    /// <summary>
    /// 程序用到的板块
    /// </summary>
    public static class Blocks
    {
        public static readonly Block bad = new Block(string.Empty, string.Empty);
        public static readonly Block jalsavan_hs_bk_gn = new Block(nameof(jalsavan_hs_bk_gn), "沪深概念板块");
        public static readonly Block index_futures = new Block(nameof(index_futures), "股指期货");
        public static readonly Block country_futures = new Block(nameof(country_futures), "国债期货");
        public static readonly Block TasSecurities = new Block(nameof(TasSecurities), "TAS合约");
        public static readonly Block FuturesSummaryRank = new Block(nameof(FuturesSummaryRank), "期货综合排名");
    }
}
