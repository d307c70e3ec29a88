/*
 * Stands in for the host's side of the bus. The constructor opens a loopback listener on a port
 * the system picks and puts that port in HBUS_PORT before building the handler, then waits up to
 * five seconds for the handler to connect. A background thread splits each received line into a
 * kind and a JSON body and queues it for Next and NothingMore. Send writes lines in the same
 * format back to the handler, and Request calls a private handler method by name with a parsed
 * JSON object.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Product.IntelligenceTrade;
using Xunit;

namespace Program.Tests.IntelligenceTrade
{
    /// <summary>
    /// HBUS_PORT is process-wide, so tests in this collection run one at a time and each handler
    /// connects to its own test's listener.
    /// </summary>
    [CollectionDefinition("IntelliTradeBus", DisableParallelization = true)]
    public class IntelliTradeBusCollection
    {
    }

    /// <summary>
    /// The host's end of the HBus as a test sees it: a loopback listener the handler's bus connects to (HBUS_PORT).
    /// </summary>
    internal sealed class HostEnd : IDisposable
    {
        private readonly TcpListener _listener;
        /// <summary>
        /// Only the reader thread fills this queue, and Next and NothingMore drain it; a taken
        /// message is gone, so assertions read messages in arrival order.
        /// </summary>
        private readonly BlockingCollection<(string Kind, JsonObject Body)> _received = new BlockingCollection<(string, JsonObject)>();
        private TcpClient _client;
        private StreamWriter _writer;

        public IntelliTradeIPCHandler Handler { get; }

        public HostEnd()
        {
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            Environment.SetEnvironmentVariable("HBUS_PORT", ((IPEndPoint)_listener.LocalEndpoint).Port.ToString());
            Handler = new IntelliTradeIPCHandler();
            var accept = _listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(TimeSpan.FromSeconds(5)), "the handler's bus did not connect");
            _client = accept.Result;
            var stream = _client.GetStream();
            _writer = new StreamWriter(stream, new UTF8Encoding(false));
            var reader = new StreamReader(stream, new UTF8Encoding(false));
            new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The line splits at the first tab: the text before it is the kind, such
                        // as response or push, and the rest parses as a JSON object.
                        int tab = line.IndexOf('\t');
                        _received.Add((line.Substring(0, tab), JsonNode.Parse(line.Substring(tab + 1)).AsObject()));
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public (string Kind, JsonObject Body) Next()
        {
            Assert.True(_received.TryTake(out var message, TimeSpan.FromSeconds(5)), "nothing arrived from the handler");
            return message;
        }

        public bool NothingMore(int milliseconds = 300)
        {
            // Returns true when nothing arrives within the wait; a message that does arrive is
            // removed from the queue.
            return !_received.TryTake(out _, milliseconds);
        }

        public void Send(string kind, string json)
        {
            _writer.WriteLine(kind + "\t" + json);
            _writer.Flush();
        }

        /// <summary>Hands one parsed request to the handler method the request's action is dispatched to.</summary>
        public Task Request(string method, string json)
        {
            var handle = typeof(IntelliTradeIPCHandler).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
            // Invoking a void method yields null, which becomes a completed task, so callers can
            // await every handler method alike.
            return handle.Invoke(Handler, new object[] { JsonNode.Parse(json).AsObject() }) as Task ?? Task.CompletedTask;
        }

        public void Dispose()
        {
            Handler.Dispose();
            _client?.Dispose();
            _listener.Stop();
        }
    }
}
