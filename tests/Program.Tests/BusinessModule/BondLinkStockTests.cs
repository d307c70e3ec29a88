/*
 * Tests the BondLinkStock singleton, which links stocks to convertible bonds. The data is a
 * relation array whose rows carry BONDCODE, BONDMARKET, STOCKCODE, MARKETCODE, SSR, DQR and a ZGJ
 * price. The private DealWithData is called by reflection, and the private StockSecurites list is
 * read back the same way. Both tests call Clear first because the instance is shared, and the
 * first test clears again at the end.
 */
using System.Collections.Generic;
using System.Reflection;
using Privotec.BusinessModule;
using Privotec.Core;
using Xunit;

namespace Program.Tests.BusinessModule
{
    [Collection(BusinessModuleCollection.Name)]
    public class BondLinkStockTests
    {
        /// <summary>
        /// Stock 600036 has two live bonds, 113001 listed 2024-01-02 and 113009 listed 2024-03-01.
        /// The bond for 000002 has a DQR in 2001, and the bond for 000003 has an empty ZGJ.
        /// </summary>
        private const string Relation = @"[
 {""SSR"":""2024-01-02"",""DQR"":""2099-01-01"",""ZGJ"":""12.5"",""BONDCODE"":""113001"",""STOCKCODE"":""600036"",""BONDMARKET"":""ShanghaiBond"",""MARKETCODE"":""ShanghaiStockA""},
 {""SSR"":""2024-03-01"",""DQR"":""2099-01-01"",""ZGJ"":""10"",""BONDCODE"":""113009"",""STOCKCODE"":""600036"",""BONDMARKET"":""ShanghaiBond"",""MARKETCODE"":""ShanghaiStockA""},
 {""SSR"":""2020-01-02"",""DQR"":""2001-01-01"",""ZGJ"":""8"",""BONDCODE"":""127001"",""STOCKCODE"":""000002"",""BONDMARKET"":""ShenzhenBond"",""MARKETCODE"":""ShenzhenStockA""},
 {""SSR"":""2020-01-02"",""DQR"":""2099-01-01"",""ZGJ"":"""",""BONDCODE"":""127002"",""STOCKCODE"":""000003"",""BONDMARKET"":""ShenzhenBond"",""MARKETCODE"":""ShenzhenStockA""}
]";

        /// <summary>
        /// GetStockList fetches relation.json and hands it to DealWithData; GetStockList also names
        /// WPF's Application (to raise the change event on the UI thread), so it cannot be JIT-compiled
        /// here and the answer is handed to DealWithData directly.
        /// </summary>
        [Fact]
        public void Relation_answer_links_each_stock_to_its_latest_live_bond_and_back()
        {
            BondLinkStock.instance.Clear();
            typeof(BondLinkStock).GetMethod("DealWithData", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(BondLinkStock.instance, new object[] { Relation });
            var stocks = (List<Security>)typeof(BondLinkStock).GetField("StockSecurites", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(BondLinkStock.instance);

            var stock = new Security("ShanghaiStockA", "600036");
            var latestBond = new Security("ShanghaiBond", "113009");
            // Only 600036 survives: the rows for 000002 and 000003 are dropped, and 600036 is
            // listed once even though two rows name it.
            Assert.Equal(new[] { stock }, stocks);
            Assert.True(BondLinkStock.instance.IsLinkedSecurity(stock));
            // 113009 wins over 113001 because its SSR is later, so ZGJG is 10 from its own row,
            // not 12.5.
            Assert.Equal(latestBond, BondLinkStock.instance.GetLinkedSecurity(stock).security);
            Assert.Equal(10, BondLinkStock.instance.GetLinkedSecurity(stock).ZGJG);
            // The link works in both directions: looking up the bond gives the stock.
            Assert.Equal(stock, BondLinkStock.instance.GetLinkedSecurity(latestBond).security);
            // expired (DQR in the past) and priceless rows are dropped
            Assert.False(BondLinkStock.instance.IsLinkedSecurity(new Security("ShenzhenStockA", "000002")));
            Assert.False(BondLinkStock.instance.IsLinkedSecurity(new Security("ShenzhenStockA", "000003")));
            BondLinkStock.instance.Clear();
        }

        [Fact]
        public void Unlinked_stock_or_bond_gives_an_empty_link()
        {
            BondLinkStock.instance.Clear();

            // With nothing loaded after Clear, a lookup from either side gives a link whose
            // security is BadSecurity rather than null.
            Assert.Equal(Security.BadSecurity, BondLinkStock.instance.GetLinkedSecurity(new Security("ShanghaiStockA", "600000")).security);
            Assert.Equal(Security.BadSecurity, BondLinkStock.instance.GetLinkedSecurity(new Security("ShanghaiBond", "113001")).security);
        }
    }
}
