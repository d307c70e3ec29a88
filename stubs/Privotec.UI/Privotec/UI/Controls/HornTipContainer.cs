// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 带小尖角的提示框: 尖角在上方 (位置由 hornMargin 定), 内容在下方的框里
    /// </summary>
    public class HornTipContainer : Grid
    {
        public HornTipContainer(UIElement content, double width, Thickness hornMargin)
        {
            this.Width = width;
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Top;
            this.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            this.RowDefinitions.Add(new RowDefinition());
            var horn = new Polygon { Points = new PointCollection { new Point(0, 6), new Point(6, 0), new Point(12, 6) }, Margin = hornMargin, HorizontalAlignment = HorizontalAlignment.Left };
            horn.SetResourceReference(Shape.FillProperty, BrushKeys.C1);
            var box = new Border { Padding = new Thickness(8, 4, 8, 4), Child = content };
            box.SetBackgroundKey(BrushKeys.C1);
            Grid.SetRow(box, 1);
            this.Children.Add(horn);
            this.Children.Add(box);
        }
    }
}
