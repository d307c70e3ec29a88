/*
 * Runs SecurityCheckAccess.SensitiveWordCheckAsync against an HttpMessageHandler that the test
 * supplies. Check swaps that handler into the static HttpHelper.Handler for one call and restores
 * it afterwards. The handler records each request body, so the test can check the AppID and
 * Content that were sent. It shows that a flagged name gives false, a clean name gives true, and a
 * failing request gives true.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Jalsavan.Sdk;
using Privotec.Util;
using Xunit;

namespace Program.Tests.ProductBase
{
    /// <summary>
    /// Job 3, the part without a window: before a template or layout name is accepted, the naming
    /// dialog asks the server's sensitive-word check for the DIY-template app (353). A name the server
    /// flags is refused; when the server can't be reached the name is let through.
    /// </summary>
    [Collection("JalsavanSdk statics")]
    public class TemplateNameCheckTests
    {
        /// <summary>
        /// Answers every request from the given delegate and records each request body in order. An
        /// exception thrown by the delegate escapes from SendAsync, which is how a server that
        /// cannot be reached is simulated.
        /// </summary>
        private sealed class Server : HttpMessageHandler
        {
            private readonly Func<string, HttpResponseMessage> _answer;

            public Server(Func<string, HttpResponseMessage> answer)
            {
                _answer = answer;
            }

            public List<string> Bodies { get; } = new List<string>();

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // A request with no content is recorded as an empty body, so Bodies stays in step
                // with the calls.
                var body = request.Content == null ? string.Empty : await request.Content.ReadAsStringAsync(cancellationToken);
                Bodies.Add(body);
                return _answer(body);
            }
        }

        /// <summary>
        /// HttpHelper.Handler is static and shared, so the old handler is put back in finally even
        /// when the check throws.
        /// </summary>
        private static async Task<bool> Check(HttpMessageHandler server, string name)
        {
            var saved = HttpHelper.Handler;
            HttpHelper.Handler = server;
            try
            {
                return await SecurityCheckAccess.SensitiveWordCheckAsync(SecurityCheckAccessEnum.DiyTemplateEditing, name);
            }
            finally
            {
                HttpHelper.Handler = saved;
            }
        }

        [Fact]
        public async Task FlaggedNameIsRefusedAndCleanOrUncheckedNameAccepted()
        {
            // Answers result false when the body contains the flagged word and true otherwise,
            // both with status_code "0".
            var server = new Server(body => new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(body.Contains("坏词") ? "{\"data\":{\"result\":false},\"status_code\":\"0\"}" : "{\"data\":{\"result\":true},\"status_code\":\"0\"}", Encoding.UTF8, "application/json"),
            });

            Assert.False(await Check(server, "含坏词的布局"));
            Assert.True(await Check(server, "日内布局"));

            // Bodies[0] is the body of the first Check call, the flagged name.
            using var request = JsonDocument.Parse(server.Bodies[0]);
            Assert.Equal(353, request.RootElement.GetProperty("AppID").GetInt32());
            Assert.Equal("含坏词的布局", request.RootElement.GetProperty("Content").GetString());

            var unreachable = new Server(body => throw new HttpRequestException("connection refused"));
            // The handler throws HttpRequestException, and the check still returns true, letting
            // the name through.
            Assert.True(await Check(unreachable, "含坏词的布局"));
        }
    }
}
