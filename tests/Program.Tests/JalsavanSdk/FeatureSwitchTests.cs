/*
 * Runs four server-switched SDK features against one FakeWeb: the operation config, the
 * delayed-variety list, the option kinds and the sensitive-word check. Each manager asks the path
 * its UrlType maps to, so only the answered paths succeed and every other request fails as a
 * refused connection. The second test answers the config path with a non-zero code and expects the
 * arbitrage quote feature to count as enabled.
 */
using System.Linq;
using System.Threading.Tasks;
using Flight.Base;
using Jalsavan.Sdk;
using Jalsavan.Sdk.DiyArbitrage;
using Privotec.Core;
using Privotec.Util;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class FeatureSwitchTests : SdkStaticsTest
    {
        [Fact]
        public async Task Switches_from_the_server_answer_turn_features_on_and_off()
        {
            var web = new FakeWeb()
                .Answer(UrlType.OperationConfigUrl, "{\"code\":\"0\",\"msg\":\"\",\"data\":[{\"DisplayName\":\"自定义套利行情\",\"Type\":\"DiyArbitrageQuote\",\"IsAvailable\":0,\"Value\":\"\"}]}")
                .Answer(UrlType.Http_LevelDelayedList, "{\"code\":\"0\",\"data\":[{\"market\":\"ShangHaiFutures\",\"delayed_time\":\"15\",\"list\":[{\"quote_variety\":\"rb\"}]}]}")
                .Answer(UrlType.OptionKindDictionaryUrl, "{\"code\":\"0\",\"data\":[{\"link_code\":\"IF2606\",\"link_name\":\"IO\",\"market_code\":\"IndexFuture\",\"display_name\":\"沪深300期权\"}]}")
                .Answer(UrlType.SecurityCheckAccess, "{\"status_code\":\"0\",\"data\":{\"result\":false}}")
                .Install();

            // Loads the config from the answered path. The IsAvailable of 0 in that answer is what
            // makes the arbitrage quote check below report false.
            await OperationManager.Getinstance().InitOperationUrl();
            Assert.Equal(0, (await OperationManager.Getinstance().GetOperationConfig(FutureOperationType.DiyArbitrageQuote)).IsAvailable);
            Assert.False(await DiyArbitrageHelper.IsArbitrageQuoteEnable());

            // Only rb on ShangHaiFutures is listed as delayed, with 15. rb2605 matches through its
            // variety letters, while cu on the same market and rb on DaLianFutures both miss, so
            // ContainsDelayVariety is false.
            Assert.True(await DelayVarietyManager.Instance.IsDelayVariety(new Security(Markets.ShangHaiFutures, "rb2605")));
            Assert.Equal("15", await DelayVarietyManager.Instance.CheckIfDelayedKind(new Security(Markets.ShangHaiFutures, "rb2605")));
            Assert.False(await DelayVarietyManager.Instance.ContainsDelayVariety(new[] { new Security(Markets.ShangHaiFutures, "cu2605"), new Security(Markets.DaLianFutures, "rb2605") }.ToList()));

            await OptionKindClass.Getinstance().ReInitOptionKind();
            Assert.Equal("IO", Assert.Single(OptionKindClass.Getinstance().OptionKinds).link_name);
            // Only the IF2606 link code was answered, so IH2606 finds no entry and maps to
            // BadExchange.
            Assert.Equal(Exchange_F.IFE, QuerySupport.GetStockIndexExchange("IF2606"));
            Assert.Equal(Exchange_F.BadExchange, QuerySupport.GetStockIndexExchange("IH2606"));

            // The check's answer carries result false. The recorded request bodies are then
            // searched for the AppID field the SDK posted.
            Assert.False(await SecurityCheckAccess.SensitiveWordCheckAsync(SecurityCheckAccessEnum.DrawLineText, "文字"));
            Assert.Contains(web.Posted, body => body.Contains("\"AppID\":508"));
        }

        [Fact]
        public async Task A_refused_switch_answer_leaves_features_on()
        {
            // A code of 1 is a refused answer, so no config is kept. The lookup gives null, and a
            // missing config leaves the feature on.
            new FakeWeb().Answer(UrlType.OperationConfigUrl, "{\"code\":\"1\",\"msg\":\"busy\"}").Install();

            await OperationManager.Getinstance().InitOperationUrl();

            Assert.Null(await OperationManager.Getinstance().GetOperationConfig(FutureOperationType.DiyArbitrageQuote));
            Assert.True(await DiyArbitrageHelper.IsArbitrageQuoteEnable());
        }
    }
}
