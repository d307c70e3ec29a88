// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.CompositeControl
{
    /// <summary>放进窗口的提示框内容: 正文 + 确定/取消; 确定时窗口结果为 true</summary>
    public class MessageBoxControl : UserControl
    {
        public MessageBoxControl(string message)
        {
            var ok = new Button { Content = "确定", MinWidth = 72, Margin = new Thickness(0, 0, 8, 0) };
            var cancel = new Button { Content = "取消", MinWidth = 72 };
            ok.Click += (s, e) => Close(true);
            cancel.Click += (s, e) => Close(false);
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var body = new StackPanel { Margin = new Thickness(16) };
            body.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap });
            body.Children.Add(buttons);
            this.Content = body;
        }

        private void Close(bool result)
        {
            var window = Window.GetWindow(this);
            if (window != null)
            {
                window.DialogResult = result;
            }
        }
    }
}
