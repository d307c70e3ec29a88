/*
 * Builds a small-font temporary TabItem whose header comes from a resource key and whose width is
 * bounded by measured text, and fills it with content when content is given.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Privotec.UI;
using Privotec.Sdk.ModuleModel;

namespace Privotec.BusinessModule {
    public static class TabItemHelp {
        //保留与表格类似的：临时Tab页
        public static TabItem MakeTemp(string header_name_key, object content, WidgetContainer container) {
            var tab = new TabItem {
                Header = string.Empty,
                Padding = new Thickness(5, 1, 5, 2),
            };
            tab.SetResourceReference(TabItem.FontSizeProperty, FontKeys.Small);
            if (!string.IsNullOrEmpty(header_name_key)) {
                // The header follows the resource dynamically, but the widths below are measured
                // once, from the text found at creation.
                tab.SetResourceReference(HeaderedContentControl.HeaderProperty, header_name_key);
                var headerText = (string)tab.FindResource(header_name_key);
                // MaxWidth fits the header text plus the horizontal padding. MinWidth uses a
                // two-character sample, so short headers still get a minimum width.
                tab.MaxWidth = Privotec.UI.Theme.Fonts.MakeFormattedText(headerText, Brushes.Black, Privotec.UI.Theme.Fonts.Small).Width + tab.Padding.Left + tab.Padding.Right;
                tab.MinWidth = Privotec.UI.Theme.Fonts.MakeFormattedText("国国", Brushes.Black, Privotec.UI.Theme.Fonts.Small).Width + tab.Padding.Left + tab.Padding.Right;
            }
            // Null content leaves the tab's content unset.
            if (content != null) {
                tab.Content = content;
            }
            return tab;
        }
    }
}
