/*
 * Opens a debug window whose tabs host UI tool pages, with a check box in the tab strip's
 * right-side area that toggles Topmost. The icon tab's page is created only the first time that
 * tab is selected; the other pages are created together with the window.
 */
using System.Windows;
using System.Windows.Controls;
using Privotec.UI.Controls;
using System.Windows.Media;
using Privotec.UI;

namespace Privotec.BusinessModule
{
    class UIToolWindow : PrivotecWindow
    {
        private PrivotecTabControl MainTab { get; }
        private TabItem PrivotecIconItem;
        private CheckBox btn_TopMost;
        public UIToolWindow() : base(true, false)
        {
            this.MainTab = new PrivotecTabControl { Margin = new Thickness(0, 0, 0, 0) };

            this.PrivotecIconItem = new TabItem { Header="远航版图标"};
            this.btn_TopMost = new CheckBox
            {
                Content = "置顶",
                IsChecked = false,
                Margin = new Thickness(4, 0, 4, 0),
                VerticalAlignment = VerticalAlignment.Center
            };
            // Looks up the style keyed by the PrivotecWindow type as a dynamic resource, so it
            // follows resource changes.
            this.SetResourceReference(StyleProperty, typeof(PrivotecWindow));

            this.MainTab.AddItem(new TabItem { Header = "UI调试工具" ,Content=new PrivotecUIToolPage()});
            this.MainTab.AddItem(this.PrivotecIconItem);
            // This tab only shows a large centered "coming soon" label.
            this.MainTab.AddItem(new TabItem { Header = "UI控件模板" ,Content=new TabItem { Content = new System.Windows.Controls.Label { FontSize = Theme.Fonts.FontSize28, Content = "敬请期待！", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center } } });
            this.MainTab.AddItem(new TabItem { Header = "弹窗调试工具"  ,Content=new StandardPopUITool() });

            this.MainTab.RightSettingContent = this.btn_TopMost;

            this.btn_TopMost.Checked += Btn_TopMost_Checked;
            this.btn_TopMost.Unchecked += Btn_TopMost_Unchecked;

            this.MainTab.SelectionChanged += MainTab_SelectionChanged;
            this.Loaded += UIToolWindow_Loaded;
            this.Content = this.MainTab;
        }

        private void Btn_TopMost_Checked(object sender, RoutedEventArgs e)
        {
            this.Topmost = true;
        }

        private void Btn_TopMost_Unchecked(object sender, RoutedEventArgs e)
        {
            this.Topmost = false;
        }

        /// <summary>
        /// SelectionChanged also bubbles up from selectors inside the hosted pages. Checking Source
        /// means only changes raised by a TabControl are handled.
        /// </summary>
        private void MainTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(e.Source is System.Windows.Controls.TabControl))
            {
                return;
            }

            // Builds the icon page on first selection; once Content is set, later selections reuse
            // the same page.
            if(this.PrivotecIconItem != null && this.PrivotecIconItem.IsSelected && this.PrivotecIconItem.Content == null)
            {
                this.PrivotecIconItem.Content = new PrivotecIconPage();
            }
        }

        private void UIToolWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The title is applied once the window has loaded rather than in the constructor.
            this.SetTitleContent("PrivotecUI");
        }
    }
}
