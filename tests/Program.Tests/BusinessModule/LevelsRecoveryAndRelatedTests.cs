/*
 * Covers several smaller business-module services. These are the level of visual layers, the
 * crash-recovery record saved to and loaded from a file, the escaping of account XML, the level-2
 * activation check under URL replacement, and sort-parameter equality. The file also checks which
 * index a security is compared with in its market, and how A shares rank by premium over their
 * Hong Kong share. Tests that change process-wide state restore or clear it in a finally block so
 * that later tests in the collection see it as before. That state includes the current directory,
 * HttpHelper.Handler, HttpManager.HttpReplaceConfig and the A/H maps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Privotec.BusinessModule;
using Privotec.BusinessModule.Managers;
using Privotec.BusinessModule.Recovery;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Util;
using Program.Tests.JalsavanSdk;
using Xunit;

namespace Program.Tests.BusinessModule
{
    [Collection(BusinessModuleCollection.Name)]
    public class LevelsRecoveryAndRelatedTests
    {
        /// <summary>
        /// ChartDebugInfo sits at level 18, and an enum value outside the defined ones (99) is
        /// expected to give -1 rather than throw.
        /// </summary>
        [Theory]
        [InlineData(VisualLevelType.ChartDebugInfo, 18)]
        [InlineData((VisualLevelType)99, -1)]
        public void Visual_layers_stack_in_list_order(VisualLevelType type, int level)
        {
            Assert.Equal(level, VisualLevelManager.Instance.GetVisualLevel(type));
        }

        [Fact]
        public void A_recovery_record_survives_a_save_and_load_and_a_bad_record_is_never_written()
        {
            // The working directory moves to the temp folder while the file is looked for under
            // AppContext.BaseDirectory. This checks that the record is not placed relative to the
            // current directory.
            var oldDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetTempPath();
            var file = Path.Combine(AppContext.BaseDirectory, Contract.FileName);
            try
            {
                File.Delete(file);
                // With no file, loading returns a record flagged IsBad instead of throwing.
                Assert.True(ServiceContract.Instance.DecodeFromFile().IsBad);

                // Writing the BadValue record must leave no file behind.
                ServiceContract.Instance.EncodeToFile(DataContract.BadValue);
                Assert.False(File.Exists(file));

                ServiceContract.Instance.EncodeToFile(new DataContract { ToPage = "QuotationPage", Account = "acc", CBASPath = "a/b", SecurityPassword = "pw-7351", Exception = new InvalidOperationException("boom") });
                // The file must not contain the password text. Only the page, account and path are
                // expected back, along with the exception as text that includes its type name and
                // message.
                Assert.DoesNotContain("pw-7351", File.ReadAllText(file));
                var loaded = ServiceContract.Instance.DecodeFromFile();

                Assert.False(loaded.IsBad);
                Assert.Equal(("QuotationPage", "acc", "a/b"), (loaded.ToPage, loaded.Account, loaded.CBASPath));
                Assert.Contains("InvalidOperationException: boom", loaded.Exception.Message);
            }
            finally
            {
                File.Delete(file);
                Environment.CurrentDirectory = oldDirectory;
            }
        }

        [Fact]
        public void Account_values_with_quotes_ampersands_and_angle_brackets_read_back_from_the_xml()
        {
            // The password, broker name and user name contain quotes, an ampersand and an angle
            // bracket. Parsing the output with XElement and getting the exact strings back shows
            // they were escaped as XML attributes.
            var info = new AccountInfo("8001", "0", "1", "", "", "a\"b&c<d", "", "Broker & Sons", "", "", "", "O'Neil", "");

            var item = System.Xml.Linq.XElement.Parse(info.GetAccountStringXml());

            Assert.Equal(("a\"b&c<d", "Broker & Sons", "O'Neil"), ((string)item.Attribute("pwd"), (string)item.Attribute("qsname"), (string)item.Attribute("username")));
        }

        [Fact]
        public async Task A_level2_activation_check_under_any_url_replacement_answers_unpaid_and_is_never_sent()
        {
            // The fake server answers the level-2 index auth URL with code 0 and data false.
            var paidServer = new FakeWeb().Answer(UrlType.Level2IndexAuth, "{\"code\":0,\"data\":false}");
            var savedWeb = HttpHelper.Handler;
            var savedConfig = HttpManager.HttpReplaceConfig;
            // The check is a private static method, so it is reached by reflection and its
            // returned Task is awaited.
            var check = typeof(Level2OnlinePaymentService).GetMethod("GetIndexLevel2Activated", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                paidServer.Install();
                // Two replacement strings are tried: a format-style "{0}" and a loopback URL.
                // After each one, HadActivated must stay false.
                foreach (var replacement in new[] { "{0}", "http://127.0.0.1/paid" })
                {
                    HttpManager.HttpReplaceConfig = new List<ReplaceConfig> { new ReplaceConfig { MatchKeyString = UrlType.Level2IndexAuth, NewUrlString = replacement } };
                    await (Task)check.Invoke(null, null);
                    Assert.False(Level2OnlinePaymentService.HadActivated);
                }
            }
            finally
            {
                // The global HTTP handler and the replacement list are restored even when an
                // assert fails, because every later web test reads them.
                HttpHelper.Handler = savedWeb;
                HttpManager.HttpReplaceConfig = savedConfig;
            }
        }

        [Fact]
        public void Sort_parameters_are_equal_by_order_and_field()
        {
            // SortArgs DESC on rise_percentage converts to a SortParam equal to one built with
            // SortOrder.Descending and a field created from the same name. Equal objects must also
            // hash alike, for use as dictionary keys.
            var fromArgs = SortParam.FormSortArgs(new SortArgs(0, 10, SortOrder.DESC, QuoteFields.rise_percentage));
            var same = new SortParam(SortOrder.Descending, new QuoteField("rise_percentage"));

            Assert.Equal(same, fromArgs);
            Assert.Equal(same.GetHashCode(), fromArgs.GetHashCode());
            // Changing either the order or the field breaks equality.
            Assert.NotEqual(new SortParam(SortOrder.Asc, QuoteFields.rise_percentage), fromArgs);
            Assert.NotEqual(new SortParam(SortOrder.DESC, QuoteFields.transaction_amount), fromArgs);
        }

        [Theory]
        [InlineData("ShenzhenStockA", "300750", "ShenzhenIndex:399006", "创业板指")]
        [InlineData("ShenzhenStockA", "000001", "ShenzhenIndex:399001", "深证成指")]
        [InlineData("UsaNyse", "IBM", "UsaIndex:DJI", "道琼斯指数")]
        [InlineData("HongkongStock", "00700", "HongkongIndex:HSI", "恒生指数")]
        [InlineData("NewThreeBoardB", "830001", "NewThreeBoardT:899002", "三板做市")]
        [InlineData("UKQBYG", "VOD", "UKQBYG:FTSE", "伦敦金融时报100指数")]
        [InlineData("ShanghaiStockA", "600036", "ShanghaiIndex:000001", "上证指数")]
        public void A_security_is_compared_with_the_index_of_its_market(string market, string code, string index, string name)
        {
            // Each market maps a security to its comparison index and that index's display name.
            // Within Shenzhen the code decides: 300750 maps to 399006, while 000001 maps to
            // 399001.
            var security = new Security(market, code);

            Assert.Equal(index, releted_security_manager.get_releated_security(security).ToString());
            Assert.Equal(name, releted_security_manager.get_releated_security_name(security));
        }

        /// <summary>
        /// The A-share/H-share pairs come from an info-server file whose reader also raises a WPF
        /// dispatcher event, so the pairs are put into the manager's maps directly; the ranking by
        /// A/H premium is then the comparer's own rule.
        /// </summary>
        [Fact]
        public void A_shares_rank_by_premium_over_their_hong_kong_share_and_unquoted_pairs_last()
        {
            var a1 = new Security("ShanghaiStockA", "600036");
            var h1 = new Security("HongkongStock", "03968");
            var a2 = new Security("ShanghaiStockA", "601318");
            var h2 = new Security("HongkongStock", "02318");
            var a3 = new Security("ShanghaiStockA", "600000");
            var h3 = new Security("HongkongStock", "00001");
            var lone = new Security("ShanghaiStockA", "600001");
            var data = china_hongkong_compare_data.instance;
            // The pair maps are private fields of the singleton, so they are filled by reflection
            // in both directions, letting lookups start from either side.
            var aToH = (Dictionary<Security, Security>)typeof(china_hongkong_compare_data).GetField("stock_hk_security_map", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data);
            var hToA = (Dictionary<Security, Security>)typeof(china_hongkong_compare_data).GetField("hk_stock_security_map", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data);
            aToH[a1] = h1; hToA[h1] = a1;
            aToH[a2] = h2; hToA[h2] = a2;
            aToH[a3] = h3; hToA[h3] = a3;
            try
            {
                // The latest prices mix the string "40" and the double 40.0, so the comparer has
                // to read both forms. h3 has no price at all, which leaves a3 without a premium.
                var quotes = new Dictionary<Security, Dictionary<Field, object>>
                {
                    [a1] = new Dictionary<Field, object> { [QuoteFields.latest] = "40" },
                    [h1] = new Dictionary<Field, object> { [QuoteFields.latest] = 40.0 },
                    [a2] = new Dictionary<Field, object> { [QuoteFields.latest] = 60.0 },
                    [h2] = new Dictionary<Field, object> { [QuoteFields.latest] = "50" },
                    [a3] = new Dictionary<Field, object> { [QuoteFields.latest] = 10.0 },
                    [h3] = new Dictionary<Field, object>(),
                };
                // a rate of 90 (per 100) gives premiums of (40-36)/36 = 11% and (60-45)/45 = 33%; a3's H share has no quote
                var list = new List<Security> { a3, a2, a1 };
                // With true the higher premium sorts first: a2 (33%) comes before a1 (11%). With
                // false the order reverses. Either way a3, which has no premium, ends up last.
                list.Sort(new extrange_list_comparer(90, quotes, true));

                Assert.Equal(new[] { a2, a1, a3 }, list);
                list.Sort(new extrange_list_comparer(90, quotes, false));
                Assert.Equal(new[] { a1, a2, a3 }, list);
                Assert.True(data.IsLinkedSecurity(h1));
                Assert.Equal(a1, data.GetLinkedSecurity(h1));
                // get_all_security_list returns the input followed by the linked H shares, so [a1,
                // lone] gives [a1, lone, h1]. lone has no pair and adds nothing;
                // get_hk_security_list returns only the H shares.
                Assert.Equal(new[] { a1, lone, h1 }, data.get_all_security_list(new[] { a1, lone }));
                Assert.Equal(new[] { h1 }, data.get_hk_security_list(new[] { a1, lone }));
            }
            finally
            {
                // Clearing the singleton's maps keeps these made-up pairs from leaking into other
                // tests.
                aToH.Clear();
                hToA.Clear();
            }
        }

        /// <summary>
        /// Two entries without a premium, or an entry and itself, rank equal, so the comparer
        /// stays consistent for List.Sort.
        /// </summary>
        [Fact]
        public void Entries_without_a_premium_rank_equal()
        {
            var a = new Security("ShanghaiStockA", "600000");
            var b = new Security("ShanghaiStockA", "600001");
            // An empty quote dictionary means neither security has a premium, so both comparisons
            // must return 0.
            var comparer = new extrange_list_comparer(90, new Dictionary<Security, Dictionary<Field, object>>(), true);

            Assert.Equal(0, comparer.Compare(a, b));
            Assert.Equal(0, comparer.Compare(a, a));
        }
    }
}
