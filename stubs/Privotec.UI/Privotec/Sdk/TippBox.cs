// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Privotec.UI;

namespace Privotec.Sdk
{
    /// <summary>在某个元素上短暂显示一句提示, 几秒后自动关闭</summary>
    public static class TippBox
    {
        /// <summary>提示文字取自资源键 textKey</summary>
        public static void Show(string textKey, UIElement target, PlacementMode placement, int seconds)
        {
            var text = new TextBlock();
            text.SetResourceReference(TextBlock.TextProperty, textKey);
            Open(text, target, placement, 0, 0, seconds);
        }

        /// <summary>显示文字 text; iconKey 为图标资源键, 可为空</summary>
        public static void Show(string iconKey, string text, UIElement target, PlacementMode placement, double verticalOffset, double horizontalOffset, int seconds)
        {
            Open(new TextBlock { Text = text }, target, placement, verticalOffset, horizontalOffset, seconds);
        }

        private static void Open(TextBlock text, UIElement target, PlacementMode placement, double verticalOffset, double horizontalOffset, int seconds)
        {
            var border = new Border { Child = text, Padding = new Thickness(10, 6, 10, 6) };
            border.SetResourceReference(Border.BackgroundProperty, BrushKeys.F2);
            var popup = new Popup { Child = border, PlacementTarget = target, Placement = placement, VerticalOffset = verticalOffset, HorizontalOffset = horizontalOffset, AllowsTransparency = true, IsOpen = true };
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(seconds) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                popup.IsOpen = false;
            };
            timer.Start();
        }
    }
}
