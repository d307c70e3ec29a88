// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Privotec.UI.Controls;

namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 消息窗: 图标, 标题, 正文 (可含跳转链接), 按钮; 可自动关闭
    /// </summary>
    public class MessageTipWindow : StandardWindow, ICommonControlsGettable
    {
        private readonly TextBlock _txtTitle = new TextBlock { FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap, MaxWidth = 320 };
        private readonly TextBlock _txtContent = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 320, Margin = new Thickness(0, 8, 0, 0) };
        private readonly PrivotecIcon _icon = new PrivotecIcon { Width = 20, Height = 20, Margin = new Thickness(0, 0, 8, 0) };
        private readonly StackPanel _buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };

        public MessageTipWindow(MessageTipWindowType messageTipWindowType, MessageTipWindowViewModel viewModel)
        {
            this.MessageTipWindowType = messageTipWindowType;
            this.ViewModel = viewModel ?? new MessageTipWindowViewModel();
            this.Topmost = true;
            var head = new DockPanel();
            head.Children.Add(this._icon);
            head.Children.Add(this._txtTitle);
            var body = new StackPanel();
            body.Children.Add(head);
            body.Children.Add(this._txtContent);
            body.Children.Add(this._buttons);
            this.Frame.Child = body;
            this.Content = this.Frame;
            this.Refresh();
            this.Loaded += (s, e) => this.StartAutoClose();
        }

        public MessageTipWindowType MessageTipWindowType { get; }

        public MessageTipWindowViewModel ViewModel { get; }

        public new string Title
        {
            get => this.ViewModel.Title;
            set { this.ViewModel.Title = value; this.Refresh(); }
        }

        public string ContentPart1
        {
            get => this.ViewModel.ContentPart1;
            set { this.ViewModel.ContentPart1 = value; this.Refresh(); }
        }

        public string ContentPart2
        {
            get => this.ViewModel.ContentPart2;
            set { this.ViewModel.ContentPart2 = value; this.Refresh(); }
        }

        public HyperlinkLocation HyperlinkLocation
        {
            get => this.ViewModel.HyperlinkLocation;
            set { this.ViewModel.HyperlinkLocation = value; this.Refresh(); }
        }

        public string LeftButtonText
        {
            get => this.ViewModel.LeftButtonText;
            set { this.ViewModel.LeftButtonText = value; this.Refresh(); }
        }

        private void Refresh()
        {
            base.Title = this.ViewModel.Title;
            this._txtTitle.Text = this.ViewModel.Title;
            this._icon.IconKey = this.ViewModel.IconGeometryKey;
            this._icon.Visibility = string.IsNullOrEmpty(this.ViewModel.IconGeometryKey) ? Visibility.Collapsed : Visibility.Visible;
            this._txtContent.Inlines.Clear();
            this._txtContent.Inlines.Add(new System.Windows.Documents.Run(this.ViewModel.ContentPart1 ?? string.Empty));
            bool withLink = this.MessageTipWindowType == MessageTipWindowType.HeaderWithLink || this.MessageTipWindowType == MessageTipWindowType.InforPushWithLink || this.ViewModel.HyperlinkLocation != HyperlinkLocation.None;
            if (!string.IsNullOrEmpty(this.ViewModel.ContentPart2))
            {
                if (withLink)
                {
                    this._txtContent.Inlines.Add(new System.Windows.Documents.Hyperlink(new System.Windows.Documents.Run(this.ViewModel.ContentPart2)));
                }
                else
                {
                    this._txtContent.Inlines.Add(new System.Windows.Documents.Run(this.ViewModel.ContentPart2));
                }
            }
            this._txtContent.Visibility = this.MessageTipWindowType == MessageTipWindowType.OnlyHeader || this.MessageTipWindowType == MessageTipWindowType.PromptShort ? Visibility.Collapsed : Visibility.Visible;
            this._buttons.Children.Clear();
            if (this.MessageTipWindowType == MessageTipWindowType.Default || this.MessageTipWindowType == MessageTipWindowType.InforPushWithBtn)
            {
                this._buttons.Children.Add(this.MakeButton(this.ViewModel.LeftButtonText, StandardDialogResult.OK));
                this._buttons.Children.Add(this.MakeButton(this.ViewModel.RightButtonText, StandardDialogResult.No));
            }
        }

        private void StartAutoClose()
        {
            if (!this.ViewModel.IsAutoClose)
            {
                return;
            }
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(Math.Max(1, this.ViewModel.ShowSeconds)) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                this.Close();
            };
            timer.Start();
        }

        public Border GetBorderFromWindow() => this.TakeFrame();

        public StackPanel GetParaControls() => this.MakeParaControls(this.ViewModel, this.Refresh);

        public Dictionary<string, string> GetViewModelInfo() => MakeViewModelInfo(this.ViewModel);
    }
}
