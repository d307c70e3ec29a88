// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Privotec.Util
{
    /// <summary>
    /// 最后一道异常处理: 记日志, 不让程序因此退出
    /// </summary>
    public static class ExceptionHelper
    {
        public static void FinalHandler(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            LogHelper.Quote.LogError("UI thread exception: " + e.Exception);
            e.Handled = true;
        }

        public static void FinalHandlerFromUnUIThread(object sender, UnhandledExceptionEventArgs e)
        {
            LogHelper.Quote.LogError("thread exception: " + e.ExceptionObject);
        }

        public static void TaskExceptionHandler(object sender, UnobservedTaskExceptionEventArgs e)
        {
            LogHelper.Quote.LogError("task exception: " + e.Exception);
            e.SetObserved();
        }
    }
}
