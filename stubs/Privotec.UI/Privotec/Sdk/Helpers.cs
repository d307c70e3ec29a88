// Stand-in for the maker's framework: only the members the program calls.
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Privotec.Sdk
{
    /// <summary>
    /// 框架的常用绘图帮助方法
    /// </summary>
    public static class Helpers
    {
        public static readonly Typeface DefaultTypeface = new Typeface("Microsoft YaHei");

        /// <summary>
        /// 用默认字体生成一段可绘制的文字
        /// </summary>
        public static FormattedText MakeFormattedText(string text, Brush foreground, double fontSize)
        {
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, DefaultTypeface, fontSize, foreground, 1.0);
        }

        /// <summary>
        /// 账号在别处登录: 记日志并退出程序
        /// </summary>
        public static void HandleKickUsers(string message)
        {
            Privotec.Util.LogHelper.Quote.LogError("kicked: " + message);
            Application.Current?.Dispatcher.InvokeAsync(() => Application.Current.Shutdown());
        }
    }
}
