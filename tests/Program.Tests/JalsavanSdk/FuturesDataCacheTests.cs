/*
 * Checks that FuturesWebDataHelper stores each valid web answer in FuturesDataBackupManager under
 * the name of its FuturesDataType. It returns that stored copy when the web answers with a
 * non-zero code or refuses the connection. A stored value that is not JSON is not served, so the
 * helper then gives null. A backup column is created on its first write, and the version call
 * returns the data only when the answer's code is 0.
 */
using System;
using System.Threading.Tasks;
using Jalsavan.Sdk.FuturePro;
using Privotec.Util;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class FuturesDataCacheTests : SdkStaticsTest
    {
        [Fact]
        public async Task Web_data_is_stored_by_type_and_served_from_the_cache_when_the_web_fails()
        {
            // A fresh Guid in the answer keeps it from matching anything an earlier run left in
            // the cache. An equal result can only come from this answer.
            var answer = "{\"code\":\"0\",\"data\":{\"result\":[]},\"stamp\":\"" + Guid.NewGuid() + "\"}";
            var url = HttpManager.GetReplaceUrl(UrlType.FuturesMainContract);
            new FakeWeb().Answer(UrlType.FuturesMainContract, answer).Install();

            Assert.Equal(answer, await FuturesWebDataHelper.GetFuturesDataAsStringAsync(url, FuturesDataType.MAINCONTRACT));
            Assert.Equal(answer, await FuturesDataBackupManager.Instance.QueryAsync(FuturesDataType.MAINCONTRACT.ToString()));

            new FakeWeb().Answer(UrlType.FuturesMainContract, "{\"code\":\"500\"}").Install();
            Assert.Equal(answer, await FuturesWebDataHelper.GetFuturesDataAsStringAsync(url, FuturesDataType.MAINCONTRACT));

            new FakeWeb().Install();
            Assert.Equal(answer, await FuturesWebDataHelper.GetFuturesDataAsStringAsync(url, FuturesDataType.MAINCONTRACT));
        }

        [Fact]
        public async Task Nothing_valid_on_the_web_or_in_the_cache_gives_null()
        {
            // Stored text that is not JSON counts as invalid. With the web refusing every path,
            // the helper has nothing valid left to return.
            await FuturesDataBackupManager.Instance.UpdateDataAsync(FuturesDataType.INDUSTRY.ToString(), "not json");
            new FakeWeb().Install();

            Assert.Null(await FuturesWebDataHelper.GetFuturesDataAsStringAsync(HttpManager.GetReplaceUrl(UrlType.FuturesVersion), FuturesDataType.INDUSTRY));
        }

        [Fact]
        public async Task A_new_data_column_is_added_on_first_write_and_an_unknown_one_reads_as_null()
        {
            // A random upper-case suffix gives a column name that no earlier run can have created,
            // so the first query truly finds nothing.
            var column = "EXTRA" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();

            Assert.Null(await FuturesDataBackupManager.Instance.QueryAsync(column));
            await FuturesDataBackupManager.Instance.UpdateDataAsync(column, "v1");
            Assert.Equal("v1", await FuturesDataBackupManager.Instance.QueryAsync(column));
        }

        [Fact]
        public async Task The_web_version_is_the_data_of_a_valid_answer_only()
        {
            new FakeWeb().Answer(UrlType.FuturesVersion, "{\"code\":\"0\",\"data\":\"v42\"}").Install();
            Assert.Equal("v42", await FuturesWebDataHelper.GetFuturesVersionAsync());

            new FakeWeb().Answer(UrlType.FuturesVersion, "{\"code\":\"1\",\"data\":\"v43\"}").Install();
            Assert.Null(await FuturesWebDataHelper.GetFuturesVersionAsync());
        }
    }
}
