/*
 * The other half of CommonHelpers: the full executable path of another process. From Vista on,
 * Windows gives it through QueryFullProcessImageName with only limited query rights; elsewhere the
 * process's main module is read. An inaccessible process gives an empty string.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Privotec.BusinessModule
{
    public partial class CommonHelpers
    {
        private const uint PROCESS_QUERY_LIMITED_INFORMATION = 0x1000;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(uint desiredAccess, bool inheritHandle, int processId);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool QueryFullProcessImageName(IntPtr process, int flags, StringBuilder exeName, ref int size);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        private static string GetExcuteablePathAboveVista(int processId)
        {
            if (!OperatingSystem.IsWindows())
            {
                try
                {
                    return Process.GetProcessById(processId).MainModule?.FileName ?? string.Empty;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            IntPtr handle = OpenProcess(PROCESS_QUERY_LIMITED_INFORMATION, false, processId);
            if (handle == IntPtr.Zero)
            {
                return string.Empty;
            }
            try
            {
                var buffer = new StringBuilder(1024);
                int size = buffer.Capacity;
                return QueryFullProcessImageName(handle, 0, buffer, ref size) ? buffer.ToString(0, size) : string.Empty;
            }
            finally
            {
                CloseHandle(handle);
            }
        }
    }
}
