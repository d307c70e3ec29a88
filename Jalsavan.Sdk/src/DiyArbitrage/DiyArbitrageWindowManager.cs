/*
 * Builds a small settings dialog showing the shared follow-order count and tick amount. The left
 * button writes back only entries that parse as positive integers, then closes the dialog as
 * confirmed.
 */
using System.Windows;
using System.Windows.Controls;
using Privotec.UI.StandardWindows;

namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// 自定义套利设置窗: 追单次数与追单跳数
    /// </summary>
    public static class DiyArbitrageWindowManager
    {
        public static void ShowDiySettingWindow(Window owner, bool isModal)
        {
            var config = DiyArbitrageSettingManager.Instance.SettingConfig;
            var tbCount = new TextBox { Text = config.MaxFollowCount.ToString(), Width = 80 };
            var tbTick = new TextBox { Text = config.FollowTickAmount.ToString(), Width = 80 };
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new TextBlock { Text = "最多追单次数" });
            panel.Children.Add(tbCount);
            panel.Children.Add(new TextBlock { Text = "追单跳数", Margin = new Thickness(0, 8, 0, 0) });
            panel.Children.Add(tbTick);
            var window = new BusinessWindow(panel) { Title = "自定义套利设置" };
            window.OnLeftButtonClick += () =>
            {
                // Each box is checked on its own; text such as "0", "-2" or "abc" keeps the old
                // value while the other box may still be saved.
                if (int.TryParse(tbCount.Text, out int count) && count > 0)
                {
                    config.MaxFollowCount = count;
                }
                if (int.TryParse(tbTick.Text, out int tick) && tick > 0)
                {
                    config.FollowTickAmount = tick;
                }
                window.DialogResult = StandardDialogResult.Confirmed;
                window.Close();
            };
            // A hidden owner is not set, so the dialog is not tied to a parent the user cannot
            // see.
            if (owner != null && owner.IsVisible)
            {
                window.Owner = owner;
            }
            // ShowDialog blocks until the dialog closes; Show returns at once, and the values
            // change later when the button is pressed.
            if (isModal)
            {
                window.ShowDialog();
            }
            else
            {
                window.Show();
            }
        }
    }
}
