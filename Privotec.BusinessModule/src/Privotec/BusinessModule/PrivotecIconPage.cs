/*
 * Builds a scrollable gallery of the Drawing resources reachable from the application resources.
 * FindDrawingKeys lazily walks a dictionary and then its merged dictionaries. The constructor
 * shows each distinct key, sorted, as a 24-pixel PrivotecIcon above a read-only, borderless text
 * box, so the key can be selected and copied.
 */
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Privotec.UI.Controls;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 图标一览: 程序资源里的全部矢量图标和它们的键
    /// </summary>
    public class PrivotecIconPage : UserControl
    {
        public PrivotecIconPage()
        {
            var panel = new WrapPanel();
            // Without a running Application the page stays empty; Distinct removes keys that
            // appear in several dictionaries.
            var keys = Application.Current == null ? Enumerable.Empty<string>() : FindDrawingKeys(Application.Current.Resources).Distinct().OrderBy(k => k);
            foreach (var key in keys)
            {
                var item = new StackPanel { Width = 120, Margin = new Thickness(4) };
                item.Children.Add(new PrivotecIcon(key) { Width = 24, Height = 24 });
                item.Children.Add(new TextBox { Text = key, IsReadOnly = true, BorderThickness = new Thickness(0), HorizontalContentAlignment = HorizontalAlignment.Center });
                panel.Children.Add(item);
            }
            this.Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        private static System.Collections.Generic.IEnumerable<string> FindDrawingKeys(ResourceDictionary dictionary)
        {
            foreach (DictionaryEntry entry in dictionary)
            {
                // Only string keys whose value is a Drawing count; other resources are skipped.
                if (entry.Key is string key && entry.Value is Drawing)
                {
                    yield return key;
                }
            }
            foreach (var merged in dictionary.MergedDictionaries)
            {
                foreach (var key in FindDrawingKeys(merged))
                {
                    yield return key;
                }
            }
        }
    }
}
