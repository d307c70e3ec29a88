/*
 * Tests the account-analysis storage singletons: settlement rows and daily account records in the
 * database, and settings in the XML config file. Each database test builds a new account key with
 * a random eight-hex-digit suffix, so rows left on the shared instance by other tests or runs
 * don't match its queries. The config test writes its own file first and deletes it in a finally
 * block. The shared "JalsavanSdk statics" collection makes xUnit run these tests one at a time
 * with the other classes that touch the same statics.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Jalsavan.Sdk;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class AccountAnalyzeStorageTests : SdkStaticsTest
    {
        private static string NewAccountKey() => AccountAnalyzeDbManager.Instance.GetAccountKey("acc" + Guid.NewGuid().ToString("N").Substring(0, 8), "qs1", "wt1");

        [Fact]
        public async Task Settlement_rows_are_stored_encrypted_and_read_back_in_plain_text()
        {
            var db = AccountAnalyzeDbManager.Instance;
            var key = NewAccountKey();

            // Insert returns 1 for each new row. The two rows share a key and type but differ in
            // date, so neither replaces the other.
            Assert.Equal(1, db.Insert(SettlementType.Asset, new SettlementDBModel { AccountKey = key, Date = "20261217", Content = "{\"balance\":100}" }));
            Assert.Equal(1, db.Insert(SettlementType.Asset, new SettlementDBModel { AccountKey = key, Date = "20261218", Content = "{\"balance\":200}" }));

            // A query by a single date returns Content in its stored form, and it must differ from
            // the plain JSON. The range query below returns the decrypted text, in date order with
            // the 17th before the 18th.
            var stored = Assert.Single(db.Query(SettlementType.Asset, key, "20261218"));
            Assert.NotEqual("{\"balance\":200}", stored.Content);
            var read = db.Query(SettlementType.Asset, key, "20261201", "20261231");
            Assert.Equal(new[] { "{\"balance\":100}", "{\"balance\":200}" }, new[] { read[0].Content, read[1].Content });
            // ExistLocalCache takes only the part of the key before the first dash, together with
            // the same "qs1" and "wt1" ids that NewAccountKey used.
            Assert.True(db.ExistLocalCache(key.Split('-')[0], "qs1", "wt1", "20261218"));

            // Deleting by key removes the rows of every date, so a query with no date bounds
            // returns nothing.
            await db.DeleteAllAsync(key);
            Assert.Empty(db.Query(SettlementType.Asset, key));
        }

        [Fact]
        public void Saving_a_setting_that_an_older_file_lacks_keeps_the_other_settings()
        {
            // The file sits under users in the base directory. Its only element is LuaVersion, and
            // it has no AGREEMENT entry.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"users\AccountAnalyzeConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><AccountAnalyzeConfig><LuaVersion>7</LuaVersion></AccountAnalyzeConfig>");
            try
            {
                // Setting a key that the file lacks must add it without dropping LuaVersion, which
                // is still read back as "7".
                AccountAnalyzeConfig.Instance.SetValue(AccountAnalyzeConfig.AGREEMENT, "true");

                Assert.Equal("7", AccountAnalyzeConfig.Instance.GetValue(AccountAnalyzeConfig.LUAVERSION));
                Assert.Equal("true", AccountAnalyzeConfig.Instance.GetValue(AccountAnalyzeConfig.AGREEMENT));
            }
            finally
            {
                // The file is removed so that later tests start with no config file.
                File.Delete(path);
            }
        }

        [Fact]
        public void A_second_row_for_the_same_day_replaces_the_first()
        {
            var db = AccountAnalyzeDbManager.Instance;
            var key = NewAccountKey();

            db.Insert(SettlementType.TradeDetail, new SettlementDBModel { AccountKey = key, Date = "20261218", Content = "old" });
            db.Insert(SettlementType.TradeDetail, new SettlementDBModel { AccountKey = key, Date = "20261218", Content = "new" });

            // A query whose start and end dates are the same returns one row, holding the content
            // of the later insert.
            Assert.Equal("new", Assert.Single(db.Query(SettlementType.TradeDetail, key, "20261218", "20261218")).Content);
        }

        [Fact]
        public void An_account_is_stored_once_per_day()
        {
            var db = AccountAnalyzeDbManager.Instance;
            var key = NewAccountKey();
            var account = new SettlementAccount { AccountKey = key, Date = "20261218", AccountName = "张三", Currency = "CNY", ZhuBi = "逐日" };

            // InsertAccount returns 1 for a new account. It returns -1 both for a second insert of
            // the same key and date and for null.
            Assert.Equal(1, db.InsertAccount(account));
            Assert.Equal(-1, db.InsertAccount(account));
            Assert.Equal(-1, db.InsertAccount(null));
            Assert.Equal("张三", Assert.Single(db.QueryAccounts(key, "20261201", "20261231")).AccountName);
            // A range with no stored accounts yields null, not an empty list.
            Assert.Null(db.QueryAccounts(key, "20250101", "20250131"));
        }
    }
}
