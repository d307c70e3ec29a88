/*
 * Extension helpers that hide or show a tab control's headers and its content area, plus a
 * dictionary merge. Hiding headers collapses every tab item and, for PrivotecTabControl, its
 * header border too. Content visibility is reached by reflection into the template part named
 * contentPanel.
 */
using Privotec.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Jalsavan.Sdk
{
    public static class TabControlExtension
    {
        public static void HideHeader(this TabControl tab)
        {
            // Cast<TabItem> throws if any item is not a TabItem.
            tab.Items.Cast<TabItem>().ToList().ForEach(t => t.Visibility = Visibility.Collapsed);
            tab.SetTabPanelVisible(Visibility.Collapsed);
        }

        public static void ShowHeader(this TabControl tab)
        {
            tab.Items.Cast<TabItem>().ToList().ForEach(t => t.Visibility = Visibility.Visible);
            tab.SetTabPanelVisible(Visibility.Visible);
        }

        public static void SetTabPanelVisible(this TabControl tab, Visibility vis)
        {
            // Other TabControl types have no HeaderBorder, so for them only the items change.
            if (tab is Privotec.UI.Controls.PrivotecTabControl)
            {
                PrivotecTabControl trueTab = (PrivotecTabControl)tab;
                if (trueTab.HeaderBorder != null)
                    trueTab.HeaderBorder.Visibility = vis;
            }
        }

        public static void ShowTagContent(this TabControl tab)
        {
            try
            {
                // GetTemplateChild is protected, hence the reflection; it returns null before the
                // template is applied or when the part is absent, and then nothing changes. A part
                // that is not a Border leaves border null, and the resulting exception is
                // swallowed like any other.
                System.Reflection.MethodInfo dynMethod = typeof(TabControl).GetMethod("GetTemplateChild", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var content = dynMethod.Invoke(tab, new object[] { "contentPanel" });
                if (content != null)
                {
                    var border = content as Border;
                    border.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            {

            }
        }

        public static void HideTagContent(this TabControl tab)
        {
            try
            {
                System.Reflection.MethodInfo dynMethod = typeof(TabControl).GetMethod("GetTemplateChild", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var content = dynMethod.Invoke(tab, new object[] { "contentPanel" });
                if (content != null)
                {
                    var border = content as Border;
                    border.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception)
            {

            }
        }

        public static bool IsTagContentVisible(this TabControl tab)
        {
            try
            {
                System.Reflection.MethodInfo dynMethod = typeof(TabControl).GetMethod("GetTemplateChild", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var content = dynMethod.Invoke(tab, new object[] { "contentPanel" });
                if (content != null)
                {
                    var border = content as Border;
                    // IsVisible is also false when an ancestor is hidden, so it can differ from
                    // the part's own Visibility; failures and a missing part return false.
                    return border.IsVisible;
                }

                return false;
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// Copies each entry into source and overwrites keys that are already present, so values
        /// from data win on conflicts.
        /// </summary>
        public static void AddRange<T, F>(this Dictionary<T, F> source, Dictionary<T, F> data)
        {
            foreach (KeyValuePair<T, F> item in data)
            {
                source[item.Key] = item.Value;
            }
        }
    }
}
