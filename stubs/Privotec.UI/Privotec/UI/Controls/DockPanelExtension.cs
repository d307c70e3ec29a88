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
        /// <summary>
        /// 按默认停靠 (左) 添加; 最后一个子元素按 LastChildFill 填满
        /// </summary>
        public static void AddChild(this DockPanel panel, UIElement element)
        {
            panel.Children.Add(element);
        }

        public static void AddChild(this DockPanel panel, UIElement element, Dock dock)
        {
            DockPanel.SetDock(element, dock);
            panel.Children.Add(element);
        }
    }
}
