// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Diagnostics;
using Serilog.Events;

namespace Privotec.Util
{
    /// <summary>
    /// 一路日志: 写到 Trace, 带日志名和级别
    /// </summary>
    public class Logger
    {
        public Logger(string name)
        {
            Name = name;
        }

        public string Name { get; }

        private void Write(string level, string message) => Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{Name}] {level} {message}");

        private void Write(LogEventLevel level, string message)
        {
            Write(level.ToString().ToUpperInvariant(), message);
            LogOutput?.Invoke(message, level);
        }

        public void LogError(string message) => Write(LogEventLevel.Error, message);

        public void LogInfo(string message) => Write(LogEventLevel.Information, message);

        /// <summary>调试日志: 只在 EnableDebugLog 打开时记</summary>
        public void LogDebug(string message)
        {
            if (EnableDebugLog)
            {
                Write(LogEventLevel.Debug, message);
            }
        }

        /// <summary>记调试日志 (控制台打开时打开)</summary>
        public bool EnableDebugLog { get; set; }

        /// <summary>每条日志: 内容与级别</summary>
        public event Action<string, LogEventLevel> LogOutput;

        /// <summary>每条加载耗时记录: 内容与级别</summary>
        public event Action<string, LogEventLevel> POutput;

        /// <summary>只有内部用户才记的日志</summary>
        public void LogWhenInnerUser(string message)
        {
            if (InnerUser.IsInner())
            {
                LogInfo(message);
            }
        }
    }
}
