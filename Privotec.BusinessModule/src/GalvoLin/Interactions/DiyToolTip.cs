/*
 * Builds a fixed-size tooltip: a border holding a grid, with a title row above a column of
 * name/value rows. The title row has the title on the left and a percentage on the right. SetData
 * rebuilds the rows from a dictionary and shows the tooltip only when that dictionary has at least
 * one entry. SetTitle and SetPercetBlock change the header on their own, and AddChild docks extra
 * elements into the same row column.
 */
using GalvoLin.Interactions;
using Privotec.UI.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GalvoLin.Interactions
{
    public class DiyToolTip : ToolTip
    {
        DockPanel _dockMain = new DockPanel();
        DockPanel _dockTitle = new DockPanel();
        TextBlock _titleBlock = new TextBlock() { FontSize = 11 };
        TextBlock _percentBlock = new TextBlock() { Margin = new Thickness(8, 0, 0, 0), FontSize = 11, HorizontalAlignment = HorizontalAlignment.Right };
        /// <summary>
        /// With LastChildFill off, the last row keeps its natural height instead of stretching over
        /// the space left below it.
        /// </summary>
        DockPanel _dockContent = new DockPanel() { LastChildFill = false };
        Border _border = new Border() { Width = 131, Height = 132, CornerRadius = new CornerRadius(3), Margin = new Thickness(8, 0, 8, 8) };
        Grid _layers = new Grid();

        public DiyToolTip()
        {
            // Starts collapsed, so nothing shows until SetData gets a non-empty dictionary.
            Visibility = Visibility.Collapsed;
            _layers.Children.Add(_dockMain);
            _border.Child = _layers;
            Content = _border;
            _dockTitle.AddChild(_titleBlock, Dock.Left);
            _dockTitle.AddChild(_percentBlock, Dock.Right);
            _dockMain.AddChild(_dockTitle, Dock.Top);
            _dockMain.AddChild(_dockContent, Dock.Top);
        }
        public override Border Border => _border;
        public override Grid Layers => _layers;
        public override DockPanel TextContainer => _dockMain;
        /// <summary>
        /// When showName is null or empty the panel comes back empty, but it still adds a blank row
        /// with its 4-unit top margin; a null value is shown as empty text.
        /// </summary>
        DockPanel MakeValueText(string showName, string showValue)
        {
            var dockText = new DockPanel() { LastChildFill = false, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 4, 0, 0) };
            if (!string.IsNullOrEmpty(showName))
            {
                var nameblock = new TextBlock() { Text = showName + ": ", FontSize = 11 };
                var valueblock = new TextBlock() { Text = showValue ?? "", FontSize = 11 };
                dockText.AddChild(nameblock, Dock.Left);
                dockText.AddChild(valueblock, Dock.Right);
            }
            return dockText;
        }
        public override void PushData(List<SeriesData> series)
        {

        }
        public void SetData(Dictionary<string, string> dicData)
        {
            // Old rows are always cleared first, so null or an empty dictionary both empties the
            // rows and hides the tooltip.
            _dockContent.Children.Clear();
            if (dicData == null || dicData.Count <= 0) { Visibility = Visibility.Collapsed; }
            else
            {
                Visibility = Visibility.Visible;
                // Rows are stacked top-down in the dictionary's enumeration order.
                foreach (var key in dicData.Keys) { _dockContent.AddChild(MakeValueText(key, dicData[key]), Dock.Top); }
            }
        }
        public void AddChild(UIElement element, Dock dock)
        {
            if (element != null)
            {
                _dockContent.AddChild(element,dock );
            }
        }
        public void SetTitle(string name)
        {
            _titleBlock.Text = name;
        }
        public void SetPercetBlock(double value, System.Windows.Media.Brush brush)
        {
            // NaN or infinite values show "--" and keep whatever foreground an earlier call set.
            if(double.IsNaN(value) || double.IsInfinity(value))
            {
                _percentBlock.Text = "--";
            }
            else
            {
                // "p2" formats a percentage with two decimals in the current culture, so 0.0123
                // shows as 1.23 with a percent sign.
                _percentBlock.Text = value.ToString("p2");
                _percentBlock.Foreground = brush;
            }
        }
    }
}
