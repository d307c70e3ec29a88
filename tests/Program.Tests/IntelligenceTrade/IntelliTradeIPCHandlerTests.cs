/*
 * Drives IntelliTradeIPCHandler through a HostEnd. Most tests open a fresh host end, pass a JSON
 * request to the private handler method by name, and read what the handler writes back on the bus
 * as (kind, body) pairs. Login state lives in static managers and data centers, so each test uses
 * a new random account to keep other tests' entries from matching. The company list is swapped per
 * test instance and restored in Dispose. NothingMore confirms that no extra message followed the
 * expected ones.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Flight.Base;
using Flight.Sdk.Business.AccountAnalyze;
using Flight.Product.MultiTrade;
using Flight.TradeCenter;
using Flight.TradeCenter.DataCenter;
using Privotec.Core;
using Privotec.Util;
using Program.Tests.JalsavanSdk;
using Product.IntelligenceTrade;
using Xunit;

namespace Program.Tests.IntelligenceTrade
{
    /// <summary>
    /// Jobs 1 and 2 of the program: the IPC service answers the host's requests over the bus, sends its own
    /// requests and pushes, and masks secrets in its log. Requests are handed to the methods the handler's
    /// dispatcher calls (the dispatcher itself runs on the WPF dispatcher, which is not on this machine).
    /// </summary>
    [Collection("IntelliTradeBus")]
    public class IntelliTradeIPCHandlerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and calls Dispose after it, so the static
        /// company list saved here is put back after every test, including the one that sets it to
        /// null.
        /// </summary>
        private readonly List<ICompany> _savedCompanies = CompanyCollection.Companies;

        public void Dispose()
        {
            CompanyCollection.Companies = _savedCompanies;
        }

        public IntelliTradeIPCHandlerTests()
        {
            // Two companies, each with one counter that has one ApiInfo: counter 1 with ApiID 7
            // for MoNiSDK and counter 2 with ApiID 9 for B01. Any other counter number, such as 5,
            // cannot be found.
            CompanyCollection.Companies = new List<ICompany>
            {
                new Company { CompanyID = "MoNiSDK", CounterList = new List<Counter> { new Counter { CounterID = 1, ApiInfos = new List<ApiInfo> { new ApiInfo { ApiID = 7 } } } } },
                new Company { CompanyID = "B01", CounterList = new List<Counter> { new Counter { CounterID = 2, ApiInfos = new List<ApiInfo> { new ApiInfo { ApiID = 9 } } } } },
            };
        }

        /// <summary>
        /// Each test gets a fresh account, the letter A followed by eight hex digits, so entries
        /// left in the static managers by other tests cannot match it.
        /// </summary>
        private static string NewAccount() => "A" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static string LoginJson(string id, string account, string company, string counter, string password) =>
            $"{{\"id\":\"{id}\",\"action\":\"loginaccount\",\"account\":\"{account}\",\"companyid\":\"{company}\",\"counterid\":\"{counter}\",\"password\":\"{password}\"}}";

        /// <summary>
        /// Every account request carries type logout. The counter is a string so a query can send a
        /// non-numeric one. The defaults match those of Broker.
        /// </summary>
        private static string AccountJson(string id, string action, string account, string company = "MoNiSDK", string counter = "1") =>
            $"{{\"id\":\"{id}\",\"action\":\"{action}\",\"type\":\"logout\",\"account\":\"{account}\",\"companyid\":\"{company}\",\"counterid\":\"{counter}\"}}";

        private static BrokerAccount Broker(string account, string company = "MoNiSDK", int counter = 1) =>
            new BrokerAccount { AccountID = account, CompanyID = company, CounterID = counter };

        /// <summary>
        /// Registers password pw for the account on the server side, logs in with it and consumes
        /// the reply, so later Next calls see only what the test itself causes.
        /// </summary>
        private static async Task LogIn(HostEnd host, string account)
        {
            TradeLoginManager.ServerAccounts[TradeCallerManager.KeyOf(Broker(account))] = "pw";
            await host.Request("HandleReqLoginAccount", LoginJson("1", account, "MoNiSDK", "1", "pw"));
            Assert.Equal("0", host.Next().Body["errorcode"].ToString());
        }

        /// <summary>
        /// Takes the next message and checks that it is a response to the given id with errorcode
        /// -1 and the given msg.
        /// </summary>
        private static void AssertError(HostEnd host, string id, string msg)
        {
            var (kind, body) = host.Next();
            Assert.Equal("response", kind);
            Assert.Equal(id, body["id"].ToString());
            Assert.Equal("-1", body["errorcode"].ToString());
            Assert.Equal(msg, body["msg"].ToString());
        }

        /// <summary>
        /// The login is answered with the request id, errorcode 0, msg ok and the account.
        /// Afterwards the saved account carries ApiID 9, which belongs to counter 2 of B01 set up
        /// in the constructor, and a trade caller exists for it.
        /// </summary>
        [Fact]
        public async Task LoginAccount_RegisteredAccount_RepliesOkAndSavesTheAccount()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            TradeLoginManager.ServerAccounts[TradeCallerManager.KeyOf(Broker(account, "B01", 2))] = "pw";

            await host.Request("HandleReqLoginAccount", LoginJson("11", account, "B01", "2", "pw"));

            var (kind, body) = host.Next();
            Assert.Equal("response", kind);
            Assert.Equal("11", body["id"].ToString());
            Assert.Equal("0", body["errorcode"].ToString());
            Assert.Equal("ok", body["msg"].ToString());
            Assert.Equal(account, body["data"]["account"].ToString());
            Assert.Equal(9, TradeAccountManager.GetAccount(Broker(account, "B01", 2)).BrokerAccount.ApiID);
            Assert.NotNull(TradeCallerManager.Get(Broker(account, "B01", 2)));
        }

        /// <summary>
        /// The company list is null and B02 appears in no list, so the login can only find B02
        /// through the fake web answers: a version string that differs on every run and an
        /// encrypted list naming B02 with counter 2. The web handler is put back before the reply
        /// is read, and Dispose restores the company list.
        /// </summary>
        [Fact]
        public async Task LoginAccount_NoCompanyListYet_LoadsItAndFindsTheCompany()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            TradeLoginManager.ServerAccounts[TradeCallerManager.KeyOf(Broker(account, "B02", 2))] = "pw";
            var companies = "[{\"company_id\":\"B02\",\"company_name\":\"乙期货\",\"counter_list\":[{\"counter_id\":2,\"counter_type\":\"CTP\",\"gateway_list\":[{\"gateway_id\":9}]}]}]";
            var savedWeb = HttpHelper.Handler;
            new FakeWeb()
                .Answer(UrlType.FuturesVersion, "{\"code\":\"0\",\"data\":\"v" + Guid.NewGuid().ToString("N") + "\"}")
                .Answer(UrlType.GetServerCompany, "{\"code\":\"0\",\"data\":\"" + ContractListTests.EncryptCompanies(companies) + "\"}")
                .Install();
            CompanyCollection.Companies = null;
            try
            {
                await host.Request("HandleReqLoginAccount", LoginJson("14", account, "B02", "2", "pw"));
            }
            finally
            {
                HttpHelper.Handler = savedWeb;
            }

            Assert.Equal("0", host.Next().Body["errorcode"].ToString());
        }

        /// <summary>
        /// After the first login the server password is removed, which alone would refuse a login.
        /// The second request still gets errorcode 0 and exactly one message, so an account that is
        /// already logged in is answered without checking the server again.
        /// </summary>
        [Fact]
        public async Task LoginAccount_AlreadyLoggedIn_RepliesOkAgain()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            await LogIn(host, account);
            TradeLoginManager.ServerAccounts.Remove(TradeCallerManager.KeyOf(Broker(account)));

            await host.Request("HandleReqLoginAccount", LoginJson("12", account, "MoNiSDK", "1", "pw"));

            var (_, body) = host.Next();
            Assert.Equal("12", body["id"].ToString());
            Assert.Equal("0", body["errorcode"].ToString());
            Assert.True(host.NothingMore());
        }

        /// <summary>
        /// The cases are an unknown company, counter 5 that MoNiSDK lacks, a wrong password, and no
        /// server entry at all (serverPassword null). Each gives its own msg, and no account is
        /// saved.
        /// </summary>
        [Theory]
        [InlineData("NoSuchCompany", "1", "pw", "pw", "can not find company")]
        [InlineData("MoNiSDK", "5", "pw", "pw", "can not find counter")]
        [InlineData("MoNiSDK", "1", "pw", "wrong", "账户或密码错误")]
        [InlineData("MoNiSDK", "1", null, "pw", "连接交易服务器失败")]
        public async Task LoginAccount_Refused_RepliesError(string company, string counter, string serverPassword, string password, string msg)
        {
            using var host = new HostEnd();
            var account = NewAccount();
            if (serverPassword != null)
            {
                TradeLoginManager.ServerAccounts[TradeCallerManager.KeyOf(Broker(account))] = serverPassword;
            }

            await host.Request("HandleReqLoginAccount", LoginJson("13", account, company, counter, password));

            AssertError(host, "13", msg);
            Assert.Null(TradeAccountManager.GetAccount(Broker(account)));
        }

        /// <summary>
        /// A logout sends a push to the host before the response, in that order, and removes the
        /// account's trade caller.
        /// </summary>
        [Fact]
        public async Task NotifyAccountLogout_LoggedInAccount_LogsOutAndReplies()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            await LogIn(host, account);

            await host.Request("HandleReqNotifyAccount", AccountJson("21", "notifyaccount", account));

            var (pushKind, push) = host.Next();
            Assert.Equal("push", pushKind);
            Assert.Equal("notifyaccount", push["action"].ToString());
            Assert.Equal("logout", push["type"].ToString());
            Assert.Equal(account, push["account"].ToString());
            var (_, reply) = host.Next();
            Assert.Equal("21", reply["id"].ToString());
            Assert.Equal("0", reply["errorcode"].ToString());
            Assert.Null(TradeCallerManager.Get(Broker(account)));
        }

        /// <summary>
        /// Both notify and delete look the account up first, so an account that never logged in
        /// gets the same error from either.
        /// </summary>
        [Theory]
        [InlineData("HandleReqNotifyAccount", "notifyaccount")]
        [InlineData("HandleReqDeleteAccount", "deleteaccount")]
        public async Task AccountRequest_UnknownAccount_RepliesError(string method, string action)
        {
            using var host = new HostEnd();

            await host.Request(method, AccountJson("22", action, NewAccount()));

            AssertError(host, "22", "can not found specific account");
        }

        /// <summary>
        /// Unlike a logout notification, a delete sends only the response: the account and its
        /// caller are removed and no push follows.
        /// </summary>
        [Fact]
        public async Task DeleteAccount_SavedAccount_RemovesItWithoutLogoutPush()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            await LogIn(host, account);

            await host.Request("HandleReqDeleteAccount", AccountJson("23", "deleteaccount", account));

            var (kind, reply) = host.Next();
            Assert.Equal("response", kind);
            Assert.Equal("23", reply["id"].ToString());
            Assert.Equal("0", reply["errorcode"].ToString());
            Assert.Null(TradeAccountManager.GetAccount(Broker(account)));
            Assert.Null(TradeCallerManager.Get(Broker(account)));
            Assert.True(host.NothingMore());
        }

        /// <summary>
        /// A setcode request raises LinkCode with a Security built from the request's code and
        /// market.
        /// </summary>
        [Fact]
        public async Task SetCode_FromHost_LinksTheContract()
        {
            using var host = new HostEnd();
            Security linked = null;
            host.Handler.LinkCode += s => linked = s;

            await host.Request("HandleReqLinkCode", "{\"id\":\"31\",\"action\":\"setcode\",\"code\":\"rb2505\",\"market\":\"UIFI\"}");

            Assert.Equal("rb2505", linked.Code.ToString());
            Assert.Equal("UIFI", linked.Market.OldIdOrNewMarket);
        }

        /// <summary>
        /// Publishing a deal also pushes dealpush to the host, so that push is consumed first. The
        /// query then answers with the account's deals as a JSON array.
        /// </summary>
        [Fact]
        public async Task QryDeal_RepliesTheAccountsDeals()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            DataCenterManger.TradeCenter.Publish(Broker(account), new TransactionInfo { TradeID = "T1", Code = "rb2505", Price = 3500, Volume = 2 });
            host.Next(); // dealpush

            await host.Request("HandleQryTransaction", AccountJson("41", "qrydeal", account));

            var (_, reply) = host.Next();
            Assert.Equal("0", reply["errorcode"].ToString());
            Assert.Equal("T1", reply["data"][0]["TradeID"].ToString());
            Assert.Equal(2, (int)reply["data"][0]["Volume"]);
        }

        /// <summary>
        /// The Available value of the published asset, 80000, comes back under data.
        /// </summary>
        [Fact]
        public async Task QryFund_RepliesTheAccountsFunds()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            DataCenterManger.AssestCenter.Publish(Broker(account), new AssetInfo { Balance = 100000, Available = 80000 });

            await host.Request("HandleQryAsset", AccountJson("42", "qryfund", account));

            var (_, reply) = host.Next();
            Assert.Equal("42", reply["id"].ToString());
            Assert.Equal(80000, (double)reply["data"]["Available"]);
        }

        /// <summary>
        /// Both positions come back in the order they were published, the empty one included.
        /// </summary>
        [Fact]
        public async Task QryPosition_RepliesTheAccountsPositions()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            DataCenterManger.PositionCenter.Publish(Broker(account), new List<PositionInfo> { new PositionInfo { Code = "rb2505", Volume = 3 }, new PositionInfo() });

            await host.Request("HandleQryPosition", AccountJson("43", "qryposition", account));

            var (_, reply) = host.Next();
            Assert.Equal("43", reply["id"].ToString());
            Assert.Equal(2, reply["data"].AsArray().Count);
            Assert.Equal(("rb2505", 3), (reply["data"][0]["Code"].ToString(), (int)reply["data"][0]["Volume"]));
        }

        /// <summary>
        /// A counterid that is not a number, x here, is refused with the same msg by all four query
        /// methods.
        /// </summary>
        [Theory]
        [InlineData("HandleQryTransaction")]
        [InlineData("HandleQryAsset")]
        [InlineData("HandleQryPosition")]
        [InlineData("HandleQrySettlement")]
        public async Task Query_BadCounterId_RepliesError(string method)
        {
            using var host = new HostEnd();

            await host.Request(method, AccountJson("44", "qry", NewAccount(), "MoNiSDK", "x"));

            AssertError(host, "44", "counterid error");
        }

        /// <summary>
        /// Nothing is published for these fresh accounts, and counterid and dates are the same in
        /// both cases, so the company alone decides which msg comes back.
        /// </summary>
        [Theory]
        [InlineData("MoNiSDK", "当前账户的柜台不支持查询历史结算单！")]
        [InlineData("B01", "请求历史结算单失败，请重试！")]
        public async Task QryHistoryStatement_NoSettlement_RepliesError(string company, string msg)
        {
            using var host = new HostEnd();
            var json = $"{{\"id\":\"45\",\"action\":\"qryhistorystatement\",\"account\":\"{NewAccount()}\",\"companyid\":\"{company}\",\"counterid\":\"2\",\"startdate\":\"20261201\",\"enddate\":\"20261217\"}}";

            await host.Request("HandleQrySettlement", json);

            AssertError(host, "45", msg);
        }

        /// <summary>
        /// A statement published for the account through AccountAnalyzer is returned as the data
        /// string with errorcode 0.
        /// </summary>
        [Fact]
        public async Task QryHistoryStatement_PublishedStatement_RepliesIt()
        {
            using var host = new HostEnd();
            var account = NewAccount();
            AccountAnalyzer.Publish(Broker(account, "B01", 2), "结算单");
            var json = $"{{\"id\":\"46\",\"action\":\"qryhistorystatement\",\"account\":\"{account}\",\"companyid\":\"B01\",\"counterid\":\"2\",\"startdate\":\"20261201\",\"enddate\":\"20261217\"}}";

            await host.Request("HandleQrySettlement", json);

            var (_, reply) = host.Next();
            Assert.Equal(("46", "0", "结算单"), (reply["id"].ToString(), reply["errorcode"].ToString(), reply["data"].ToString()));
        }

        /// <summary>
        /// CreateCefWindow sends a createwnd request and waits for the answer. The test answers
        /// with the request's own id before awaiting, and the hwnd in the result becomes the task's
        /// value.
        /// </summary>
        [Fact]
        public async Task CreateCefWindow_HostReplies_ReturnsTheHostsWindow()
        {
            using var host = new HostEnd();

            var create = host.Handler.CreateCefWindow(new IntPtr(77), "http://127.0.0.1/page", 1, 2, 300, 200);
            var (kind, request) = host.Next();
            host.Send("response", $"{{\"id\":{request["id"]},\"errorcode\":\"0\",\"result\":{{\"hwnd\":4242}}}}");

            Assert.Equal("request", kind);
            Assert.Equal("createwnd", request["action"].ToString());
            Assert.Equal("cef", request["wndtype"].ToString());
            Assert.Equal(77, (long)request["parent"]);
            Assert.Equal(new IntPtr(4242), await create);
        }

        /// <summary>
        /// With no answer, the call gives up and returns IntPtr.Zero; the handler itself sets how
        /// long it waits.
        /// </summary>
        [Fact]
        public async Task CreateCefWindow_NoReply_ReturnsZero()
        {
            using var host = new HostEnd();

            var hwnd = await host.Handler.CreateCefWindow(new IntPtr(77), "http://127.0.0.1/page", 0, 0, 300, 200);

            Assert.Equal(IntPtr.Zero, hwnd);
        }

        /// <summary>
        /// Four outgoing requests arrive in call order, each with its own fields, and their ids
        /// grow: the setcode id is larger than the navigateurl id.
        /// </summary>
        [Fact]
        public void OutgoingRequests_CarryTheirFields()
        {
            using var host = new HostEnd();
            var security = new Security("UIFI", "rb2505");

            host.Handler.NavigateCefUrl(new IntPtr(5), "http://127.0.0.1/next");
            host.Handler.UpdateWindowSetting(new IntPtr(6), 10, 20, 640, 480);
            host.Handler.SetPrice(security, 3512.5);
            host.Handler.SetCode(security);

            var navigate = host.Next().Body;
            Assert.Equal("navigateurl", navigate["action"].ToString());
            Assert.Equal(5, (long)navigate["hwnd"]);
            Assert.Equal("http://127.0.0.1/next", navigate["url"].ToString());
            var setpos = host.Next().Body;
            Assert.Equal("setpos", setpos["action"].ToString());
            Assert.Equal(640, (double)setpos["width"]);
            var setprice = host.Next().Body;
            Assert.Equal("setprice", setprice["action"].ToString());
            Assert.Equal(3512.5, (double)setprice["price"]);
            var setcode = host.Next().Body;
            Assert.Equal("setcode", setcode["action"].ToString());
            Assert.Equal("rb2505", setcode["code"].ToString());
            Assert.Equal("UIFI", setcode["market"].ToString());
            Assert.True((int)setcode["id"] > (int)navigate["id"]);
        }

        /// <summary>
        /// A quote login result is pushed as notifyaccount with the given type, account and msg.
        /// </summary>
        [Theory]
        [InlineData("loginfailed", "quotelogfailed", "auth failed")]
        public void QuoteLoginResult_IsPushedToTheHost(string account, string type, string msg)
        {
            using var host = new HostEnd();

            host.Handler.OnRtnLoginQuoteAccount(account, type, msg);

            var (kind, push) = host.Next();
            Assert.Equal("push", kind);
            Assert.Equal("notifyaccount", push["action"].ToString());
            Assert.Equal(type, push["type"].ToString());
            Assert.Equal(account, push["account"].ToString());
            Assert.Equal(msg, push["msg"].ToString());
        }

        /// <summary>
        /// A deal published for an account, even one that never logged in, is pushed as dealpush
        /// with the account and the deal as data, without any request from the host.
        /// </summary>
        [Fact]
        public void NewDeal_IsPushedToTheHost()
        {
            using var host = new HostEnd();
            var account = NewAccount();

            DataCenterManger.TradeCenter.Publish(Broker(account), new TransactionInfo { TradeID = "T9" });

            var (kind, push) = host.Next();
            Assert.Equal("push", kind);
            Assert.Equal("dealpush", push["action"].ToString());
            Assert.Equal(account, push["account"].ToString());
            Assert.Equal("T9", push["data"]["TradeID"].ToString());
        }

        /// <summary>
        /// The values of password and pin keys are replaced by ***, PassWord included, and the
        /// spacing around the colon is kept. Other values and the empty string stay as they are.
        /// </summary>
        [Theory]
        [InlineData("{\"action\":\"loginaccount\",\"password\":\"s3cret\",\"pin\" : \"1234\"}", "{\"action\":\"loginaccount\",\"password\":\"***\",\"pin\" : \"***\"}")]
        [InlineData("{\"PassWord\":\"x\",\"account\":\"10001\"}", "{\"PassWord\":\"***\",\"account\":\"10001\"}")]
        [InlineData("{\"action\":\"setcode\",\"code\":\"rb2505\"}", "{\"action\":\"setcode\",\"code\":\"rb2505\"}")]
        [InlineData("", "")]
        public void MaskSecrets_HidesPasswordsAndPins(string text, string expected)
        {
            // MaskSecrets is private and static, so it is found by reflection and invoked with a
            // null target.
            var mask = typeof(IntelliTradeIPCHandler).GetMethod("MaskSecrets", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Equal(expected, mask.Invoke(null, new object[] { text }));
        }
    }
}
