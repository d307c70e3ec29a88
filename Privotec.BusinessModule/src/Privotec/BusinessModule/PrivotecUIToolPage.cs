/*
 * Debug page that shows a CalcBrushControl beside a panel of every brush key, each paired with the
 * other key that GetSpecilLinkBrushKey finds to share its colour. The keys are the const string
 * values of BrushKeys, read by reflection. The static ListToolItems is emptied whenever a page is
 * built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using Privotec.UI;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// UI调试工具: 色阶计算和当前主题的全部画刷
    /// </summary>
    public class PrivotecUIToolPage : UserControl
    {
        /// <summary>
        /// 页面上全部画刷项 (主题变化时逐个刷新)
        /// </summary>
        public static List<ToolItem> ListToolItems { get; } = new List<ToolItem>();

        public PrivotecUIToolPage()
        {
            ListToolItems.Clear();
            var panel = new WrapPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(new CalcBrushControl());
            panel.Children.Add(new ToolPanleItem("画刷", AllBrushKeys().ToDictionary(k => k, GetSpecilLinkBrushKey)));
            this.Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        /// <summary>
        /// 与该画刷同色的另一画刷键 (画刷引用的来源); 没有则为空
        /// </summary>
        public static string GetSpecilLinkBrushKey(string brushKey)
        {
            var brush = Theme.SolidColorBrushes[brushKey];
            if (brush == null)
            {
                return string.Empty;
            }
            // Keys are scanned in the order reflection returns the fields, and the first other key
            // with an equal Color wins: with X, Y and Z all one colour, X links to Y, while Y and
            // Z link to X.
            foreach (var key in AllBrushKeys())
            {
                var other = key == brushKey ? null : Theme.SolidColorBrushes[key];
                if (other != null && other.Color == brush.Color)
                {
                    return key;
                }
            }
            return string.Empty;
        }

        private static IEnumerable<string> AllBrushKeys()
        {
            return typeof(BrushKeys).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string))
                .Select(f => (string)f.GetRawConstantValue());
        }
    }
}
