// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using Privotec.Core;
using Privotec.UI.StandardWindows;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 板块重命名: 在 ReNameWindow 里输入新名字, 确定后 Block 是改了名的板块
    /// </summary>
    public class RenameBlockCtrl
    {
        public RenameBlockCtrl(Block block)
        {
            Block = block;
            var nameBox = new TextBox { Text = block?.name ?? string.Empty, MinWidth = 200, Margin = new Thickness(0, 0, 0, 12) };
            ReNameWindow = new StandardWindow();
            var panel = new StackPanel();
            panel.Children.Add(nameBox);
            var ok = new Button { Content = "确定", MinWidth = 72 };
            var cancel = new Button { Content = "取消", MinWidth = 72, Margin = new Thickness(8, 0, 0, 0) };
            ok.Click += (s, e) =>
            {
                var name = nameBox.Text?.Trim();
                if (!string.IsNullOrEmpty(name) && Block != null)
                {
                    Block = new Block(Block.id, name);
                }
                ReNameWindow.DialogResult = StandardDialogResult.OK;
                ReNameWindow.Close();
            };
            cancel.Click += (s, e) =>
            {
                ReNameWindow.DialogResult = StandardDialogResult.Cancel;
                ReNameWindow.Close();
            };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            panel.Children.Add(buttons);
            ReNameWindow.Content = new Border { Padding = new Thickness(16), Child = panel };
        }

        public Block Block { get; private set; }

        public StandardWindow ReNameWindow { get; }
    }
}
