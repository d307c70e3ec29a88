// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 页面名称
    /// </summary>
    public static class PageNames
    {
        public const string QuotationPage = "QuotationPage";
        public const string MultiStockPage = "MultiStockPage";
        public const string FavouritesPage = "FavouritesPage";
        public const string FuturesDiyPage = "FuturesDiyPage";
        public const string GlobalMarketPage = "GlobalMarketPage";
        public const string GlobalPage = "GlobalPage";

        private static readonly string[] _pages = { QuotationPage, MultiStockPage, FavouritesPage, FuturesDiyPage, GlobalMarketPage, GlobalPage };

        /// <summary>页面在窗口配置里的序号; 不认识的页面返回 -1</summary>
        public static int GetPageIndex(string pageName)
        {
            return System.Array.IndexOf(_pages, pageName);
        }
    }
}
