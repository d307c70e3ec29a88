// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 标签可拖动排序的标签控件; 标签栏左右两侧可放额外内容
    /// </summary>
    public class DragTabControl : TabControl
    {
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
