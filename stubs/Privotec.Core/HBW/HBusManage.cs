// Stand-in for the maker's HBus IPC framework: a message bus to the host process over loopback TCP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HBW
{
    /// <summary>
    /// 与宿主进程之间的消息总线. 连接 HBUS_HOST:HBUS_PORT (环境变量, 默认 127.0.0.1:47800),
    /// 每条消息一行: "request|response|push" + 制表符 + json; 断线时发出的消息排队, 连上后补发
    /// </summary>
    public class HBusManage : IDisposable
    {
        public const int DefaultPort = 47800;

        private readonly object _lock = new object();
        private readonly List<string> _pending = new List<string>();
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private TcpClient _client;
        private StreamWriter _writer;
        private bool _disposed;

        public event Action<string, bool> OnHandleRequest;

        public event Action<string, bool> OnHandleResponse;

        public event Action<string, bool> OnHandlePush;

        public HBusManage()
        {
            var thread = new Thread(Run) { IsBackground = true, Name = "HBusManage" };
            thread.Start();
        }

        public static string Host => Environment.GetEnvironmentVariable("HBUS_HOST") is { Length: > 0 } host ? host : "127.0.0.1";

        public static int Port => int.TryParse(Environment.GetEnvironmentVariable("HBUS_PORT"), out var port) ? port : DefaultPort;

        public void SendRequest(string json, bool async)
        {
            Send("request", json);
        }

        public void SendResponse(string json)
        {
            Send("response", json);
        }

        public void SendPush(string json)
        {
            Send("push", json);
        }

        private void Send(string kind, string json)
        {
            var line = kind + "\t" + (json ?? "").Replace('\r', ' ').Replace('\n', ' ');
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }
                if (_writer == null)
                {
                    _pending.Add(line);
                    return;
                }
                try
                {
                    _writer.WriteLine(line);
                    _writer.Flush();
                }
                catch (IOException)
                {
                    _pending.Add(line);
                    CloseConnection();
                }
            }
        }

        private void Run()
        {
            while (!_cts.IsCancellationRequested)
            {
                TcpClient client = new TcpClient();
                try
                {
                    client.Connect(Host, Port);
                }
                catch (SocketException)
                {
                    client.Dispose();
                    if (_cts.Token.WaitHandle.WaitOne(500))
                    {
                        return;
                    }
                    continue;
                }

                var stream = client.GetStream();
                var reader = new StreamReader(stream, new UTF8Encoding(false));
                lock (_lock)
                {
                    if (_disposed)
                    {
                        client.Dispose();
                        return;
                    }
                    _client = client;
                    _writer = new StreamWriter(stream, new UTF8Encoding(false));
                    foreach (var line in _pending)
                    {
                        _writer.WriteLine(line);
                    }
                    _pending.Clear();
                    _writer.Flush();
                }

                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        try
                        {
                            Dispatch(line);
                        }
                        catch (Exception ex)
                        {
                            Console.Error.WriteLine("HBusManage handler error: " + ex.Message);
                        }
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }

                lock (_lock)
                {
                    if (_client == client)
                    {
                        CloseConnection();
                    }
                }
            }
        }

        private void Dispatch(string line)
        {
            int tab = line.IndexOf('\t');
            if (tab < 0)
            {
                return;
            }
            var kind = line.Substring(0, tab);
            var json = line.Substring(tab + 1);
            switch (kind)
            {
                case "request":
                    OnHandleRequest?.Invoke(json, true);
                    break;
                case "response":
                    OnHandleResponse?.Invoke(json, true);
                    break;
                case "push":
                    OnHandlePush?.Invoke(json, true);
                    break;
            }
        }

        private void CloseConnection()
        {
            _writer = null;
            _client?.Dispose();
            _client = null;
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                _cts.Cancel();
                CloseConnection();
            }
        }
    }
}
