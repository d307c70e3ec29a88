/*
 * Exercises the session state that NewProtocol, LoginStatus and DataService keep in statics:
 * sign-in, CRC-based file names, the per-market daily info cache, market initial replies after
 * login, the login lock and notification subscriptions. Each test sets DataCenter.Current.Server
 * to a function from a DataRequest to reply bytes, where null means no reply, and SdkStaticsTest
 * restores it afterwards. The market-changed tests subscribe to DataPool.MarketChangedEvent in try
 * and unsubscribe in finally, so later tests do not collect their events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Jalsavan.Sdk;
using Privotec.Core;
using Privotec.Core.Protocols;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class SessionHubTests : SdkStaticsTest
    {
        [Fact]
        public async Task The_login_steps_leave_the_user_token_and_paths_in_the_session_hub()
        {
            // The login steps run under LoginingLocker. Exchange takes it from 0 to 1 and asserts
            // nobody held it, and ResetLocker is expected to bring it back to 0.
            Assert.Equal(0, Interlocked.Exchange(ref LoginStatus.LoginingLocker, 1));
            NewProtocol.UserName = "trader01";
            NewProtocol.Password = "secret";
            // The token from AuthAsync is also given to NewProtocol.DataCenter, which the asserts
            // below show is the same object as DataCenter.Current.
            NewProtocol.CurrentToken = await AuthCenter.AuthAsync(NewProtocol.UserName, NewProtocol.Password);
            NewProtocol.DataCenter.UserToken = NewProtocol.CurrentToken;
            LoginStatus.ResetLocker();

            Assert.False(NewProtocol.CurrentToken.Info.IsBad);
            Assert.Equal("trader01", NewProtocol.CurrentToken.Info.Account);
            Assert.Same(DataCenter.Current, NewProtocol.DataCenter);
            Assert.Equal(0, LoginStatus.LoginingLocker);
            // The config, network and history paths are derived once the session is set, and only
            // their endings are checked.
            Assert.EndsWith(Path.Combine("users", "config"), NewProtocol.UserConfigFilePath);
            Assert.Equal(Path.Combine(NewProtocol.UserConfigFilePath, "Network.xml"), NewProtocol.NetWorkSettingFilePath);
            Assert.EndsWith(".dat", NewProtocol.UserHistoryPath);
            Assert.EndsWith("_FNew.dat", NewProtocol.UserHistoryMD5Path);
        }

        /// <summary>
        /// The name is the CRC16 as four upper-case hex digits plus .dat, or plus _FNew.dat when
        /// isNew is true. Empty text still gives a full four-digit name.
        /// </summary>
        [Theory]
        [InlineData("123456789", false, "374B.dat")]
        [InlineData("123456789", true, "374B_FNew.dat")]
        [InlineData("", false, "FFFF.dat")]
        public void File_names_are_the_crc16_of_the_gb2312_text(string text, bool isNew, string name)
        {
            Assert.Equal(name, NewProtocol.GetCrcString(text, isNew));
        }

        [Fact]
        public void Chinese_text_is_named_by_its_gb2312_bytes()
        {
            var gb = Encoding.GetEncoding("GB2312").GetBytes("行情");
            // The same text hashed as UTF-8 bytes gives a different CRC, so names depend on GB2312
            // being registered by SdkStaticsCollection.
            Assert.Equal(NewProtocol.get_CRC16_C(gb) + ".dat", NewProtocol.GetCrcString("行情"));
            Assert.NotEqual(NewProtocol.get_CRC16_C(Encoding.UTF8.GetBytes("行情")), NewProtocol.get_CRC16_C(gb));
        }

        [Fact]
        public async Task Market_daily_information_is_asked_once_per_market()
        {
            int asked = 0;
            // Answers only RequestMarketIniFileV2 for GuangZhouFutures. Every other request gets
            // null, and asked counts the answered requests.
            DataCenter.Current.Server = request =>
            {
                if (request.Name != "RequestMarketIniFileV2" || !Markets.GuangZhouFutures.Equals(request.Args[0]))
                {
                    return null;
                }
                asked++;
                return Encoding.UTF8.GetBytes("[market]\nname=广期所\nopen=0900\n");
            };

            var first = await NewProtocol.QueryMarketDailyInfo(Markets.GuangZhouFutures);
            var second = await NewProtocol.QueryMarketDailyInfo(Markets.GuangZhouFutures);

            Assert.Equal("广期所", first.Values["name"]);
            // The second query returns the first result object without a new request, so asked
            // stays at 1.
            Assert.Same(first, second);
            Assert.Equal(1, asked);
        }

        [Fact]
        public async Task Market_daily_information_is_asked_again_after_the_server_gave_none()
        {
            byte[] reply = null;
            // reply starts as null, so the first query gets no data. Once bytes are set, the
            // second query asks again and parses them instead of keeping the empty result.
            DataCenter.Current.Server = request => request.Name == "RequestMarketIniFileV2" && Markets.DaLianFutures.Equals(request.Args[0]) ? reply : null;

            await NewProtocol.QueryMarketDailyInfo(Markets.DaLianFutures);
            reply = Encoding.UTF8.GetBytes("[market]\nname=大商所\n");
            var second = await NewProtocol.QueryMarketDailyInfo(Markets.DaLianFutures);

            Assert.Equal("大商所", second.Values["name"]);
        }

        [Fact]
        public void Login_progress_written_before_anyone_listens_is_dropped()
        {
            // Nobody subscribes to OutPut here, and there is no assertion: the test passes if
            // Write does not throw.
            new LoginProcess().Write("登录中");
        }

        [Fact]
        public void Market_initialisation_after_login_records_the_time_index_and_drops_the_market_cache()
        {
            var changed = new List<string>();
            Action<string> onChanged = changed.Add;
            Privotec.Core.DataPool.MarketChangedEvent += onChanged;
            try
            {
                DataService.OnLoginOK(CancellationToken.None);
                // The text after the null character does not reach the recorded time index.
                NewProtocol.DataCenter.RaiseMarketInitial(new DataResponseV2(Encoding.UTF8.GetBytes("market=GuangZhouFutures&timeindexday=20261218\0junk")));
                // Both market and timeindexday are empty. The assertions below expect no empty
                // market name among the change events.
                NewProtocol.DataCenter.RaiseMarketInitial(new DataResponseV2(Encoding.UTF8.GetBytes("market=&timeindexday=")));
            }
            finally
            {
                Privotec.Core.DataPool.MarketChangedEvent -= onChanged;
            }

            Assert.Equal("20261218", DataService.time_index_map["GuangZhouFutures"]);
            Assert.Contains("GuangZhouFutures", changed);
            Assert.DoesNotContain("", changed);
        }

        [Fact]
        public void After_a_second_login_each_market_reply_is_handled_once()
        {
            var changed = new List<string>();
            Action<string> onChanged = changed.Add;
            Privotec.Core.DataPool.MarketChangedEvent += onChanged;
            try
            {
                DataService.OnLoginOK(CancellationToken.None);
                // Calling OnLoginOK twice must not double the handler, so the single reply below
                // yields exactly one change event.
                DataService.OnLoginOK(CancellationToken.None);
                NewProtocol.DataCenter.RaiseMarketInitial(new DataResponseV2(Encoding.UTF8.GetBytes("market=ShangHaiFutures&timeindexday=20261218")));
            }
            finally
            {
                Privotec.Core.DataPool.MarketChangedEvent -= onChanged;
            }

            Assert.Equal(new[] { "ShangHaiFutures" }, changed);
        }

        [Fact]
        public void A_cancelled_login_releases_the_login_lock()
        {
            // The lock is set by hand as if a login were in progress. Even with an
            // already-cancelled token, OnLoginOK is expected to release it.
            LoginStatus.LoginingLocker = 1;
            using var cancelled = new CancellationTokenSource();
            cancelled.Cancel();

            DataService.OnLoginOK(cancelled.Token);

            Assert.Equal(0, LoginStatus.LoginingLocker);
        }

        [Fact]
        public void Notifications_reach_subscribers_until_all_are_removed()
        {
            var seen = new List<string>();
            // These handlers stay on the singletons after the test, except the NotifyCommands ones
            // that RemoveAllEvent clears below.
            NotifyCommands.Instance.MainCodeChanged += args => seen.Add(args.newCode.DisplayCode);
            NotifyCommands.Instance.OnLockCodeEvent += locked => seen.Add("lock " + locked);
            LoginStatus.Process.OutPut += (sender, e) => seen.Add((string)sender);
            List<object> opened = null;
            TradeInvokeManager.Instance.OpenTradeMainWindow = args => opened = args;

            NotifyCommands.Instance.InvokeMainCodeChanged(new MainCodeArgs { newCode = new Code_F("rb2605") });
            NotifyCommands.Instance.InvokeOnLockCodeEvent(true);
            LoginStatus.Process.Write("登录中");
            TradeInvokeManager.Instance.OpenTradeMainWindow(new List<object> { "rb2605" });
            // After RemoveAllEvent, the false lock event adds nothing to seen, so only three
            // entries are expected.
            NotifyCommands.Instance.RemoveAllEvent();
            NotifyCommands.Instance.InvokeOnLockCodeEvent(false);

            Assert.Equal(new[] { "rb2605", "lock True", "登录中" }, seen);
            Assert.Equal("rb2605", Assert.Single(opened));
        }
    }
}
