// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Windows;
using System.Windows.Controls;
using Privotec.UI.Controls;

namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 业务窗: 业务控件 + 底部按钮. 左按钮有 OnLeftButtonClick 处理者时交给处理者 (由它关闭), 否则确认并关闭
    /// </summary>
    public class BusinessWindow : StandardWindow
    {
        private readonly DockPanel _head = new DockPanel { LastChildFill = false };

        public BusinessWindow(FrameworkElement content, BottomBarType bottomBarType = BottomBarType.OkCancel)
        {
            this.IconHelper = new PrivotecIcon("DrawingGroup.Help") { Width = 16, Height = 16, Visibility = Visibility.Collapsed };
            DockPanel.SetDock(this.IconHelper, Dock.Right);
            this._head.Children.Add(this.IconHelper);
            this.BtnLeft = new Button { Content = "确定", MinWidth = 72 };
            this.BtnLeft.Click += (s, e) =>
            {
                if (this.OnLeftButtonClick != null)
                {
                    this.OnLeftButtonClick();
                    return;
                }
                this.DialogResult = StandardDialogResult.Confirmed;
                this.Close();
            };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            buttons.Children.Add(this.BtnLeft);
            if (bottomBarType == BottomBarType.OkCancel)
            {
                buttons.Children.Add(this.MakeButton("取消", StandardDialogResult.Cancel));
            }
            var body = new DockPanel();
            DockPanel.SetDock(this._head, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            body.Children.Add(this._head);
            body.Children.Add(buttons);
            body.Children.Add(content);
            this.Frame.Child = body;
            this.Content = this.Frame;
        }

        /// <summary>
        /// 帮助图标
        /// </summary>
        public PrivotecIcon IconHelper { get; }

        public DialogWinHelper DialogWinHelper
        {
            get => this.IconHelper.Visibility == Visibility.Visible ? DialogWinHelper.RightTop : DialogWinHelper.None;
            set => this.IconHelper.Visibility = value == DialogWinHelper.RightTop ? Visibility.Visible : Visibility.Collapsed;
        }

        public string HelperToolTip
        {
            get => this.IconHelper.ToolTip as string;
            set => this.IconHelper.ToolTip = value;
        }

        public string LeftButtonText
        {
            get => this.BtnLeft.Content as string;
            set => this.BtnLeft.Content = value;
        }

        public event Action OnLeftButtonClick;
    }
}
