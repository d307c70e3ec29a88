/*
 * Code-behind of the DIY page's resource dictionary. The templates live in application resources,
 * so their event handlers land here; each one finds the layout tab the element belongs to and hands
 * the event to that tab (or, for the tab header, to its tab control). A template or toolbox element
 * sits in the content of the selected tab, which the tab control shows, so for those the owner is
 * the selected tab of the nearest tab control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Product.Base
{
    /// <summary>
    /// Loaded through its pack URI (FuturesDiyPage merges it by Source), which creates this class and
    /// connects the handlers below.
    /// </summary>
    public partial class FuturesDiyResourceDictionary : ResourceDictionary
    {
        private static DiyHeadTabItem OwnerItem(object sender)
        {
            var element = sender as DependencyObject;
            while (element != null)
            {
                if (element is DiyHeadTabItem item)
                {
                    return item;
                }
                if (element is DiyHeadTabControl tabControl)
                {
                    return tabControl.SelectedItem as DiyHeadTabItem;
                }
                element = element is Visual ? VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return null;
        }

        private void DiyHeadTabItemClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is DiyHeadTabItem item && ItemsControl.ItemsControlFromItemContainer(item) is DiyHeadTabControl tabControl)
            {
                tabControl.DiyHeadTabItemClick(sender, e);
            }
        }

        private void MoreMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((sender as FrameworkElement)?.TemplatedParent as DiyHeadTabItem)?.MoreMouseLeftButtonDown(sender, e);
        }

        private void LoadTemplateMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OwnerItem(sender)?.LoadTemplateMouseLeftButtonDown(sender, e);
        }

        private void EditTemplateMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OwnerItem(sender)?.EditTemplateMouseLeftButtonDown(sender, e);
            // The icon sits on the template's card; handled here so the card does not load it.
            e.Handled = true;
        }

        private void DelTemplateMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OwnerItem(sender)?.DelTemplateMouseLeftButtonDown(sender, e);
            e.Handled = true;
        }

        private void ToolsMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OwnerItem(sender)?.ToolsMouseLeftButtonDown(sender, e);
        }

        private void ToolsMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OwnerItem(sender)?.ToolsMouseLeftButtonUp(sender, e);
        }

        private void ToolsMouseEnter(object sender, MouseEventArgs e)
        {
            OwnerItem(sender)?.ToolsMouseEnter(sender, e);
        }

        private void ToolsMouseLeave(object sender, MouseEventArgs e)
        {
            OwnerItem(sender)?.ToolsMouseLeave(sender, e);
        }
    }
}
