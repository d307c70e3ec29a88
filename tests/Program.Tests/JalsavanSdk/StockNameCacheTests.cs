/*
 * Fills StockNameCache with a known table and checks its lookups, difference updates, option code
 * mapping and the handling of quotes in query text. WriteAll opens the connection, rebuilds the
 * tables, places two market blocks in DataCache and inserts them, and every test here prepares the
 * cache through it. A difference update goes through DiffDataCache and InsertDiffData for the
 * listed markets, where an empty name removes a code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Jalsavan.Sdk.StockNameQuery;
using Privotec.Core;
using Privotec.Core.DataModel;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class StockNameCacheTests : SdkStaticsTest
    {
        /// <summary>
        /// Wraps one ini section of code-to-name pairs for a single market. The section defaults to
        /// name_64_67, and option rows pass option_65_70 instead.
        /// </summary>
        private static StockNameData Data(StockNameDataTag tag, StockNameSize size, Market market, Dictionary<string, string> names, string section = "name_64_67")
        {
            return new StockNameData
            {
                DataTag = tag,
                DataSize = size,
                ini_dictionary = new Dictionary<string, Dictionary<string, string>> { { section, names } },
                Markets = new List<Market> { market },
            };
        }

        /// <summary>Writes a fresh full table: rebar and copper futures, one sugar option.</summary>
        internal static StockNameCache WriteAll()
        {
            var cache = StockNameCache.Instance;
            cache.OpenConnection();
            cache.RebuildDBData();
            cache.DataCache = new List<StockNameData[]>
            {
                new[] { Data(StockNameDataTag.STOCK, StockNameSize.STOCK_ALL, Markets.ShangHaiFutures, new Dictionary<string, string> { { "rb2605", "螺纹钢2605" }, { "cu2605", "沪铜2605" }, { "ConfigVer", "1" } }) },
                new[] { Data(StockNameDataTag.STOCK, StockNameSize.STOCK_ALL, Markets.ZZOption, new Dictionary<string, string> { { "90001", "白糖705购6000|SR705C6000@CZCE" } }, "option_65_70") },
            };
            cache.InsertAllData();
            return cache;
        }

        [Fact]
        public async Task Written_names_are_found_by_code_name_and_pinyin()
        {
            var cache = WriteAll();

            // LWG matches the pinyin initials of rebar's name and finds that row alone.
            DataTable byPinyin = await cache.AsyncQueryByKey("LWG");
            Assert.Equal("rb2605", Assert.Single(byPinyin.Rows.Cast<DataRow>())["CODE"]);
            // 2605 matches inside the codes, giving both futures with rb2605 first.
            DataTable byCode = await cache.AsyncQueryByKey("2605");
            Assert.Equal("rb2605", byCode.Rows[0]["CODE"]);
            Assert.Equal(2, byCode.Rows.Count);
            Assert.Equal("沪铜2605", cache.GetSecurityName("cu2605"));
            Assert.Equal(new Security(Markets.ShangHaiFutures, "rb2605"), await cache.AsyncGetSecurityByCode("rb2605"));
            // An unknown code gives Security.BadSecurity rather than null.
            Assert.Equal(Security.BadSecurity, await cache.AsyncGetSecurityByCode("xx0000"));
            Assert.Single((await cache.AsyncQueryByMarkets(new List<Market> { Markets.ZZOption })).Rows);
            // Key 90001 maps to SR705C6000, the part between the pipe and the @. A futures
            // security without an option part maps to its own code.
            Assert.Equal("SR705C6000", await cache.AsyncGetOptionCodeByKey(new Security(Markets.ZZOption, "90001")));
            Assert.Equal("rb2605", cache.GetOptionCodeByKey(new Security(Markets.ShangHaiFutures, "rb2605")));
        }

        [Fact]
        public void A_difference_update_adds_and_removes_names_and_stamps_the_market_version()
        {
            var cache = WriteAll();
            cache.DiffDataCache = new List<StockNameData[]>
            {
                new[] { Data(StockNameDataTag.STOCK, StockNameSize.STOCK_DIFF, Markets.ShangHaiFutures, new Dictionary<string, string> { { "cu2605", "" }, { "rb2610", "螺纹钢2610" } }) },
            };
            cache.InsertDiffData(new List<Market> { Markets.ShangHaiFutures });

            // The empty name for cu2605 deletes its row, while rb2610 is added with its name.
            Assert.Equal(0, cache.GetStockByCode("cu2605").Rows.Count);
            Assert.Equal("螺纹钢2610", cache.GetSecurityName("rb2610"));
            var version = cache.GetMarketConfigVer(Markets.ShangHaiFutures.ToString(), StockNameDataTag.STOCK.ToString());
            // The market version is stamped as today's yyyyMMdd plus an underscore, replacing the
            // ConfigVer of 1 from the full table.
            Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd") + "_", version.Rows[0]["CONFIGVER"].ToString());
        }

        [Fact]
        public void An_option_name_without_its_exchange_part_keeps_the_option_code()
        {
            var cache = WriteAll();
            cache.DiffDataCache = new List<StockNameData[]>
            {
                new[] { Data(StockNameDataTag.STOCK, StockNameSize.STOCK_DIFF, Markets.ZZOption, new Dictionary<string, string> { { "90002", "白糖705沽6000|SR705P6000" } }, "option_65_70") },
            };
            cache.InsertDiffData(new List<Market> { Markets.ZZOption });

            // Without the @ exchange part, the mapping returns the key itself, 90002, instead of
            // SR705P6000.
            Assert.Equal("90002", cache.GetOptionCodeByKey(new Security(Markets.ZZOption, "90002")));
        }

        [Fact]
        public void A_query_with_quotes_is_taken_as_text()
        {
            var cache = WriteAll();

            // The quotes are read as part of the code, so the OR text matches no row instead of
            // every row.
            Assert.Equal(0, cache.GetStockByCode("x' OR '1'='1").Rows.Count);
            Assert.True(cache.CheckIfNeedAllData());
        }
    }
}
