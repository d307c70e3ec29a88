// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 行情页面布局的键
    /// </summary>
    public static class QuotationLayoutKeys
    {
        public const string @global = "global";
        public const string Block = "Block";
        public const string Bonds = "Bonds";
        public const string Exchange = "Exchange";
        public const string Fund = "Fund";
        public const string GoldSpot = "GoldSpot";
        public const string INDEX = "INDEX";
        public const string IndexFuture = "IndexFuture";
        public const string LondonGold = "LondonGold";
        public const string NewThreeBoard = "NewThreeBoard";
        public const string NewThreeBoardIndex = "NewThreeBoardIndex";
        public const string NewThreeBoardT = "NewThreeBoardT";
        public const string SHSZ = "SHSZ";
        public const string UK = "UK";
        public const string USA = "USA";
        public const string YesterdayUpperBlock = "YesterdayUpperBlock";
        public const string hongkong = "hongkong";
    }
}
