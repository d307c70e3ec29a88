// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Diagnostics;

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

        public void LogError(string message) => Write("ERROR", message);

        public void LogInfo(string message) => Write("INFO", message);

        public void LogDebug(string message) => Write("DEBUG", message);

        /// <summary>只有内部用户才记的日志; 这里没有内部用户</summary>
        public void LogWhenInnerUser(string message)
        {
        }
    }
}
