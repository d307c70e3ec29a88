// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 作比较用的基准指数
    /// </summary>
    public static class releated_securites
    {
        public static readonly Security sh_index = new Security(Markets.ShanghaiIndex, new Code("000001"));
        public static readonly Security sz_index = new Security(Markets.ShenzhenIndex, new Code("399001"));
        public static readonly Security sz_cyb_market = new Security(Markets.ShenzhenIndex, new Code("399006"));
        public static readonly Security hongkong_index = new Security(Markets.HongkongIndex, new Code("HSI"));
        public static readonly Security usa_index = new Security(Markets.UsaIndex, new Code("DJI"));
        public static readonly Security three_board_make_market_index = new Security(Markets.NewThreeBoardT, new Code("899002"));
        public static readonly Security uk_market_index = new Security(Markets.UKQBYG, new Code("FTSE"));
    }
}
