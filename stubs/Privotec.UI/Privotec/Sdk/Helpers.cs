// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Privotec.Core;
using Privotec.Util;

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
        /// 全部可选周期; withTrend 时含分时, withDay 时含日线
        /// </summary>
        public static List<Period> GetAllPeiods(bool withTrend, bool withDay)
        {
            var periods = DefaultPeriods.all_periods;
            if (withTrend)
            {
                periods.Insert(0, Periods.trend);
            }
            if (withDay)
            {
                periods.Add(Periods.day);
            }
            return periods;
        }

        /// <summary>
        /// 按周期长短排序 (周期编号由短到长)
        /// </summary>
        public static List<Period> SortListPeriod(List<Period> periods)
        {
            var sorted = new List<Period>(periods);
            sorted.Sort((a, b) => a.Id().CompareTo(b.Id()));
            return sorted;
        }

        /// <summary>
        /// 当前登录账号 (用户目录名); 未登录为空串
        /// </summary>
        public static string GetCurUserName()
        {
            return DataCenter.Current.UserToken?.Info?.Account ?? string.Empty;
        }

        /// <summary>
        /// 可视树里第一个 T 类型的后代 (深度优先); 没有为 null
        /// </summary>
        public static T GetFirstVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    return found;
                }
                var deeper = GetFirstVisualChild<T>(child);
                if (deeper != null)
                {
                    return deeper;
                }
            }
            return null;
        }

        /// <summary>
        /// 账号在别处登录: 记日志并退出程序
        /// </summary>
        public static void HandleKickUsers(string message)
        {
            LogHelper.Quote.LogError("kicked: " + message);
            Application.Current?.Dispatcher.InvokeAsync(() => Application.Current.Shutdown());
        }

        /// <summary>鼠标下方(可视树里最近的)T 类型元素; 没有为 null</summary>
        public static T GetElementUnderMouse<T>() where T : DependencyObject
        {
            DependencyObject element = Mouse.DirectlyOver as DependencyObject;
            while (element != null && !(element is T))
            {
                element = element is Visual || element is Visual3D ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return element as T;
        }

        /// <summary>请求重启程序(登录另一账号); isSilent 时不提示. 这里没有谁去完成重启</summary>
        public static void NotifyRestart(bool isSilent)
        {
        }
    }
}
