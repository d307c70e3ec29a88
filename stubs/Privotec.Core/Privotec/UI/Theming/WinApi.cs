// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.IO;
using System.Runtime.InteropServices;
using PeanutButter.INI;

namespace Privotec.UI.Theming
{
    /// <summary>
    /// Windows 接口的托管替身
    /// </summary>
    public static class WinApi
    {
        /// <summary>
        /// 写 ini 文件的一个键: key 为 null 时删去整节, value 为 null 时删去这个键; 文件或节不存在时新建
        /// </summary>
        public static bool WritePrivateProfileString(string section, string key, string value, string filePath)
        {
            if (section == null || filePath == null)
            {
                return false;
            }
            var ini = new INIFile(filePath) { WrapValueInQuotes = false };
            if (key == null)
            {
                ini.RemoveSection(section);
            }
            else if (value == null)
            {
                ini.RemoveValue(section, key);
            }
            else
            {
                ini.SetValue(section, key, value);
            }
            var dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            ini.Persist();
            return true;
        }

        /// <summary>当前进程的伪句柄</summary>
        public static IntPtr GetCurrentProcess()
        {
            return new IntPtr(-1);
        }

        /// <summary>结束进程: 只能结束当前进程</summary>
        public static bool TerminateProcess(IntPtr process, uint exitCode)
        {
            // Unlike the Win32 TerminateProcess, which ends whatever process the handle names,
            // this stub acts only on the pseudo-handle -1 from GetCurrentProcess and returns false
            // for any other handle. It then calls Environment.Exit, which runs the runtime's exit
            // handlers, whereas the Win32 call ends the process at once without them.
            if (process != new IntPtr(-1))
            {
                return false;
            }
            Environment.Exit((int)exitCode);
            return true;
        }

        [DllImport("user32.dll", EntryPoint = "SetParent")]
        private static extern IntPtr NativeSetParent(IntPtr child, IntPtr newParent);

        /// <summary>把窗口嵌进宿主窗口; 不是 Windows 时不做</summary>
        public static IntPtr SetParent(IntPtr child, IntPtr newParent)
        {
            return OperatingSystem.IsWindows() ? NativeSetParent(child, newParent) : IntPtr.Zero;
        }
    

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        private static extern IntPtr NativeFindWindow(string className, string windowName);

        /// <summary>按类名或标题找顶层窗口, 返回句柄; 找不到(或不是 Windows)为 0</summary>
        public static int FindWindow(string className, string windowName)
        {
            return OperatingSystem.IsWindows() ? NativeFindWindow(className, windowName).ToInt32() : 0;
        }

        [DllImport("user32.dll", EntryPoint = "SwitchToThisWindow")]
        private static extern void NativeSwitchToThisWindow(IntPtr hWnd, bool altTab);

        /// <summary>把窗口切到前台; 不是 Windows 时不做</summary>
        public static void SwitchToThisWindow(IntPtr hWnd, bool altTab)
        {
            if (OperatingSystem.IsWindows()) NativeSwitchToThisWindow(hWnd, altTab);
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>窗口所在的显示器; flags 2 = 取最近的显示器</summary>
        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint flags);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO info);

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>显示器区域与工作区 (不含任务栏)</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MONITORINFO
        {
            public uint cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public uint dwFlags;
        }
    }
}
