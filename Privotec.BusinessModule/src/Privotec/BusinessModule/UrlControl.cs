/*
 * Shows, for one URL type, its fixed production address beside an editable test address, and keeps
 * the test address in a ReplaceConfig. The constructor picks the matching entry from
 * HttpManager.HttpReplaceConfig or starts a new one, then CreateControl builds the rows. Reading
 * RepeatConfig first copies the test box into that config, and assigning it rebuilds the rows from
 * the new config.
 */
using System.Windows;
using System.Windows.Controls;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// URL控件
    /// </summary>
    public class UrlControl : StackPanel
    {
        private TextBox _tbtest;

        private ReplaceConfig _replaceConfig;

        public ReplaceConfig RepeatConfig
        {
            get
            {
                // Syncs the config from the box on every read, so callers get the current typed
                // text without any change event.
                GetRepeatConfig();
                return _replaceConfig;
            }
            set
            {
                _replaceConfig = value;
                CreateControl();
            }
        }

        public UrlControl(UrlType urlType)
        {
            // A missing list yields null here and is handled like a missing entry.
            _replaceConfig = HttpManager.HttpReplaceConfig?.Find(o=>o.MatchKeyString==urlType);
            if (_replaceConfig == null)
            {
                _replaceConfig = new ReplaceConfig
                {
                    MatchKeyString = urlType
                };
            }
            CreateControl();
        }

        public void Clear()
        {
            _tbtest.Text = string.Empty;
        }

        private void GetRepeatConfig()
        {
            // Whitespace-only input is stored as null; other text is stored untrimmed.
            if (_tbtest != null && !string.IsNullOrEmpty(_tbtest.Text.Trim()))
            {
                _replaceConfig.NewUrlString = _tbtest.Text;
            }
            else
            {
                _replaceConfig.NewUrlString = null;
            }
        }

        private void CreateControl()
        {
            // With a null config nothing is rebuilt, so the previous rows and _tbtest stay.
            if (_replaceConfig != null)
            {
                TextBlock tbType = new()
                {
                    Text = _replaceConfig.MatchKeyString.GetDescription()
                };
                tbType.SetForegroundKey(BrushKeys.Blue6);
                StackPanel spMatch = new()
                {
                    Orientation = Orientation.Horizontal,
                    Margin = new Thickness(6, 6, 0, 0)
                };

                TextBlock tbMatchTitle = new()
                {
                    Text = "正式地址:"
                };
                TextBox tbMatch = new()
                {
                    Text = PrivotecHttpReplaceUrl.ReplaceUrls[_replaceConfig.MatchKeyString],
                    Width = 400,
                    IsReadOnly = true
                };
                spMatch.Children.Add(tbMatchTitle);
                spMatch.Children.Add(tbMatch);

                StackPanel spTest = new()
                {
                    Orientation = Orientation.Horizontal,
                    Margin = new Thickness(6, 6, 0, 0)
                };
                TextBlock tbTestTitle = new()
                {
                    Text = "测试地址:"
                };
                // Kept in a field because GetRepeatConfig and Clear read it.
                _tbtest = new()
                {
                    Text = _replaceConfig.NewUrlString,
                    Width = 400
                };
                spTest.Children.Add(tbTestTitle);
                spTest.Children.Add(_tbtest);

                // Clearing first lets a later call replace the three rows instead of appending
                // more.
                Children.Clear();
                Children.Add(tbType);
                Children.Add(spMatch);
                Children.Add(spTest);
            }
        }
    }
}
