// Stand-in for the host program that embeds the intelligent-trade windows: the other end of the HBus (see HBW.HBusManage).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace IntelliTradePeer
{
    /// <summary>
    /// Listens on HBUS_HOST:HBUS_PORT (default 127.0.0.1:47800), waits for the product to connect,
    /// sends the requests read from stdin / --script FILE / --demo (the demo once the product's first message arrives), prints every reply, push and request
    /// it receives, and answers the product's own requests (createwnd cef, navigateurl, setpos, setprice, setcode).
    /// Input lines: "request JSON", "push JSON", "response JSON", bare "JSON" (a request), "wait MS", "# comment".
    /// </summary>
    public static class Program
    {
        private static readonly object _writeLock = new object();
        private static StreamWriter _writer;
        private static readonly ManualResetEventSlim _firstMessage = new ManualResetEventSlim();

        public static int Main(string[] args)
        {
            string host = Environment.GetEnvironmentVariable("HBUS_HOST") is { Length: > 0 } h ? h : "127.0.0.1";
            int port = int.TryParse(Environment.GetEnvironmentVariable("HBUS_PORT"), out var p) ? p : 47800;
            TextReader input = Console.In;
            int linger = 5000;
            bool demo = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[++i]);
                        break;
                    case "--script":
                        input = new StreamReader(args[++i], Encoding.UTF8);
                        break;
                    case "--demo":
                        input = new StringReader(DemoScript);
                        demo = true;
                        break;
                    case "--linger":
                        linger = int.Parse(args[++i]);
                        break;
                }
            }

            var listener = new TcpListener(IPAddress.Parse(host), port);
            listener.Start();
            Console.WriteLine($"peer listening on {host}:{port}, start the product with HBUS_PORT={port}");
            using var client = listener.AcceptTcpClient();
            listener.Stop();
            Console.WriteLine("product connected");
            var stream = client.GetStream();
            _writer = new StreamWriter(stream, new UTF8Encoding(false));
            var reader = new Thread(() => ReadLoop(new StreamReader(stream, new UTF8Encoding(false)))) { IsBackground = true };
            reader.Start();
            if (demo)
            {
                // The product connects its bus before its Application exists; its first message
                // (the login notice) says it can take requests.
                _firstMessage.Wait();
            }

            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("wait "))
                {
                    Thread.Sleep(int.Parse(line.Substring(5).Trim()));
                    continue;
                }
                int space = line.IndexOf(' ');
                string kind = line.StartsWith("{") || space < 0 ? "request" : line.Substring(0, space);
                string json = line.StartsWith("{") || space < 0 ? line : line.Substring(space + 1);
                Send(kind, json);
            }

            reader.Join(linger);
            return 0;
        }

        private static void Send(string kind, string json)
        {
            Console.WriteLine($">> {kind} {json}");
            lock (_writeLock)
            {
                _writer.WriteLine(kind + "\t" + json);
                _writer.Flush();
            }
        }

        private static void ReadLoop(StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int tab = line.IndexOf('\t');
                    if (tab < 0)
                    {
                        continue;
                    }
                    string kind = line.Substring(0, tab);
                    string json = line.Substring(tab + 1);
                    Console.WriteLine($"<< {kind} {json}");
                    _firstMessage.Set();
                    if (kind == "request")
                    {
                        Answer(json);
                    }
                }
            }
            catch (IOException)
            {
            }
            _firstMessage.Set();
            Console.WriteLine("product disconnected");
        }

        /// <summary>
        /// The host has no windows of its own here: createwnd answers hwnd 0, the rest are acknowledged.
        /// </summary>
        private static void Answer(string json)
        {
            var request = JsonNode.Parse(json) as JsonObject;
            if (request == null)
            {
                return;
            }
            var reply = new JsonObject
            {
                ["id"] = request["id"]?.DeepClone(),
                ["errorcode"] = "0",
                ["msg"] = "ok",
            };
            if (request["action"]?.ToString() == "createwnd")
            {
                reply["result"] = new JsonObject { ["hwnd"] = 0 };
            }
            Send("response", reply.ToJsonString());
        }

        private const string DemoScript = @"
{""id"":1,""action"":""loginaccount"",""account"":""10001"",""companyid"":""MoNiSDK"",""counterid"":""1"",""password"":""secret""}
{""id"":2,""action"":""notifyaccount"",""type"":""logout"",""account"":""10001"",""companyid"":""MoNiSDK"",""counterid"":""1""}
{""id"":3,""action"":""deleteaccount"",""account"":""10001"",""companyid"":""MoNiSDK"",""counterid"":""1""}
{""id"":4,""action"":""setcode"",""code"":""rb2505"",""market"":""UIFI""}
{""id"":5,""action"":""createwnd"",""wndtype"":""hq"",""parent"":""0"",""left"":""0"",""top"":""0"",""width"":""1200"",""height"":""800""}
{""id"":6,""action"":""setpos"",""flag"":""0"",""hwnd"":""0"",""left"":""10"",""top"":""10"",""width"":""1000"",""height"":""700""}
{""id"":7,""action"":""setskin"",""skin"":""white""}
{""id"":8,""action"":""saveconfig"",""account"":""10001""}
{""id"":9,""action"":""qrydeal"",""account"":""10001"",""companyid"":""MoNiSDK"",""counterid"":""1""}
{""id"":10,""action"":""qryfund"",""account"":""10001"",""companyid"":""MoNiSDK"",""counterid"":""1""}
{""id"":11,""action"":""qryposition"",""account"":""10001"",""companyid"":""MoNiSDK"",""counterid"":""1""}
{""id"":12,""action"":""qryhistorystatement"",""account"":""10001"",""companyid"":""MoNiSDK"",""counterid"":""1"",""startdate"":""20261201"",""enddate"":""20261217""}
wait 2000
{""id"":13,""action"":""closefutures"",""account"":""10001""}
";
    }
}
