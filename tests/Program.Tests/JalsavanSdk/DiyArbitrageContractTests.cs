/*
 * Tests DiyArbitrageContractManager against an in-memory DiyArbitrageServer: adding, modifying and
 * deleting custom spread contracts, the account file and the error codes. Each test runs in a new
 * temporary base directory with a fresh server. The constructor authenticates as "tester", creates
 * that account's folder, routes quote server requests to the fake server, and loads the list once,
 * so the static manager starts each test from the server's empty list. Requests go from the
 * manager through DataCenter.Current.Server to Answer, which replies with JSON shaped like the
 * quote server's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Flight.Base;
using Jalsavan.Sdk;
using Jalsavan.Sdk.DiyArbitrage;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Util;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    /// <summary>
    /// The quote server's custom-spread service: keeps the contracts a test creates.
    /// </summary>
    internal sealed class DiyArbitrageServer
    {
        /// <summary>
        /// Kept in insertion order. List replies send deep clones, so callers can't change the
        /// stored objects.
        /// </summary>
        private readonly List<JsonObject> _contracts = new List<JsonObject>();
        /// <summary>
        /// Counter used for both the contract code and the update time. It starts at 1, so the
        /// first code is DIY001.
        /// </summary>
        private int _next = 1;

        /// <summary>
        /// When set, every request is answered with this code and the message "refused", and
        /// nothing is stored.
        /// </summary>
        public int? FailWith { get; set; }

        private static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private static byte[] Reply(int code, string message, JsonObject content)
        {
            // The code is sent as a string, and the content is a JSON string nested inside the
            // reply, not an object.
            var reply = new JsonObject { ["code"] = code.ToString(), ["message"] = message, ["content"] = content.ToJsonString(Plain) };
            return Encoding.UTF8.GetBytes(reply.ToJsonString(Plain));
        }

        private JsonObject Create(string detail, string name, uint digits)
        {
            // The counter is read for the code and then incremented, and the incremented value
            // sets the time offset. The first contract gets DIY001 and now + 2 s, the second gets
            // DIY002 and now + 3 s, so later contracts get later update times.
            var contract = new JsonObject
            {
                ["contract_code"] = "DIY" + (_next++).ToString("000"),
                ["contract_name"] = name,
                ["contract_detail"] = detail,
                ["spread"] = digits.ToString(),
                ["update_time"] = DateTime.Now.AddSeconds(_next).ToString("yyyy-MM-dd HH:mm:ss"),
            };
            _contracts.Add(contract);
            return contract;
        }

        public byte[] Answer(DataRequest request)
        {
            if (FailWith.HasValue)
            {
                return Reply(FailWith.Value, "refused", new JsonObject());
            }
            var args = request.Args;
            switch (request.Name)
            {
                case "RequestDiyArbitrageListAsyncV3":
                    return Reply(0, "ok", new JsonObject { ["contract_info"] = new JsonArray(_contracts.Select(c => (JsonNode)c.DeepClone()).ToArray()) });
                case "AddDiyArbitrageAsyncV3":
                    // The arguments are detail, name and digits, with digits passed as a uint.
                    return Reply(0, "ok", new JsonObject { ["contract_code"] = Create((string)args[0], (string)args[1], (uint)args[2])["contract_code"].ToString() });
                case "ModifyDiyArbitrageAsyncV3":
                    // A modify deletes the old contract and creates a new one, so the contract
                    // ends up with a new code.
                    _contracts.RemoveAll(c => c["contract_code"].ToString() == (string)args[0]);
                    return Reply(0, "ok", new JsonObject { ["contract_code"] = Create((string)args[1], (string)args[2], (uint)args[3])["contract_code"].ToString() });
                case "DeleteDiyArbitrageAsyncV3":
                    _contracts.RemoveAll(c => c["contract_code"].ToString() == (string)args[0]);
                    return Reply(0, "ok", new JsonObject());
                default:
                    // Any other request name gets a null reply.
                    return null;
            }
        }
    }

    [Collection("JalsavanSdk statics")]
    public class DiyArbitrageContractTests : SdkStaticsTest
    {
        /// <summary>
        /// A prefix formula in which each leg is written "Market:Code:sign": rb2605 with sign 1 and
        /// i2605 with sign -1.
        /// </summary>
        private const string Formula = "-,ShangHaiFutures:rb2605:1,DaLianFutures:i2605:-1";
        private readonly string _accountDir;
        private readonly DiyArbitrageServer _server = new DiyArbitrageServer();

        public DiyArbitrageContractTests()
        {
            // A new temporary directory keeps each test's diyarbitrage.json away from the others.
            ApplicationHelper.BaseDirectory = TempDir.Create();
            NewProtocol.CurrentToken = AuthCenter.AuthAsync("tester", "secret").GetAwaiter().GetResult();
            _accountDir = Path.Combine(ApplicationHelper.BaseDirectory, "users", "tester");
            Directory.CreateDirectory(_accountDir);
            new FakeWeb().Install();
            DataCenter.Current.Server = _server.Answer;
            DiyArbitrageContractManager.RequestDiyArbitrageList().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Digits 2 is sent as the spread argument. The rb2605 leg buys and is the initiative leg,
        /// and the i2605 leg sells.
        /// </summary>
        private static AddArbitrageContractArg Arg(string name) => new AddArbitrageContractArg
        {
            PrefixExpression = Formula,
            Name = name,
            Digits = 2,
            SendOrderArgList = new List<DiyArbitrageLegArg>
            {
                new DiyArbitrageLegArg { Leg = new DiyLeg("ShangHaiFutures", "rb2605"), OrderSide = OrderSide.Buy, Quantity = 1, IsInitiative = true },
                new DiyArbitrageLegArg { Leg = new DiyLeg("DaLianFutures", "i2605"), OrderSide = OrderSide.Sell, Quantity = 1 },
            },
        };

        [Fact]
        public async Task Contracts_are_added_modified_and_deleted_on_the_server_and_kept_in_the_account_file()
        {
            Assert.Empty(await DiyArbitrageContractManager.GetDiyArbitrageList());

            Assert.False((await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("螺矿价差"))).IsError);
            var added = Assert.Single(await DiyArbitrageContractManager.GetDiyArbitrageList());
            // The added contract is in the UUAM market. Its display text is "rb2605-i2605" and it
            // keeps 2 decimals.
            Assert.Equal(Markets.UUAM, added.Market);
            Assert.Equal("rb2605-i2605", DiyArbitrageContractManager.TryGetInFixShowTip(added));
            Assert.Equal(2u, DiyArbitrageContractManager.GetDiyArbitrageCodeDecimal(added));
            // The account file stores the contract name and the leg codes.
            var saved = File.ReadAllText(Path.Combine(_accountDir, "diyarbitrage.json"));
            Assert.Contains("螺矿价差", saved);
            Assert.Contains("i2605", saved);

            Security changedTo = null;
            Action<Security, Security> onChanged = (from, to) => changedTo = to;
            // The event is static, so the handler is removed in finally to keep it out of later
            // tests.
            DiyArbitrageContractManager.DiyArbitrageCodeChanged += onChanged;
            try
            {
                Assert.False((await DiyArbitrageContractManager.ModifyDiyArbitrageAsync(added, Arg("螺矿价差2"))).IsError);
            }
            finally
            {
                DiyArbitrageContractManager.DiyArbitrageCodeChanged -= onChanged;
            }
            var modified = Assert.Single(await DiyArbitrageContractManager.GetDiyArbitrageList());
            Assert.Equal(modified, changedTo);
            // The modify produced a new code, and the event reported that new security.
            Assert.NotEqual(added, modified);
            Assert.Equal("螺矿价差2", (await DiyArbitrageContractManager.GetDiyArbitrageInfo(modified)).Name);

            await DiyArbitrageContractManager.DeleteDiyArbitrage(modified);
            Assert.Empty(await DiyArbitrageContractManager.GetDiyArbitrageList());
        }

        [Fact]
        public async Task Deleting_several_contracts_leaves_the_list_empty_on_return()
        {
            await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("甲"));
            await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("乙"));

            // The contracts are deleted together, and the list is expected to be empty as soon as
            // the await returns.
            await DiyArbitrageContractManager.DeleteDiyArbitrageRange(await DiyArbitrageContractManager.GetDiyArbitrageList());

            Assert.Empty(await DiyArbitrageContractManager.GetDiyArbitrageList());
        }

        [Fact]
        public async Task Modifying_a_contract_that_is_not_in_the_list_is_an_error()
        {
            // DIY999 was never created, so there is nothing to modify.
            var result = await DiyArbitrageContractManager.ModifyDiyArbitrageAsync(DiyArbitrageHelper.GetSecurity("DIY999"), Arg("无"));

            Assert.True(result.IsError);
        }

        [Fact]
        public void Contracts_without_a_code_or_a_create_time_can_be_kept_and_sorted()
        {
            // Two contracts with no fields set are equal and hash alike, so the set keeps one.
            Assert.Single(new HashSet<ArbitrageContract> { new ArbitrageContract(), new ArbitrageContract() });

            var contracts = new[] { "2026-12-01 09:00:00", "", "2026-12-03 09:00:00", "2026-12-02 09:00:00" }
                .Select(time => new ArbitrageContract { Code = time, CreateTime = time });
            var sorted = contracts.OrderByDescending(r => r, new ArbitrageContractComparer()).Select(r => r.CreateTime);

            // Sorting by create time in descending order places the empty time last.
            Assert.Equal(new[] { "2026-12-03 09:00:00", "2026-12-02 09:00:00", "2026-12-01 09:00:00", "" }, sorted);
        }

        [Fact]
        public async Task A_repeated_name_is_refused_before_the_server_is_asked()
        {
            await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("同名"));

            var result = await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("同名"));

            // The second add with the same name fails with NAME_REPEATED, and the server still
            // holds one contract.
            Assert.Equal(DiyArbitrageContractManager.NAME_REPEATED, result.ErrorNo);
            Assert.Single(await DiyArbitrageContractManager.GetDiyArbitrageList());
        }

        [Fact]
        public async Task The_server_error_code_is_returned_and_an_unreachable_server_times_out()
        {
            _server.FailWith = -10002;
            // The server's error code is passed back unchanged as ErrorNo.
            Assert.Equal(-10002, (await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("a"))).ErrorNo);

            DataCenter.Current.Server = null;
            // With no server, no reply comes and the add returns -101.
            Assert.Equal(-101, (await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("b"))).ErrorNo);
        }

        [Fact]
        public async Task The_list_comes_from_the_account_file_while_the_server_cannot_be_reached()
        {
            await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("缓存"));
            var code = Assert.Single(await DiyArbitrageContractManager.GetDiyArbitrageList());

            DataCenter.Current.Server = null;

            // With the server gone, the list is read from the account file written by the earlier
            // add.
            Assert.Equal(new[] { code }, await DiyArbitrageContractManager.RequestDiyArbitrageList());
        }

        [Fact]
        public async Task No_more_than_ten_contracts_can_be_added()
        {
            for (int i = 0; i < 10; i++)
            {
                Assert.False((await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("c" + i))).IsError);
            }

            // Ten adds succeed, and the eleventh returns UP_LIMIT.
            Assert.Equal(DiyArbitrageContractManager.UP_LIMIT, (await DiyArbitrageContractManager.AddDiyArbitrageAsync(Arg("c10"))).ErrorNo);
        }
    }
}
