// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 页签控件, 右上角可放设置内容
    /// </summary>
    public class PrivotecTabControl : TabControl
    {
        public static readonly DependencyProperty RightSettingContentProperty =
            DependencyProperty.Register(nameof(RightSettingContent), typeof(object), typeof(PrivotecTabControl));

        public object RightSettingContent
        {
            get => this.GetValue(RightSettingContentProperty);
            set => this.SetValue(RightSettingContentProperty, value);
        }

        /// <summary>模板中的页签头边框; 模板未应用时为 null</summary>
        public Border HeaderBorder => this.GetTemplateChild("HeaderBorder") as Border;

        public void AddItem(TabItem item)
        {
            this.Items.Add(item);
        }
    }
}
