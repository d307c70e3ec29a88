/*
 * Tests how IndicatorConfigManager chooses the candle, trend and tick indicator sets shown on each
 * quotation page. Each test signs in a fresh random account, then writes or deletes that account's
 * settings ini, queries the manager and removes the files. The tests expect this order of
 * precedence: a page's own section first, then the file's [Default] section, then the built-in set
 * for that kind of page. A choice that had to be built this way is written back to the file. A new
 * account per test keeps one test's stored settings from feeding another's results.
 */
using System;
using System.IO;
using Privotec.BusinessModule;
using Privotec.Core;
using Privotec.Sdk;
using Xunit;

namespace Program.Tests.BusinessModule
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, never in parallel, so the
    /// signed-in account and the static indicator caches these tests change are not raced by the
    /// other business-module test classes.
    /// </summary>
    [Collection(BusinessModuleCollection.Name)]
    public class IndicatorConfigManagerTests
    {
        /// <summary>The file the program reads: users\account\index_setting\index_show_futures.ini under the base directory.</summary>
        private static string SignInWithSettings(string account, string ini)
        {
            BusinessModuleCollection.SignIn(account);
            var path = IndicatorConfig.GetIndicatorShowFilePath(account);
            // A null ini stands for "no stored choice", so the file is removed and the manager has
            // to fall back to defaults.
            if (ini == null)
            {
                File.Delete(path);
            }
            else
            {
                // A new account has no index_setting folder yet, and WriteAllText needs it to
                // exist; CreateDirectory does nothing when the folders are already there.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, ini);
            }
            return path;
        }

        /// <summary>Removes the settings file (and, where backslashes are separators, the account's folder).</summary>
        private static void Cleanup(string path)
        {
            File.Delete(path);
            // Two GetDirectoryName steps climb from the ini file past its index_setting folder to
            // the account folder. The length check stops a recursive delete from reaching
            // AppContext.BaseDirectory or anything above it when the path did not split into those
            // folders.
            var accountDir = Path.GetDirectoryName(Path.GetDirectoryName(path));
            if (accountDir != null && accountDir.Length > AppContext.BaseDirectory.Length && Directory.Exists(accountDir))
            {
                Directory.Delete(accountDir, true);
            }
        }

        /// <summary>
        /// "bm" plus the first 8 hex digits of a GUID gives a 10-character account name such as
        /// "bm3f2a9c1d", so every test gets a settings path of its own.
        /// </summary>
        private static string NewAccount() => "bm" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void The_users_choice_for_a_page_is_read_and_saved_back()
        {
            // The spaces and the empty entry in "Ma, Macd ,,Kdj" are expected to be trimmed and
            // dropped. The file is then rewritten as "Candle=Ma,Macd,Kdj", and the same list
            // appears in IndicatorConfig's page map.
            var path = SignInWithSettings(NewAccount(), "[SHSZ]\r\nCandle= Ma, Macd ,,Kdj\r\n");

            var set = IndicatorConfigManager.Instance.GetCandleIndicators(QuotationLayoutKeys.SHSZ);

            Assert.Equal(new[] { "Ma", "Macd", "Kdj" }, set);
            Assert.Equal(set, IndicatorConfig.Instance.PageNameToCandleIndicatorIdsDic[QuotationLayoutKeys.SHSZ]);
            Assert.Contains("Candle=Ma,Macd,Kdj", File.ReadAllText(path));
            Cleanup(path);
        }

        [Fact]
        public void A_page_without_its_own_section_uses_the_default_section()
        {
            // The file holds only a [Default] section, so the Block page has no section of its own
            // and inherits Boll.
            var path = SignInWithSettings(NewAccount(), "[Default]\r\nCandle=Boll\r\n");

            Assert.Equal(new[] { "Boll" }, IndicatorConfigManager.Instance.GetCandleIndicators(QuotationLayoutKeys.Block));
            Cleanup(path);
        }

        [Fact]
        public void Without_a_choice_the_futures_page_gets_the_futures_defaults_with_tas_volume_and_they_are_saved()
        {
            var path = SignInWithSettings(NewAccount(), null);

            var set = IndicatorConfigManager.Instance.GetCandleIndicators(QuotationLayoutKeys.IndexFuture);

            Assert.Contains(IndicatorIds.CandlePositionIndicatorId, set);
            Assert.Contains(IndicatorIds.CandleTASVolumeIndicatorId, set);
            Assert.DoesNotContain(IndicatorIds.CandleLgtMoneyIndicatorId, set);
            Assert.Contains("[IndexFuture]", File.ReadAllText(path));
            Cleanup(path);
        }

        [Fact]
        public void Without_a_choice_a_template_indicator_replaces_its_system_parent_in_the_china_defaults()
        {
            var path = SignInWithSettings(NewAccount(), null);
            // The cache must hold the template before the query so that MyMacd, whose parent is
            // MACD, can take MACD's place. The cache is reset right after the query, before any
            // assert can throw, so the template never leaks into later tests.
            IndicatorConfig.SetIndicatorCache(new[] { new IndicatorModel { IndicatorId = "MyMacd", ParentId = IndicatorIds.CandleMacdIndicatorId } });

            var set = IndicatorConfigManager.Instance.GetCandleIndicators(QuotationLayoutKeys.SHSZ);

            IndicatorConfig.SetIndicatorCache(null);
            Assert.Contains("MyMacd", set);
            Assert.DoesNotContain(IndicatorIds.CandleMacdIndicatorId, set);
            Assert.Contains(IndicatorIds.CandleOBVIndicatorId, set);
            Cleanup(path);
        }

        [Fact]
        public void Pages_without_a_choice_or_a_file_default_fall_back_to_their_fixed_sets()
        {
            // With no file at all, each page kind falls back to its own fixed set. An unknown page
            // name gets empty lists rather than an exception.
            var path = SignInWithSettings(NewAccount(), null);

            var block = IndicatorConfigManager.Instance.GetCandleIndicators(QuotationLayoutKeys.Block);
            Assert.Contains(IndicatorIds.CandleWuXianPuIndicatorId, block);
            Assert.DoesNotContain(IndicatorIds.CandleOBVIndicatorId, block);
            Assert.DoesNotContain(IndicatorIds.CandleVolumeIndicatorId, IndicatorConfigManager.Instance.GetCandleIndicators(QuotationLayoutKeys.Exchange));
            Assert.Contains(IndicatorIds.TrendBeatIndicatorId, IndicatorConfigManager.Instance.GetTrendIndicators(QuotationLayoutKeys.Exchange));
            Assert.Equal(new[] { IndicatorIds.TickIndicatorId, IndicatorIds.TickVolumeIndicatorId }, IndicatorConfigManager.Instance.GetTickIndicators(QuotationLayoutKeys.GoldSpot));
            Assert.Empty(IndicatorConfigManager.Instance.GetTickIndicators("NoSuchPage"));
            Assert.Empty(IndicatorConfigManager.Instance.GetCandleIndicators("NoSuchPage"));
            Cleanup(path);
        }
    }
}
