// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 对话窗: 正文 (或命名框) + 左右按钮
    /// </summary>
    public class DialogWindow : StandardWindow, ICommonControlsGettable
    {
        private readonly TextBlock _txtContent = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 360 };
        private readonly TextBlock _txtWarn = new TextBlock { Foreground = Brushes.Red, Visibility = Visibility.Collapsed };
        private readonly CheckBox _cbNoTip = new CheckBox { Content = "不再提示", Margin = new Thickness(0, 8, 0, 0) };

        public DialogWindow(DialogWindowType dialogWindowType, DialogWindowViewModel viewModel)
        {
            this.DialogWindowType = dialogWindowType;
            this.ViewModel = viewModel ?? new DialogWindowViewModel();
            this.TbReName.TextChanged += (s, e) => this.CheckName();
            this.Build();
        }

        public DialogWindow(DialogWindowType dialogWindowType) : this(dialogWindowType, null)
        {
        }

        public DialogWindowType DialogWindowType { get; }

        /// <summary>
        /// 按下左按钮; 有订阅者时由订阅者决定是否关闭窗口, 没有时以 OK 关闭
        /// </summary>
        public event Action OnLeftButtonClick;

        /// <summary>命名框上方的提示</summary>
        public TextBlock TbkNameTip { get; } = new TextBlock { TextWrapping = TextWrapping.Wrap };

        public string LeftButtonText
        {
            get => this.BtnLeft.Content as string;
            set
            {
                this.ViewModel.LeftButtonText = value;
                this.BtnLeft.Content = value;
                this.BtnLeft.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public DialogWindowViewModel ViewModel { get; }

        public TextBox TbReName { get; } = new TextBox { Margin = new Thickness(0, 8, 0, 0) };

        /// <summary>
        /// 命名不合法时的提示; 不为空时显示
        /// </summary>
        public string WarnText
        {
            get => this._txtWarn.Text;
            set
            {
                this._txtWarn.Text = value;
                this._txtWarn.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public int MaxNameLength { get; set; } = int.MaxValue;

        public new string Title
        {
            get => this.ViewModel.Title;
            set
            {
                this.ViewModel.Title = value;
                base.Title = value;
            }
        }

        public string ContentText
        {
            get => this.ViewModel.ContentText;
            set
            {
                this.ViewModel.ContentText = value;
                this._txtContent.Text = value;
            }
        }

        public bool IsNoTipChecked => this._cbNoTip.IsChecked == true;

        private void CheckName()
        {
            string name = this.TbReName.Text;
            bool bad = string.IsNullOrWhiteSpace(name) || name.Length > this.MaxNameLength;
            this._txtWarn.Visibility = bad ? Visibility.Visible : Visibility.Collapsed;
        }

        private void Build()
        {
            base.Title = this.ViewModel.Title;
            this._txtContent.Text = this.ViewModel.ContentText;
            this._cbNoTip.IsChecked = this.ViewModel.IsNoTipChecked;
            this._cbNoTip.Checked += (s, e) => this.ViewModel.IsNoTipChecked = true;
            this._cbNoTip.Unchecked += (s, e) => this.ViewModel.IsNoTipChecked = false;
            var body = new StackPanel();
            body.Children.Add(this._txtContent);
            if (this.DialogWindowType == DialogWindowType.Rename || this.DialogWindowType == DialogWindowType.Normal)
            {
                body.Children.Add(this.TbkNameTip);
                body.Children.Add(this.TbReName);
                body.Children.Add(this._txtWarn);
            }
            if (this.ViewModel.HasNoTip)
            {
                body.Children.Add(this._cbNoTip);
            }
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            this.BtnLeft = new Button { Content = this.ViewModel.LeftButtonText, MinWidth = 72, Margin = new Thickness(8, 0, 0, 0), Visibility = string.IsNullOrEmpty(this.ViewModel.LeftButtonText) ? Visibility.Collapsed : Visibility.Visible };
            this.BtnLeft.Click += (s, e) =>
            {
                if (this.OnLeftButtonClick != null)
                {
                    this.OnLeftButtonClick();
                    return;
                }
                this.DialogResult = StandardDialogResult.OK;
                this.Close();
            };
            buttons.Children.Add(this.BtnLeft);
            buttons.Children.Add(this.MakeButton(this.ViewModel.RightButtonText, StandardDialogResult.No));
            body.Children.Add(buttons);
            this.Frame.Child = body;
            this.Content = this.Frame;
        }

        public Border GetBorderFromWindow() => this.TakeFrame();

        public StackPanel GetParaControls() => this.MakeParaControls(this.ViewModel, () =>
        {
            base.Title = this.ViewModel.Title;
            this._txtContent.Text = this.ViewModel.ContentText;
        });

        public Dictionary<string, string> GetViewModelInfo() => MakeViewModelInfo(this.ViewModel);
    }
}
