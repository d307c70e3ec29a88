/*
 * Builds a small topmost notification popup for one NotifyData item and shows it in the
 * bottom-right corner of the screen. StartPopu decides whether the popup may appear. InitData then
 * fills in and arranges the controls for the notification type and shows the window. The window's
 * Loaded handler positions it and starts a 10-second auto-close timer, which pauses while the
 * mouse is over the popup. Clicking the details link, or the message for most types, closes the
 * popup, sends a reply, and opens a web page, a text dialog or an app function chosen by the data.
 * A static counter shared by all instances limits how many counted popups are open at once.
 */
using Privotec.Cbas;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using Privotec.Sdk.WebIntegration;
using Privotec.UI;
using Privotec.UI.Controls;
using Jalsavan.Sdk;
using Privotec.UI.View.TradingCenter.Wins;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 弹窗
    /// </summary>
    public partial class NotificationPopu
    {
        /// <summary>
        /// 主体
        /// </summary>
        Border MainBorder;
        /// <summary>
        /// 承载
        /// </summary>
        DockPanel MainDoc;

        /// <summary>
        /// 底部承载
        /// </summary>
        DockPanel BottomDoc;
        /// <summary>
        /// 定时器
        /// </summary>
        DispatcherTimer HideTimer;
        /// <summary>
        /// The window that hosts this notification. It is created non-focusable and topmost, shown
        /// by InitData, and closed by the timer or a click; closing it releases a slot in Count.
        /// </summary>
        PrivotecWindow PopuWin;

        CefWPFBrowser cefWinform = null;

        /// <summary>
        /// 图标
        /// </summary>
        Label ImageLab;

        /// <summary>
        /// 标题
        /// </summary>
        TextBlock TitleBlock;
        /// <summary>
        /// 信息
        /// </summary>
        TextBlock MessageBlock;

        /// <summary>
        /// 更多
        /// </summary>
        TextBlock TextMore;

        /// <summary>
        /// 申购按钮
        /// </summary>
        OkButton ShenGouBtn;

        /// <summary>
        /// 开关
        /// </summary>
        CheckBox PopuCheck;
        /// <summary>
        /// Separator drawn above the bottom row; TradeChance hides it.
        /// </summary>
        Rectangle line;


        /// <summary>
        /// Notification being shown, set in InitData. The hover, click and Loaded handlers read it,
        /// and they are only attached after it is set.
        /// </summary>
        NotifyData Data;


        /// <summary>
        /// Builds the control tree and wires the window and timer events but shows nothing; the
        /// content is attached to the window only in InitData.
        /// </summary>
        public NotificationPopu()
        {
            MainBorder = new Border
            {
                Padding = new Thickness(20, 10, 20, 10)
            };
            MainDoc = new DockPanel();
            BottomDoc = new DockPanel();
            HideTimer = new DispatcherTimer();
            // ShowActivated false lets the popup appear above other windows without taking focus
            // from the window the user is working in.
            PopuWin = new PrivotecWindow(false, false)
            {
                Focusable = false,
                Topmost=true,
                ShowActivated =false//设置窗口不激活
            };
            // The icon slot starts collapsed and only the type branches in InitData make it
            // visible, so an image loaded from ImgUrl does not appear on its own.
            ImageLab = new Label()
            {
                Padding = new Thickness(0, 0, 10, 0),
                Width = 60,
                VerticalContentAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Visibility = Visibility.Collapsed
            };

            TitleBlock = new TextBlock
            {
                TextWrapping = TextWrapping.Wrap,
                VerticalAlignment = VerticalAlignment.Center
            };

            MessageBlock = new TextBlock()
            {
                TextWrapping = TextWrapping.Wrap,
                TextTrimming = TextTrimming.CharacterEllipsis//设置末尾加省略
            };
            TextMore = new TextBlock
            {
                Text = "查看详情>>",
                HorizontalAlignment = HorizontalAlignment.Right
            };
            TextMore.SetForegroundKey(BrushKeys.C2);
            TextMore.MouseEnter += TextMore_MouseEnter;
            TextMore.MouseLeave += TextMore_MouseLeave;
            TextMore.MouseLeftButtonDown += TextMore_MouseLeftButtonDown;

            ShenGouBtn = new OkButton()
            {
                Content = "立即申购",
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                Visibility = Visibility.Collapsed,
                Margin = new Thickness(0, 0, 0, 0)
            };

            PopuCheck = new CheckBox
            {
                Content = "弹窗提醒",
                VerticalContentAlignment = VerticalAlignment.Center,
                Visibility = Visibility.Collapsed,
            };

            line = new Rectangle()
            {
                Height = 1,
                Margin = new Thickness(0, 10, 0, 10),
            };

            // Icon on the left with the title beside it, forming the top row.
            DockPanel Title_Image = new DockPanel();
            Title_Image.AddChild(ImageLab, Dock.Left);
            Title_Image.AddChild(TitleBlock, Dock.Left);
            line.SetResourceReference(Shape.FillProperty, BrushKeys.L2);
            line.SetResourceReference(Shape.StrokeProperty, BrushKeys.L2);

            BottomDoc.AddChild(line, Dock.Top);
            // With LastChildFill off, the right-docked button sits at the far right, the details
            // link just left of it and the checkbox at the left edge, with empty space between
            // instead of a stretched link.
            DockPanel rig = new DockPanel() { LastChildFill = false };
            rig.AddChild(ShenGouBtn, Dock.Right);
            rig.AddChild(PopuCheck, Dock.Left);
            rig.AddChild(TextMore, Dock.Right);
            BottomDoc.AddChild(rig, Dock.Top);



            // The bottom row is docked first so it keeps its place at the bottom, and the title
            // row and message share the height above it; any overflow in the message is trimmed
            // with an ellipsis.
            MainDoc.AddChild(BottomDoc, Dock.Bottom);
            MainDoc.AddChild(Title_Image, Dock.Top);
            MainDoc.AddChild(MessageBlock, Dock.Top);

            // The popup closes itself 10 seconds after it is loaded unless the mouse is over it.
            HideTimer.Interval = new TimeSpan(0, 0, 10);
            HideTimer.Tick += HideTimer_Tick;



            // Hovering stops the countdown, and leaving starts it again with a full 10 seconds,
            // because DispatcherTimer.Start begins a new interval.
            PopuWin.MouseEnter += PopuWin_MouseEnter;
            PopuWin.MouseLeave += PopuWin_MouseLeave;
            PopuWin.Closed += PopuWin_Closed;



            PopuWin.BorderThickness = new Thickness(1);
            PopuWin.ResizeMode = ResizeMode.NoResize;


            MainBorder.Child = MainDoc;





        }

        /// <summary>
        /// Shared click handler for the details link and, for most types, the message text. It
        /// stops the timer and closes the popup before acting, then sends a reply for Data. If the
        /// sender is not a FrameworkElement the reply is still sent but nothing opens.
        /// </summary>
        private void TextMore_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HideTimer.Stop();
            PopuWin.Close();
            NotificationClient.Current.SendReply(Data);
            if (sender is not FrameworkElement element)
            {
                return;
            }
            var window = element.GetOwnerWindow();

            DoClick(Data, window);
            // Records the click together with the type's display name, which is the same name used
            // as the popup title.
            CbasControl.SendActionAnywhere(24832, PageNames.GlobalPage, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, CbasBurying.Default, null,"弹窗查看", NotificationTypeManager.Instance.GetKeyName(Data.GropuType), "消息中心");
        }

        private void TextMore_MouseLeave(object sender, MouseEventArgs e)
        {
            // Copies the title's current decorations instead of clearing them, so the link ends up
            // styled like the title.
            TextMore.TextDecorations = TitleBlock.TextDecorations;
            TextMore.Cursor = Cursors.Arrow;
        }

        private void TextMore_MouseEnter(object sender, MouseEventArgs e)
        {
            TextMore.TextDecorations = TextDecorations.Underline;
            TextMore.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Frees the slot taken in StartPopu; the clamp keeps the shared counter from going below
        /// zero.
        /// </summary>
        private void PopuWin_Closed(object sender, EventArgs e)
        {
            Count--;
            if (Count < 0)
            {
                Count = 0;
            }
        }

        /// <summary>
        /// Runs after layout, so ActualWidth and ActualHeight hold the real size, and subtracting
        /// them from the work-area size puts the popup in its bottom-right corner. Example: a
        /// 1920x1040 work area and a 380x190 popup give Left 1540 and Top 850. The countdown starts
        /// only here, once the popup is on screen.
        /// </summary>
        private void PopuWin_Loaded(object sender, RoutedEventArgs e)
        {

            PopuWin.SetTitleContent(NotificationTypeManager.Instance.GetKeyName(Data.GropuType));
            var width = SystemParameters.WorkArea.Width;
            var height = SystemParameters.WorkArea.Height;
            PopuWin.Left = width - PopuWin.ActualWidth;
            PopuWin.Top = height - PopuWin.ActualHeight;
            HideTimer.Start();

        }

        /// <summary>
        /// The timer is stopped first so it fires only once; the close then runs PopuWin_Closed.
        /// </summary>
        private void HideTimer_Tick(object sender, EventArgs e)
        {
            HideTimer.Stop();
            PopuWin.Close();
        }

        private void PopuWin_MouseEnter(object sender, MouseEventArgs e)
        {
            HideTimer.Stop();
        }

        private void PopuWin_MouseLeave(object sender, MouseEventArgs e)
        {
            HideTimer.Start();
        }

        /// <summary>
        /// TradeChance hides the message and makes the title the clickable part, so the hover cue
        /// goes on the title for that type and on the message for every other type.
        /// </summary>
        private void Mouse_Enter(object sender, MouseEventArgs e)
        {

            if (Data.GropuType.Equals(NotificationTypes.TradeChance))
            {
                TitleBlock.TextDecorations = TextDecorations.Underline;
                TitleBlock.Cursor = Cursors.Hand;
            }
            else
            {
                MessageBlock.TextDecorations = TextDecorations.Underline;
                MessageBlock.Cursor = Cursors.Hand;
            }


        }

        private void Mouse_Leave(object sender, MouseEventArgs e)
        {
            if (Data.GropuType.Equals(NotificationTypes.TradeChance))
            {
                TitleBlock.TextDecorations = null;
                TitleBlock.Cursor = Cursors.Arrow;
            }
            else
            {
                MessageBlock.TextDecorations = null;
                MessageBlock.Cursor = Cursors.Arrow;
            }

        }

        /// <summary>
        /// Shared by every instance: the number of popups counted as open, which StartPopu uses to
        /// cap them at three.
        /// </summary>
        public static int Count = 0;

        /// <summary>
        /// When IsCount is true, the popup is skipped if three are already counted or the type's
        /// popuWindow setting is off; when IsCount is false, both checks are bypassed. Example:
        /// with Count 3 and IsCount true it returns at once, but with IsCount false it shows the
        /// popup and Count becomes 4. Count rises for every popup shown and falls when its window
        /// closes.
        /// </summary>
        public void StartPopu(NotifyData data, bool IsCount = true)
        {
            var setvalue = NotificationSetManger.Current.GetValue(data.GropuType, "popuWindow");
            if ((Count >= 3 || setvalue == false) & IsCount) return;
            Count++;
            InitData(data);

        }

        /// <summary>
        /// 初始化内容
        /// </summary>
        /// <param name="data"></param>
        private void InitData(NotifyData data)
        {
            Data = new NotifyData(data);
            // Positioning and the countdown wait for Loaded, which fires once the window is shown
            // at the end of this method.
            PopuWin.Loaded += PopuWin_Loaded;
            PopuWin.HideMaxAndMinBtn();

            int type = Data.GropuType;
            TitleBlock.Text = Data.Title;
            MessageBlock.Text = Data.Message;
            TitleBlock.SetForegroundKey(BrushKeys.DataUnchanged);
            MessageBlock.SetForegroundKey(BrushKeys.C2);
            // Default size for all types; TradeChance overrides it below.
            PopuWin.Width = 380;
            PopuWin.Height = 190;

            // A remote image is tried first. An address that cannot be parsed as an absolute URI
            // throws inside the try and is ignored, leaving the slot empty, and several branches
            // below replace the content with a built-in icon anyway.
            if (!string.IsNullOrEmpty(data.ImgUrl))
            {
                Image image = new Image();
                try
                {
                    BitmapImage bit = new BitmapImage(new Uri(data.ImgUrl, UriKind.Absolute));
                    image.Source = bit;
                    ImageLab.Content = image;
                }
                catch
                {

                }
            }
            // Each branch configures one notification type. Types not listed keep the defaults:
            // the icon stays hidden and the message has no click handling, so only the details
            // link opens the target.
            if (type.Equals(NotificationTypes.PrivotecPush))
            {
                ImageLab.Content = new PrivotecIconConst("DrawingGroup.PrivotecPushImg") { Width = 50, Height = 50 };
                ImageLab.Visibility = Visibility.Visible;
                MessageBlock.MouseEnter += Mouse_Enter;
                MessageBlock.MouseLeave += Mouse_Leave;
                MessageBlock.PreviewMouseLeftButtonDown += TextMore_MouseLeftButtonDown;
                MessageBlock.Margin = new Thickness(0, 10, 0, 0);
            }
            else if (type.Equals(NotificationTypes.FutureInformationPush))
            {
                ImageLab.Content = new PrivotecIconConst("DrawingGroup.PrivotecPushImg") { Width = 50, Height = 50 };
                ImageLab.Visibility = Visibility.Visible;
                // The checkbox is preset from the stored setting before its Click handler is
                // attached. Click is raised only by user interaction, so presetting does not write
                // the setting back.
                PopuCheck.Visibility = Visibility.Visible;
                PopuCheck.IsChecked = NotificationSetManger.Current.GetValue(NotificationTypes.FutureInformationPush, "popuWindow");
                PopuCheck.Click += FutureInformationPushCheck_Click;
                MessageBlock.MouseEnter += Mouse_Enter;
                MessageBlock.MouseLeave += Mouse_Leave;
                MessageBlock.PreviewMouseLeftButtonDown += TextMore_MouseLeftButtonDown;
                MessageBlock.Margin = new Thickness(0, 10, 0, 0);
            }
            else if (type.Equals(NotificationTypes.SystemMsg))
            {
                ImageLab.Content = new PrivotecIconConst("DrawingGroup.PrivotecPushImg") { Width = 50, Height = 50 };
                ImageLab.Visibility = Visibility.Visible;
                PopuCheck.Visibility = Visibility.Visible;
                PopuCheck.IsChecked = NotificationSetManger.Current.GetValue(NotificationTypes.SystemMsg, "popuWindow");
                PopuCheck.Click += SystemMsgInformationPushCheck_Click;
                MessageBlock.MouseEnter += Mouse_Enter;
                MessageBlock.MouseLeave += Mouse_Leave;
                MessageBlock.PreviewMouseLeftButtonDown += TextMore_MouseLeftButtonDown;
                MessageBlock.Margin = new Thickness(0, 10, 0, 0);
            }
            else if (type.Equals(NotificationTypes.RealtimeAnalysis))
            {
                // This type uses Checked and Unchecked, which WPF also raises for changes made in
                // code. They are attached after the preset, so the initial value does not trigger
                // them.
                PopuCheck.Visibility = Visibility.Visible;
                PopuCheck.IsChecked = NotificationSetManger.Current.GetValue(NotificationTypes.RealtimeAnalysis, "popuWindow");
                PopuCheck.Checked += ShiShiCheck_Checked;
                PopuCheck.Unchecked += ShiShiCheck_Unchecked;
                MessageBlock.MouseEnter += Mouse_Enter;
                MessageBlock.MouseLeave += Mouse_Leave;
                MessageBlock.PreviewMouseLeftButtonDown += TextMore_MouseLeftButtonDown;
                MessageBlock.Margin = new Thickness(0, 10, 0, 0);
            }
            else if (type.Equals(NotificationTypes.TradeChance))
            {
                // Compact purchase layout: the message, link and separator are hidden and the
                // title shows data.Message. Both the button and a click on the title call
                // CallStockTransaction, and unlike the details link that click leaves the popup
                // open.
                PopuWin.Width = 355;
                PopuWin.Height = 170;
                MainBorder.Padding = new Thickness(10);
                MessageBlock.Visibility = Visibility.Collapsed;
                TextMore.Visibility = Visibility.Collapsed;
                ImageLab.Visibility = Visibility.Visible;
                line.Visibility = Visibility.Collapsed;
                ShenGouBtn.Visibility = Visibility.Visible;
                ImageLab.Content = new PrivotecIconConst("DrawingGroup.ShenGouImg") { Width = 50, Height = 50 };
                TitleBlock.SetForegroundKey(BrushKeys.C2);
                TitleBlock.Text = data.Message;
                MessageBlock.Text = "";
                ShenGouBtn.Click += ShenGouBtn_Click;
                TitleBlock.MouseEnter += Mouse_Enter;
                TitleBlock.MouseLeave += Mouse_Leave;
                // ShenGouBtn_Click takes RoutedEventArgs, so it can also serve as the mouse-button
                // handler here.
                TitleBlock.PreviewMouseLeftButtonDown += ShenGouBtn_Click;
            }
            else if (type.Equals(NotificationTypes.SelfStockInfo)|| type.Equals(NotificationTypes.CeLueGC))
            {
                ImageLab.Visibility = Visibility.Collapsed;
                TitleBlock.Visibility = Visibility.Visible;
                TitleBlock.Text = data.Title;
                MessageBlock.Text = data.Message;
                MessageBlock.MouseEnter += Mouse_Enter;
                MessageBlock.MouseLeave += Mouse_Leave;
                MessageBlock.PreviewMouseLeftButtonDown += TextMore_MouseLeftButtonDown;
                MessageBlock.Margin = new Thickness(0, 10, 0, 0);

            }
            else if (type.Equals(NotificationTypes.MustRead))
            {
                // The icon slot is made visible without being given an icon, so it shows the
                // ImgUrl image if that loaded and stays empty otherwise.
                ImageLab.Visibility = Visibility.Visible;
                MessageBlock.MouseEnter += Mouse_Enter;
                MessageBlock.MouseLeave += Mouse_Leave;
                MessageBlock.PreviewMouseLeftButtonDown += TextMore_MouseLeftButtonDown;
                MessageBlock.Margin = new Thickness(0, 10, 0, 0);
            }

            // Content is attached and the window shown last, after every branch has set sizes and
            // visibility, so Loaded measures the final layout.
            PopuWin.SetShowInTaskbar(false);
            PopuWin.Content = MainBorder;
            PopuWin.Show();
        }

        private void ShiShiCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Acts only while the checkbox is on screen, so changes raised while the popup is not
            // displayed are not stored.
            if (!PopuCheck.IsVisible)
                return;
            NotificationSetManger.Current.SetValue(NotificationTypes.RealtimeAnalysis, "popuWindow", PopuCheck.IsChecked.Value);
            // Broadcasts the new state under the path JiepanToNotify to any NotifyUI subscribers.
            NotificationManager.NotifyUI?.Invoke(this, new NotifyUiArgs { UiPath = "JiepanToNotify", IsChecked = false });
        }

        private void ShiShiCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (!PopuCheck.IsVisible)
                return;
            NotificationSetManger.Current.SetValue(NotificationTypes.RealtimeAnalysis, "popuWindow", PopuCheck.IsChecked.Value);
            NotificationManager.NotifyUI?.Invoke(this, new NotifyUiArgs { UiPath = "JiepanToNotify", IsChecked = true });
        }

        /// <summary>
        /// 未来情报推送是否弹窗选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FutureInformationPushCheck_Click(object sender, RoutedEventArgs e)
        {
            if (!PopuCheck.IsVisible)
                return;
            // Saves the user's choice for this type, then broadcasts it under FuturePushToNotify.
            NotificationSetManger.Current.SetValue(NotificationTypes.FutureInformationPush, "popuWindow", PopuCheck.IsChecked.Value);
            NotificationManager.NotifyUI?.Invoke(this, new NotifyUiArgs { UiPath = "FuturePushToNotify", IsChecked = PopuCheck.IsChecked.Value });

        }

        /// <summary>
        /// 消息提示是否是弹窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemMsgInformationPushCheck_Click(object sender, RoutedEventArgs e)
        {
            if (!PopuCheck.IsVisible)
                return;
            // Same steps as the future-push handler but stores the setting under SystemMsg; the
            // broadcast path is also FuturePushToNotify.
            NotificationSetManger.Current.SetValue(NotificationTypes.SystemMsg, "popuWindow", PopuCheck.IsChecked.Value);
            NotificationManager.NotifyUI?.Invoke(this, new NotifyUiArgs { UiPath = "FuturePushToNotify", IsChecked = PopuCheck.IsChecked.Value });

        }
        /// <summary>
        /// 立即申购
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShenGouBtn_Click(object sender, RoutedEventArgs e)
        {
            trade_commands.instance.CallStockTransaction();
        }

        /// <summary>
        /// Plain-text target used for FutureCompanyNotice: a 500x400 window centred on the screen,
        /// with the message in a scrolling, wrapping block that Escape closes.
        /// </summary>
        private void ShowTextDialog(string title, string message, Window ownerWindow)
        {
            var pop_window = new PrivotecWindow(true, false);
            pop_window.EnableEscapeQuit();
            pop_window.Width = 500;
            pop_window.Height = 400;

            pop_window.Title = title;
            // The window-wide ExtraBold is overridden to Normal on the message text below.
            pop_window.FontWeight = FontWeights.ExtraBold;
            ScrollViewer sv = new ScrollViewer();
            sv.Content = new TextBlock()
            {
                Text = message,
                Padding = new Thickness(10, 0, 10, 0),
                TextWrapping = System.Windows.TextWrapping.Wrap,
                FontWeight = FontWeights.Normal,
                VerticalAlignment = VerticalAlignment.Stretch
            };

            sv.SetForegroundKey(BrushKeys.C2);
            pop_window.Content = sv;
            pop_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // The popup is never used as the owner because it has already been closed by the time
            // this dialog opens; any other window becomes the owner.
            pop_window.Owner = ownerWindow == PopuWin ? null : ownerWindow;
            pop_window.Loaded += (sender2, e2) =>
            {
                pop_window.SetTitleContent(title);
            };
            pop_window.Closed += (sender3, e3) =>
            {
                pop_window = null;
            };
            pop_window.Show();
            // Unlike the popup, this dialog is activated and takes focus.
            pop_window.Activate();
        }

        /// <summary>
        /// 点击按钮
        /// </summary>
        /// <param name="data"></param>
        private void DoClick(NotifyData data, Window ownerWindow)
        {
            if (string.IsNullOrEmpty(data.Funcation))
            {
                if (!data.GropuType.Equals(NotificationTypes.FutureCompanyNotice))
                {
                    ShowWebDialog(data.Url, data.Expand1.Equals("pt"), ownerWindow);
                }
                else
                {
                    ShowTextDialog(data.Title, data.Message, ownerWindow);
                }

            }
            else
            {
                // Funcation is parsed into a function record, and only its fun_name is compared.
                var f = NotifyData.GetFunction(data.Funcation);
                if (f.fun_name == "rjgx")
                {
                    LauncherManager.CheckUpdate();
                }
                if (f.fun_name == "10002")
                {
                    ConsoleEvents.InvokeOpenUserCenter();
                }
            }
        }
    }
}
