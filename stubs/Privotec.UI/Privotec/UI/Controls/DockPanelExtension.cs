// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// DockPanel: 添加子元素并指定停靠方向
    /// </summary>
    public static class DockPanelExtension
    {
        public static void AddChild(this DockPanel panel, UIElement element, Dock dock)
        {
            DockPanel.SetDock(element, dock);
            panel.Children.Add(element);
        }
    }
}
