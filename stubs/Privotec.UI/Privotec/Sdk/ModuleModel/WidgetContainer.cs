// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.Sdk.ModuleModel
{
    /// <summary>放一个模块的容器: 上面是可隐藏的标题栏, 下面是模块</summary>
    public class WidgetContainer : ContentControl
    {
        private readonly DockPanel _panel = new DockPanel { LastChildFill = true };
        private readonly ContentControl _header = new ContentControl { Height = 24 };
        private readonly ContentControl _body = new ContentControl();

        public WidgetContainer(bool showHeader)
        {
            DockPanel.SetDock(_header, Dock.Top);
            _panel.Children.Add(_header);
            _panel.Children.Add(_body);
            this.Content = _panel;
            HideHeader(showHeader);
        }

        /// <summary>显示/隐藏标题栏(参数为 true 时显示)</summary>
        public void HideHeader(bool showHeader)
        {
            _header.Visibility = showHeader ? Visibility.Visible : Visibility.Collapsed;
        }

        public void SetSingleWidget(Widget widget)
        {
            _body.Content = widget;
        }
    }
}
