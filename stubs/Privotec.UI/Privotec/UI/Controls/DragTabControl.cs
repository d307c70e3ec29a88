// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 标签可拖动排序的标签控件; 标签栏左右两侧可放额外内容
    /// </summary>
    public class DragTabControl : TabControl
    {
        /// <summary>标签栏: 左侧内容, 标签, 右侧内容; 下面是选中标签的内容</summary>
        private const string TemplateXaml =
            "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:c='clr-namespace:Privotec.UI.Controls;assembly=Privotec.UI' TargetType='c:DragTabControl'>" +
            "<DockPanel Background='{TemplateBinding Background}'>" +
            "<DockPanel DockPanel.Dock='Top' LastChildFill='True'>" +
            "<ContentPresenter DockPanel.Dock='Right' VerticalAlignment='Center' Content='{TemplateBinding RightSettingContent}'/>" +
            "<StackPanel Orientation='Horizontal'>" +
            "<TabPanel IsItemsHost='True'/>" +
            "<ContentPresenter VerticalAlignment='Center' Content='{TemplateBinding LeftSettingCtrlContent}'/>" +
            "</StackPanel>" +
            "</DockPanel>" +
            "<ContentPresenter x:Name='PART_SelectedContentHost' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' ContentSource='SelectedContent'/>" +
            "</DockPanel>" +
            "</ControlTemplate>";

        private static ControlTemplate _template;

        public DragTabControl()
        {
            this.Template = _template ??= (ControlTemplate)XamlReader.Parse(TemplateXaml);
        }

        public static readonly DependencyProperty LeftSettingCtrlContentProperty =
            DependencyProperty.Register(nameof(LeftSettingCtrlContent), typeof(UIElement), typeof(DragTabControl));

        public static readonly DependencyProperty RightSettingContentProperty =
            DependencyProperty.Register(nameof(RightSettingContent), typeof(object), typeof(DragTabControl));

        /// <summary>标签栏左侧内容</summary>
        public UIElement LeftSettingCtrlContent
        {
            get => (UIElement)GetValue(LeftSettingCtrlContentProperty);
            set => SetValue(LeftSettingCtrlContentProperty, value);
        }

        /// <summary>标签栏右侧内容</summary>
        public object RightSettingContent
        {
            get => GetValue(RightSettingContentProperty);
            set => SetValue(RightSettingContentProperty, value);
        }
    }
}
