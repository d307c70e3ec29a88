// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 把元素的画刷/字号绑到主题资源键上(资源换了, 元素跟着变)
    /// </summary>
    public static class UserControlExtension
    {
        public static void SetBackgroundKey(this FrameworkElement element, string key)
        {
            Bind(element, key, Control.BackgroundProperty, Border.BackgroundProperty, Panel.BackgroundProperty, TextBlock.BackgroundProperty);
        }

        public static void SetForegroundKey(this FrameworkElement element, string key)
        {
            Bind(element, key, Control.ForegroundProperty, null, null, TextBlock.ForegroundProperty);
        }

        public static void SetBorderBrushKey(this FrameworkElement element, string key)
        {
            Bind(element, key, Control.BorderBrushProperty, Border.BorderBrushProperty, null, null);
        }

        public static void SetFontSizeKey(this FrameworkElement element, string key)
        {
            Bind(element, key, Control.FontSizeProperty, null, null, TextBlock.FontSizeProperty);
        }

        private static void Bind(FrameworkElement element, string key, DependencyProperty control, DependencyProperty border, DependencyProperty panel, DependencyProperty text)
        {
            DependencyProperty property = element switch
            {
                Control => control,
                Border => border,
                Panel => panel,
                TextBlock => text,
                _ => null,
            };
            if (property != null)
            {
                element.SetResourceReference(property, key);
            }
        }
    }
}
