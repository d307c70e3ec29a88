/*
 * Provides the shared setup for the SDK tests. Tests in the named collection run one at a time,
 * and GB2312 is registered when the assembly loads. A test installs a FakeWeb as
 * HttpHelper.Handler, so the SDK's requests reach its SendAsync. SdkStaticsTest.Dispose then puts
 * back the handler, base directory, quote server and cloud server it captured at construction.
 * Varieties writes three variety lists into the backup cache and installs an empty FakeWeb before
 * loading, so VarietyManager can only read that cache.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Privotec.Util;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    /// <summary>
    /// The SDK keeps its sessions, caches and server connections in statics: its tests run one at a time.
    /// </summary>
    [CollectionDefinition("JalsavanSdk statics", DisableParallelization = true)]
    public class SdkStaticsCollection
    {
        /// <summary>The SDK names its files with GB2312 text, as the program does once it has registered the code pages.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RegisterCodePages()
        {
            // Runs once when the test module loads, before any test, so Encoding.GetEncoding can
            // return GB2312 wherever the SDK names a file.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }
    }

    /// <summary>
    /// The web server the SDK asks: answers the paths a test gives it, refuses the connection for any other.
    /// </summary>
    public sealed class FakeWeb : HttpMessageHandler
    {
        /// <summary>
        /// The key is the URL path only, so a request's host and query string do not change which
        /// answer it gets.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _answers = new ConcurrentDictionary<string, string>();

        public ConcurrentBag<string> Posted { get; } = new ConcurrentBag<string>();

        public FakeWeb Answer(UrlType type, string body)
        {
            // The {0} placeholder is dropped so the template parses as a Uri and its path can be
            // compared with request paths. A second Answer for the same type replaces the first.
            _answers[new Uri(HttpManager.GetReplaceUrl(type).Replace("{0}", "")).AbsolutePath] = body;
            return this;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (request.Content != null)
            {
                // Every request body is recorded before the path lookup, so a post to an
                // unanswered path still shows up in Posted.
                Posted.Add(await request.Content.ReadAsStringAsync(cancellationToken));
            }
            if (!_answers.TryGetValue(request.RequestUri.AbsolutePath, out var body))
            {
                // Unanswered paths throw HttpRequestException instead of returning an error
                // status, so the SDK sees a failed connection.
                throw new HttpRequestException("Connection refused");
            }
            // Every answered path returns 200 with the given body. The tests vary the code field
            // inside the body instead.
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body, Encoding.UTF8) };
        }

        /// <summary>Installs this server for the SDK's HTTP calls.</summary>
        public FakeWeb Install()
        {
            // Stays in effect for all later SDK HTTP calls until another Install or
            // SdkStaticsTest.Dispose replaces it.
            HttpHelper.Handler = this;
            return this;
        }
    }

    /// <summary>
    /// Puts back the SDK settings a test changes (base directory, servers, sign-in) when it ends.
    /// </summary>
    public abstract class SdkStaticsTest : IDisposable
    {
        /// <summary>
        /// These field initialisers run when xUnit constructs the test class, before the test body
        /// can change any of the four settings.
        /// </summary>
        private readonly string _baseDirectory = ApplicationHelper.BaseDirectory;
        private readonly HttpMessageHandler _web = HttpHelper.Handler;
        private readonly Func<Privotec.Core.Protocols.DataRequest, byte[]> _quoteServer = Privotec.Core.DataCenter.Current.Server;
        private readonly Privotec.Api.Web.JalsavanCloud.ICloudStorageServer _cloud = Privotec.Api.Web.JalsavanCloud.AccountStorage.Server;

        /// <summary>
        /// xUnit calls Dispose after each test. It restores only these four values; caches,
        /// sessions and event subscriptions the test filled stay as they are.
        /// </summary>
        public virtual void Dispose()
        {
            ApplicationHelper.BaseDirectory = _baseDirectory;
            HttpHelper.Handler = _web;
            Privotec.Core.DataCenter.Current.Server = _quoteServer;
            Privotec.Api.Web.JalsavanCloud.AccountStorage.Server = _cloud;
        }
    }

    internal static class TempDir
    {
        public static string Create()
        {
            // A Guid-named folder under the system temp path, so separate calls and runs do not
            // share a folder.
            var dir = Path.Combine(Path.GetTempPath(), "jsdk-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}

namespace Program.Tests.JalsavanSdk
{
    /// <summary>
    /// Loads the futures, option and arbitrage varieties the way the program does when the web is down:
    /// from the FuturesDataBackup.db cache (written here first).
    /// </summary>
    internal static class Varieties
    {
        /// <summary>
        /// The cached futures list: each entry holds its exchange, code, units and trade sessions.
        /// The codes are in mixed case, and the LME entry has no trade_time.
        /// </summary>
        public const string Futures = "{\"errorcode\":\"0\",\"errormsg\":\"\",\"result\":{\"list\":[" +
            "{\"market_code\":\"SHFE\",\"name\":\"螺纹钢\",\"code\":\"rb\",\"trade_amount\":10,\"price_coefficient\":1,\"price_unit\":\"元/吨\",\"trade_unit\":\"吨/手\",\"min_change\":1," +
            "\"trade_time\":[{\"begin\":\"210000\",\"close\":\"230000\",\"type\":\"2\"},{\"begin\":\"090000\",\"close\":\"101500\",\"type\":\"1\"},{\"begin\":\"103000\",\"close\":\"113000\",\"type\":\"1\"},{\"begin\":\"133000\",\"close\":\"150000\",\"type\":\"1\"}]}," +
            "{\"market_code\":\"CZCE\",\"name\":\"白糖\",\"code\":\"sr\",\"trade_amount\":10,\"price_coefficient\":1,\"price_unit\":\"元/吨\",\"trade_unit\":\"吨/手\",\"min_change\":1,\"trade_time\":[{\"begin\":\"090000\",\"close\":\"150000\",\"type\":\"1\"}]}," +
            "{\"market_code\":\"DCE\",\"name\":\"豆一\",\"code\":\"A\",\"trade_amount\":10,\"price_coefficient\":1,\"price_unit\":\"元/吨\",\"trade_unit\":\"吨/手\",\"min_change\":1,\"trade_time\":[{\"begin\":\"210000\",\"close\":\"230000\",\"type\":\"2\"},{\"begin\":\"090000\",\"close\":\"150000\",\"type\":\"1\"}]}," +
            "{\"market_code\":\"CFFEX\",\"name\":\"沪深300\",\"code\":\"if\",\"trade_amount\":300,\"price_coefficient\":1,\"price_unit\":\"点\",\"trade_unit\":\"元/点\",\"min_change\":0.2,\"trade_time\":[{\"begin\":\"093000\",\"close\":\"150000\",\"type\":\"1\"}]}," +
            "{\"market_code\":\"LME\",\"name\":\"伦铜\",\"code\":\"ca\",\"trade_amount\":25,\"price_coefficient\":1,\"price_unit\":\"美元/吨\",\"trade_unit\":\"吨/手\",\"min_change\":0.5}" +
            "]}}";

        public const string Options = "{\"code\":\"0\",\"msg\":\"\",\"data\":[" +
            "{\"varietyCode\":\"m\",\"varietyName\":\"豆粕期权\",\"marketAbbreviation\":\"DCE\",\"tradingUnit\":10,\"tradingUnitName\":\"吨/手\",\"priceUnit\":\"元/吨\",\"priceTradeUnit\":1,\"minChange\":0.5}," +
            "{\"varietyCode\":\"SRO\",\"varietyName\":\"白糖期权\",\"marketAbbreviation\":\"CZCE\",\"tradingUnit\":10,\"tradingUnitName\":\"吨/手\",\"priceUnit\":\"元/吨\",\"priceTradeUnit\":1,\"minChange\":0.5,\"tradeTime\":[{\"begin\":\"090000\",\"close\":\"150000\",\"type\":\"1\"}]}" +
            "]}";

        public const string Arbitrage = "{\"code\":\"0\",\"msg\":\"\",\"data\":[" +
            "{\"market_code\":\"DCE\",\"variety\":\"SP a&a\",\"name\":\"豆一跨期\",\"price_unit\":\"元/吨\",\"price_coefficient\":1,\"trade_unit\":\"吨/手\",\"trade_amount\":10,\"min_change\":1}" +
            "]}";

        /// <summary>
        /// Null until the first call. Afterwards it holds InitVariety's result, so the cache writes
        /// and the load run once per test process.
        /// </summary>
        private static bool? _loaded;

        public static bool EnsureLoaded()
        {
            if (_loaded == null)
            {
                var cache = Jalsavan.Sdk.FuturePro.FuturesDataBackupManager.Instance;
                // The writes are waited on synchronously because EnsureLoaded is called from a
                // test constructor, which cannot await.
                cache.UpdateDataAsync(Jalsavan.Sdk.FuturePro.FuturesDataType.SECURITYINFO.ToString(), Futures).GetAwaiter().GetResult();
                cache.UpdateDataAsync(Jalsavan.Sdk.FuturePro.FuturesDataType.OPTIONVARIETY.ToString(), Options).GetAwaiter().GetResult();
                cache.UpdateDataAsync(Jalsavan.Sdk.FuturePro.FuturesDataType.ARBITRAGEVARIETY.ToString(), Arbitrage).GetAwaiter().GetResult();
                // An empty FakeWeb refuses every request, so InitVariety can only take the three
                // lists just written to the cache.
                new FakeWeb().Install();
                _loaded = Jalsavan.Sdk.VarietyManager.InitVariety(true, true).GetAwaiter().GetResult();
            }
            return _loaded.Value;
        }
    }
}
