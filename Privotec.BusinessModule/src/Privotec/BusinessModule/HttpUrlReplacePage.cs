/*
 * Builds a debugging page that lists every default URL in PrivotecHttpReplaceUrl.ReplaceUrls as a
 * UrlControl, and lets the user set, bulk-rewrite, clear, filter and save the URL replacements
 * held in HttpManager.HttpReplaceConfig. RefreshControl rebuilds the controls from the dictionary
 * keys. It puts each control in the modified or the unmodified panel, depending on whether
 * HttpReplaceConfig holds an entry with the same key. Each one-click handler walks the controls,
 * rewrites the host of matching default URLs into the control's own config, and swaps that config
 * into HttpReplaceConfig. It then saves the file and calls RefreshControl so the panels match the
 * new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Privotec.Util;
using Privotec.UI;
using Privotec.UI.Controls;

namespace Privotec.BusinessModule
{
	/// <summary>
	/// The top row holds the action buttons and the search box; the rest of the page is a scrolling
	/// list with a modified section and an unmodified section.
	/// </summary>
	public class HttpUrlReplacePage : DockPanel
    {
        //一键按钮 替换url
        private readonly WrapPanel _warpPanelUpdated = new();
        /// <summary>
        /// Holds the controls whose key has no entry in HttpReplaceConfig; both panels are created
        /// once, and only their children are refilled.
        /// </summary>
        private readonly WrapPanel _warpPanelNoUpdate = new();
        /// <summary>
        /// Every control currently built, in dictionary key order; the handlers and the search
        /// filter iterate this list, not the panels.
        /// </summary>
        private readonly List<UrlControl> _urlControls = new();
        public HttpUrlReplacePage()
        {
            this.SetBackgroundKey(BrushKeys.F1);
            // CreatStackPanel both builds the layout and performs the first RefreshControl, so the
            // lists are filled before the page is shown.
            CreatStackPanel();
        }

        /// <summary>
        /// Drops all previous UrlControl instances and creates new ones, so their earlier state is
        /// gone; new controls start visible even when the search box holds text.
        /// </summary>
        private void RefreshControl()
        {
            _urlControls?.Clear();
            _warpPanelNoUpdate?.Children.Clear();
            _warpPanelUpdated?.Children.Clear();
            foreach (var key in PrivotecHttpReplaceUrl.ReplaceUrls.Keys)
            {
                var urlControl = new UrlControl(key)
                {
                    Margin = new Thickness(6, 10, 0, 0)
                };
  
                // The null-conditional keeps a null HttpReplaceConfig from throwing; in that case
                // every control goes to the unmodified panel.
                ReplaceConfig config =
                    HttpManager.HttpReplaceConfig?.Find(o => o.MatchKeyString == key);
                if (config == null)
                {
                    _warpPanelNoUpdate.Children.Add(urlControl);
                }
                else
                {
                    _warpPanelUpdated.Children.Add(urlControl);
                }
                _urlControls.Add(urlControl);
            }
        }

        private void CreatStackPanel()
        {
            // With LastChildFill, the scroll viewer, which is added last, takes all the space left
            // below the button row.
            this.LastChildFill = true;
            RefreshControl();
            OkButton btnSave = new OkButton()
            {
                Content = "保存",
                Width = 80,
                HorizontalAlignment = HorizontalAlignment.Left,
            };
            Button btnClear = new Button()
            {
                Content = "清空",
                Width = 80,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(10, 0, 0, 0)
            };
            Button btnHev0Future = new Button()
            {
                Content = "期货通后台一键替换测试",
                Width=180,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(10, 0, 0, 0)
            };
            Button btnDrawLine = new Button()
            {
                Content = "画线一键替换测试",
                Width = 180,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(10, 0, 0, 0)
            };
            Button btnCloudIndicator = new Button()
            {
                Content = "指标同步一键替换测试",
                Width = 180,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(10, 0, 0, 0)
            };
            Button btnAccountAnalyze = new Button()
            {
                Content = "账户分析一键替换测试",
                Width = 180,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(10, 0, 0, 0)
            };
            TextBox textBoxSerach = new TextBox()
            {
                Width = 200,
                Margin = new Thickness(10, 0, 0, 0)
            };
            textBoxSerach.TextChanged += TbSerach_TextChanged;
            StackPanel horizontalPanel = new StackPanel()
            {
                Orientation = Orientation.Horizontal,
                Margin = new Thickness(10, 10, 0, 10)
            };
            horizontalPanel.Children.Add(btnSave);
            horizontalPanel.Children.Add(btnClear);
            horizontalPanel.Children.Add(btnHev0Future);
            horizontalPanel.Children.Add(btnDrawLine);
            horizontalPanel.Children.Add(btnCloudIndicator);
            horizontalPanel.Children.Add(btnAccountAnalyze);
            horizontalPanel.Children.Add(textBoxSerach);
            this.Children.Add(horizontalPanel);
            DockPanel.SetDock(horizontalPanel, Dock.Top);
       

            ScrollViewer scrollViewer = new ScrollViewer();
            StackPanel stackPanel = new StackPanel()
            {
                Margin = new Thickness(0, 10, 0, 10),
                VerticalAlignment=VerticalAlignment.Top
            };
            TextBlock textBlockChanged = new TextBlock()
            {
                Text = "已经修改",
                FontSize = 16,
            };
            textBlockChanged.SetForegroundKey(BrushKeys.Blue8);
            stackPanel.Children.Add(textBlockChanged);
            stackPanel.Children.Add(_warpPanelUpdated);
            TextBlock textBlockNotChanged = new TextBlock()
            {
                Text = "未修改",
                Margin = new Thickness(0, 10, 0, 10),
                FontSize = 16,
            };
            textBlockNotChanged.SetForegroundKey(BrushKeys.Blue8);
            stackPanel.Children.Add(textBlockNotChanged);
            stackPanel.Children.Add(_warpPanelNoUpdate);
            scrollViewer.Content = stackPanel;
            this.Children.Add(scrollViewer);
            // Because the last child fills the remaining space, this dock side only matters if
            // another child is added after the scroll viewer.
            DockPanel.SetDock(scrollViewer, Dock.Bottom);

            btnSave.Click += BtnSave_Click;
            btnClear.Click += BtnClear_Click;
            btnHev0Future.Click += BtnPrivotecFuture_Click;
            btnDrawLine.Click += BtnDrawLine_Click;
            btnCloudIndicator.Click += BtnCloudIndicator_Click;
            btnAccountAnalyze.Click += BtnAccountAnalyze_Click;
        }

        private void BtnCloudIndicator_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _urlControls)
            {
                // This indexer finds the key because every control was built from a key of this
                // dictionary at the last refresh.
                var value = PrivotecHttpReplaceUrl.ReplaceUrls[item.RepeatConfig.MatchKeyString];
                if (!string.IsNullOrEmpty(value))
                {
                    // The control's own config object is changed and inserted, so the list entry
                    // and the control share one instance.
                    ReplaceConfig replaceConfig = item.RepeatConfig;
                    ReplaceConfig old = HttpManager.HttpReplaceConfig.Find(r => r.MatchKeyString == item.RepeatConfig.MatchKeyString);
                    // The removal test mirrors the three rewrite branches below, so an existing
                    // entry is dropped only when a replacement will be added.
                    if (old != null && (value.Contains("indicator") || value.Contains("ugc.example") || (value.Contains("docookie2") && value.Contains("upass.example")))) HttpManager.HttpReplaceConfig.Remove(old);
                    if (value.Contains("indicator"))
                    {
                        if (value.Contains("ftapi"))
                        {
                            replaceConfig.NewUrlString = value.Replace("ftapi.example", "futures-test.example");
                        }
                        else
                        {
                            // URLs with indicator but without ftapi are assumed to use the apigate
                            // host; if neither host is present, Replace leaves the value
                            // unchanged.
                            replaceConfig.NewUrlString = value.Replace("apigate.example", "futures-test.example");
                        }
                        HttpManager.HttpReplaceConfig.Add(replaceConfig);
                    }
                    if (value.Contains("ugc.example"))
                    {
                        replaceConfig.NewUrlString = value.Replace("ugc.example", "testm.example");
                        HttpManager.HttpReplaceConfig.Add(replaceConfig);
                    }
                    if (value.Contains("docookie2"))
                    {
                        if (value.Contains("upass.example"))
                        {
                            // Only the scheme changes from https to http; the host stays as it is.
                            replaceConfig.NewUrlString = value.Replace("https:", "http:");
                            HttpManager.HttpReplaceConfig.Add(replaceConfig);
                        }
                    }
                }
            }
            // The save happens once after the loop, and the refresh then moves the changed keys
            // into the modified panel.
            HttpManager.SaveDefalutConfigFile();
            RefreshControl();
        }

        /// <summary>
        /// Empties every control and replaces the whole replacement list with an empty one before
        /// saving, so every key returns to the unmodified panel.
        /// </summary>
        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            _urlControls?.ForEach(o =>
            {
                o.Clear();
            });
            HttpManager.HttpReplaceConfig = new List<ReplaceConfig>();
            HttpManager.SaveDefalutConfigFile();
            RefreshControl();
        }

        private void BtnDrawLine_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _urlControls)
            {
                var value = PrivotecHttpReplaceUrl.ReplaceUrls[item.RepeatConfig.MatchKeyString];
                if (!string.IsNullOrEmpty(value))
                {
                    ReplaceConfig replaceConfig = item.RepeatConfig;
                    ReplaceConfig old = HttpManager.HttpReplaceConfig.Find(r => r.MatchKeyString == item.RepeatConfig.MatchKeyString);
                    // An existing entry is removed only when one of the two branches below will
                    // add a replacement.
                    if (old != null && (value.Contains("drawline") || value.Contains("community"))) HttpManager.HttpReplaceConfig.Remove(old);
                    if (value.Contains("drawline"))
                    {
                        if (!value.Contains("community"))
                        {
                            //画线和优化版
                            replaceConfig.NewUrlString = value.Replace("drawline.example", "futures-test.example/mobileweb/drawline");
                        }
                        else
                        {
                            replaceConfig.NewUrlString = value.Replace("drawline.example", "futures-test.example");
                        }
                        HttpManager.HttpReplaceConfig.Add(replaceConfig);
                    }
                    if (value.Contains("community"))
                    {
                        if (value.Contains("fupage.example"))
                        {
                            replaceConfig.NewUrlString = value.Replace("fupage.example", "futures-test.example");
                        }
                        // Both rewrites start from the original value, so when both hosts appear,
                        // this result overwrites the fupage one.
                        if (value.Contains("ftapi.example"))
                        {
                            replaceConfig.NewUrlString = value.Replace("ftapi.example", "futures-test.example");
                        }
                        // When the drawline branch has already added this config, this check stops
                        // a second copy from being added.
                        if (!HttpManager.HttpReplaceConfig.Contains(replaceConfig)) HttpManager.HttpReplaceConfig.Add(replaceConfig);
                    }
                }
            }
            HttpManager.SaveDefalutConfigFile();
            RefreshControl();
        }

        //期货通后台测试
        private void BtnPrivotecFuture_Click(object sender, RoutedEventArgs e)
        {
            // Sends hevofuture URLs to the futures-test host under /hevofutures, and the trade
            // pc_config URL on ftapi to futures-test.
            foreach(var item in _urlControls)
            {
                var value = PrivotecHttpReplaceUrl.ReplaceUrls[item.RepeatConfig.MatchKeyString];
                if (!string.IsNullOrEmpty(value) && value.Contains("hevofuture"))
                {                
                    ReplaceConfig old = HttpManager.HttpReplaceConfig.Find(r => r.MatchKeyString == item.RepeatConfig.MatchKeyString);
                    if (old != null) HttpManager.HttpReplaceConfig.Remove(old);
                    ReplaceConfig replaceConfig = item.RepeatConfig;
                    replaceConfig.NewUrlString = value.Replace("hevofuture.example", "futures-test.example/hevofutures");
                    HttpManager.HttpReplaceConfig.Add(replaceConfig);
                }
                // This test is independent of the one above, so a URL that matches both is
                // rewritten twice and the second result is kept.
                if (!string.IsNullOrEmpty(value) && value.Contains("ftapi.example/futgwapi/api/trade/pc_config"))
                {
                    ReplaceConfig old = HttpManager.HttpReplaceConfig.Find(r => r.MatchKeyString == item.RepeatConfig.MatchKeyString);
                    if (old != null) HttpManager.HttpReplaceConfig.Remove(old);
                    ReplaceConfig replaceConfig = item.RepeatConfig;
                    replaceConfig.NewUrlString = value.Replace("ftapi.example", "futures-test.example");
                    HttpManager.HttpReplaceConfig.Add(replaceConfig);
                }
            }
            HttpManager.SaveDefalutConfigFile();
            RefreshControl();
        }
        //账户分析切非生产
        private void BtnAccountAnalyze_Click(object sender, RoutedEventArgs e)
        {
            // Moves account-analysis URLs and the snaupload URL to their test hosts, removing any
            // earlier entry for the same key first.
            foreach (var item in _urlControls)
            {
                var value = PrivotecHttpReplaceUrl.ReplaceUrls[item.RepeatConfig.MatchKeyString];
                if (!string.IsNullOrEmpty(value) && (value.Contains("account_analysis") || value.Contains("pc-account-analysis")))
                {
                    ReplaceConfig old = HttpManager.HttpReplaceConfig.Find(r => r.MatchKeyString == item.RepeatConfig.MatchKeyString);
                    if (old != null) HttpManager.HttpReplaceConfig.Remove(old);
                    ReplaceConfig replaceConfig = item.RepeatConfig;
                    // Both hosts are replaced in turn, so a URL with either host ends up on
                    // futures-test.example; a URL with neither keeps its value.
                    replaceConfig.NewUrlString = value.Replace("ftapi.example", "futures-test.example").Replace("fupage.example", "futures-test.example");
                    HttpManager.HttpReplaceConfig.Add(replaceConfig);
                }
                if (!string.IsNullOrEmpty(value) && value.Contains("futures/snaupload"))
                {
                    ReplaceConfig old = HttpManager.HttpReplaceConfig.Find(r => r.MatchKeyString == item.RepeatConfig.MatchKeyString);
                    if (old != null) HttpManager.HttpReplaceConfig.Remove(old);
                    ReplaceConfig replaceConfig = item.RepeatConfig;
                    replaceConfig.NewUrlString = value.Replace("capital.example", "testcapital.example");
                    HttpManager.HttpReplaceConfig.Add(replaceConfig);
                }
            }
            HttpManager.SaveDefalutConfigFile();
            RefreshControl();
        }
        /// <summary>
        /// Shows a control when its key description or its default URL contains the typed text;
        /// empty or whitespace-only text shows every control.
        /// </summary>
        private void TbSerach_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            // Trim only decides whether the text is empty; matching below uses the untrimmed text,
            // so a leading space must also appear in the description or URL.
            if (string.IsNullOrEmpty(tb.Text.Trim()))
            {
                _urlControls?.ForEach(o =>
                {
                    o.Visibility = Visibility.Visible;
                });
                return;
            }
            _urlControls?.ForEach(o =>
            {
                // Matching is case-sensitive, and ContainsKey guards the URL lookup.
                if (o.RepeatConfig.MatchKeyString.GetDescription().Contains(tb.Text) || 
                (PrivotecHttpReplaceUrl.ReplaceUrls.ContainsKey(o.RepeatConfig.MatchKeyString) && 
                PrivotecHttpReplaceUrl.ReplaceUrls[o.RepeatConfig.MatchKeyString].Contains(tb.Text)))
                {
                    o.Visibility = Visibility.Visible;
                }
                else
                {
                    o.Visibility = Visibility.Collapsed;
                }
            });
        }

        /// <summary>
        /// Rebuilds the replacement list from the controls alone, so any old entry not backed by a
        /// non-empty control value is discarded.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            List<ReplaceConfig> repeatConfigs = new List<ReplaceConfig>();
            _urlControls?.ForEach(o =>
            {
                // A control with an empty NewUrlString contributes nothing, so saving after
                // blanking a field removes that replacement.
                if(!string.IsNullOrEmpty(o.RepeatConfig.NewUrlString))repeatConfigs.Add(o.RepeatConfig);
            });
            HttpManager.HttpReplaceConfig = repeatConfigs;
            HttpManager.SaveDefalutConfigFile();
            RefreshControl();
        }
    }
}
