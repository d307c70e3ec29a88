/*
 * Tests QuerySupport symbol and contract lookups, company list loading and the TAS contract list
 * against fakes. The name cache is filled through the StockNameCacheTests helper, web requests are
 * answered by FakeWeb, and quote server requests go through the DataCenter.Current.Server
 * delegate, which each test replaces. The constructor asserts that Varieties has loaded, which the
 * symbol lookups need.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Flight.Base;
using Jalsavan.Sdk;
using Jalsavan.Sdk.FuturePro;
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Util;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class ContractListTests : SdkStaticsTest
    {
        public ContractListTests()
        {
            Assert.True(Varieties.EnsureLoaded());
        }

        [Fact]
        public async Task Symbols_map_to_quote_securities_and_back()
        {
            // Fills the name cache with one Dalian option entry under code 80001. Its value holds
            // the display name, then the exchange symbol after "|", then the exchange after "@".
            var names = StockNameCacheTests.WriteAll();
            names.DataCache = new List<StockNameData[]>
            {
                new[]
                {
                    new StockNameData
                    {
                        DataTag = StockNameDataTag.STOCK,
                        DataSize = StockNameSize.STOCK_ALL,
                        ini_dictionary = new Dictionary<string, Dictionary<string, string>> { { "option_66_71", new Dictionary<string, string> { { "80001", "豆粕2605购3000|m2605-C-3000@DCE" } } } },
                        Markets = new List<Market> { Markets.DLOption },
                    },
                },
            };
            names.InsertAllData();
            new FakeWeb().Install();
            // FakeWeb is installed with no answers before the option codes are loaded from the
            // cache.
            await QuerySupport.LoadOptionCodesByMarketAsync();

            // A plain futures symbol resolves to its market without the option table.
            Assert.Equal(new Security(Markets.ShangHaiFutures, "rb2605"), QuerySupport.ConvertSymbolToSecurity("rb2605"));
            var option = QuerySupport.ConvertSymbolToSecurity("m2605-C-3000");
            Assert.Equal(new Security(Markets.DLOption, "80001"), option);
            // The option maps to the DLOption market code 80001, and the security maps back to its
            // exchange symbol.
            Assert.Equal("m2605-C-3000", QuerySupport.GetExchangeCode(option));
            Assert.True(QuerySupport.GetJALSAVANMarketCode(new Code_F("m2605-C-3000"), out var market, out var code));
            Assert.Equal(("DLOption", "80001"), (market, code));
            // Unknown and empty symbols give null, and GetJALSAVANMarketCode returns false for
            // them.
            Assert.Null(QuerySupport.ConvertSymbolToSecurity("zz999"));
            Assert.Null(QuerySupport.ConvertSymbolToSecurity(""));
            Assert.False(QuerySupport.GetJALSAVANMarketCode(new Code_F("zz999"), out _, out _));

            var contract = QuerySupport.ConvertSecurityToContractInfo(new Security(Markets.ZhengZhouFutures, "SR2705"));
            // SR2705 becomes the CZCE symbol SR705, with the name 白糖2705 and 10 as Lots. The
            // contract rb8888 has no contract info.
            Assert.Equal(("SR705", "白糖2705", 10d, Exchange_F.CZCE), (contract.Symbol, contract.ContractName, contract.Lots, contract.Exchange));
            Assert.Null(QuerySupport.ConvertSecurityToContractInfo(new Security(Markets.ShangHaiFutures, "rb8888")));

            // Only RequestRealtimeV2 gets a reply: one comma-separated line of market, code and
            // key=value fields.
            DataCenter.Current.Server = request => request.Name == "RequestRealtimeV2" ? Encoding.UTF8.GetBytes("DLOption,80001,option_expire_day=20260507,option_exercise_day=20260508") : null;
            var expiry = await QuerySupport.GetOptionExpireDay(new List<Code_F> { new Code_F("zz999"), new Code_F("m2605-C-3000") });
            // The unknown zz999 is skipped. The expiry for the option comes from
            // option_expire_day, 7 May, not from the exercise day.
            Assert.Equal(new DateTime(2026, 5, 7), expiry["m2605-C-3000"]);
        }

        /// <summary>
        /// Produces the form that InitCompany expects in the GetServerCompany data field: Base64 of
        /// AES-ECB ciphertext with PKCS7 padding.
        /// </summary>
        internal static string EncryptCompanies(string json)
        {
            var key = Encoding.UTF8.GetBytes("AES_KEY_PLACEHOLDER");
            // Array.Resize zero-pads or truncates the key bytes to exactly 24, an AES-192 key
            // length.
            Array.Resize(ref key, 24);
            using var aes = Aes.Create();
            aes.Key = key;
            return Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(json), PaddingMode.PKCS7));
        }

        [Fact]
        public async Task The_company_list_is_decrypted_sorted_and_filtered()
        {
            // Company 8001 has three counters. Counter 3 is hidden with is_show "false". Counter 2
            // has gateway 9, with is_fens "true", and gateway 8, hidden with is_show "0". Company
            // 8002 is hidden with is_show "0".
            var companies = "[{\"company_id\":\"8001\",\"company_name\":\"宏源期货\",\"app_id\":\"a1\",\"qs_id\":\"q1\",\"counter_list\":[" +
                "{\"counter_id\":2,\"sort_id\":1,\"counter_name\":\"二号\",\"counter_type\":\"CTP\",\"broker_id\":\"b2\",\"gateway_list\":[{\"gateway_id\":9,\"sort_id\":2,\"gateway_name\":\"电信\",\"trade_ip\":\"127.0.0.1:1\",\"is_fens\":\"true\"},{\"gateway_id\":8,\"sort_id\":1,\"gateway_name\":\"联通\",\"is_show\":\"0\"}]}," +
                "{\"counter_id\":1,\"sort_id\":1,\"counter_name\":\"一号\",\"counter_type\":\"OTHER\"}," +
                "{\"counter_id\":3,\"sort_id\":0,\"counter_name\":\"隐藏\",\"is_show\":\"false\"}]}," +
                "{\"company_id\":\"8002\",\"company_name\":\"不显示期货\",\"is_show\":\"0\"}]";
            // The FuturesVersion answer is a new random string on each run.
            new FakeWeb()
                .Answer(UrlType.FuturesVersion, "{\"code\":\"0\",\"data\":\"v" + Guid.NewGuid().ToString("N") + "\"}")
                .Answer(UrlType.GetServerCompany, "{\"code\":\"0\",\"data\":\"" + EncryptCompanies(companies) + "\"}")
                .Install();

            await QuerySupport.InitCompany();

            // Only the visible company is kept.
            var company = (Company)Assert.Single(CompanyCollection.Companies);
            Assert.Equal(("8001", "宏源期货", "H"), (company.CompanyID, company.CompanyName, company.Category));
            // Counters 1 and 2 both have sort_id 1. The expected order is 1 then 2, and hidden
            // counter 3 is gone.
            Assert.Equal(new[] { 1, 2 }, company.CounterList.Select(c => c.CounterID));
            var counter = company.CounterList[1];
            Assert.Equal(CounterType.CTP, counter.CounterType);
            var gateway = Assert.Single(counter.ApiInfos);
            // Only gateway 9 remains, and its is_fens "true" becomes IsFens true.
            Assert.Equal((9, true), (gateway.ApiID, gateway.IsFens));
        }

        [Fact]
        public async Task No_company_list_on_the_web_or_in_the_cache_is_an_error()
        {
            // The backup cache holds a reply with code "1", and the web has no answers, so
            // InitCompany has no list to use and throws.
            await FuturesDataBackupManager.Instance.UpdateDataAsync(FuturesDataType.COMPANIESDETAIL.ToString(), "{\"code\":\"1\"}");
            new FakeWeb().Install();

            await Assert.ThrowsAsync<Exception>(QuerySupport.InitCompany);
        }

        [Fact]
        public async Task Tas_contracts_come_from_the_quote_server_block()
        {
            // Only the TasSecurities block request gets a reply, with one "market,code" pair per
            // line.
            DataCenter.Current.Server = request => request.Name == "RequestSortedCollectionV2" && (string)request.Args[0] == Blocks.TasSecurities.id
                ? Encoding.UTF8.GetBytes("ShangHaiFutures,rb2605TAS\nDaLianFutures,i2605TAS")
                : null;

            var tas = await TasContractClass.Getinstance().GetCacheTasContractSecutiry();

            Assert.Equal(2, tas.Count);
            Assert.True(TasContractClass.Getinstance().IsTasContract(new Security(Markets.DaLianFutures, "i2605TAS")));
            // Membership is decided by the exact code, so i2605TAS counts and plain i2605 doesn't.
            Assert.False(TasContractClass.Getinstance().IsTasContract(new Security(Markets.DaLianFutures, "i2605")));
        }
    }
}
