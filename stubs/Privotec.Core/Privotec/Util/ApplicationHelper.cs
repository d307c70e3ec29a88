// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Util
{
    /// <summary>
    /// 程序目录
    /// </summary>
    public static class ApplicationHelper
    {
        public static string BaseDirectory { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>入口程序的版本号</summary>
        public static string GetExeVersion()
        {
            return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "0.0.0.0";
        }
    }
}
