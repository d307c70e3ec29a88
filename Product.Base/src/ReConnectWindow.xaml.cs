/*
 * Builds, entirely in code, a borderless, topmost, semi-transparent popup that reports the
 * connection state of three channels: futures/options quotes, futures/options trading and stock
 * quotes. The constructor lays out the controls and applies the initial state through SetConnect.
 * Later updates arrive through SetConnect on the UI thread, or SetConnectAsync from any thread.
 * Each update rewrites the per-channel rows and then CheckAllState decides the header icon and
 * title. Once every channel counts as connected, a one-shot 2-second timer starts a 2-second
 * fade-out that ends by closing the window. The close icon ends the popup at once and sets a
 * static flag on ReConnect.
 */
using Privotec.UI;
using Privotec.UI.Controls;
using Product.Base;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Product.Base
{
    /// <summary>
    /// Disposal only releases the timer; closing the window is done separately by Close in the
    /// close-icon handler and by the fade-out completion.
    /// </summary>
    public class ReConnectWindow : HotKeyWindow,IDisposable
    {
        /// <summary>
        /// WINDOWWIDTH is also the start offset of the slide-in animation, so the panel begins
        /// exactly one window-width to the right of its final place.
        /// </summary>
        private const double WINDOWHEIGHT = 130;//窗口高度
        private const double WINDOWWIDTH = 360;//窗口宽度
        /// <summary>
        /// The three status texts are chosen by SetConnectTxt from true, false and null
        /// respectively.
        /// </summary>
        private const string CONNECTSTR = "正常";
        private const string DISCONNECTSTR = "已断开，正在重连";
        private const string NOTLOGINSTR = "未登录";

        private TextBlock _txtTitle, _txtFutureQuote, _txtFutureTrade, _txtStockQuote;
        private BusyBox _wait1, _wait2, _wait3;
        /// <summary>
        /// These hold the last applied state per channel and are what CheckAllState tests; null
        /// means no state was given (or, for trading, not logged in).
        /// </summary>
        public bool? FutureQuoteConnected { get; set; }
        public bool? FutureTradeConnected { get; set; }
        public bool? StockQuoteConnected { get; set; }
        private Border _borderIconTip;
        private Border _borderMain;
        private System.Timers.Timer _timer;
        /// <summary>
        /// Set once the all-connected state is first reached; from then on CheckAllState no longer
        /// touches the header or restarts the timer.
        /// </summary>
        private bool _beginClose = false;

        private Storyboard _storyboardIn, _storyboardOut;
        /// <summary>
        /// The futures-quote and stock-quote parameters are non-nullable, so those rows always get
        /// a real state at construction, while trading defaults to null and shows the not-logged-in
        /// text.
        /// </summary>
        public ReConnectWindow(bool futQuoteConnected = true, bool? futureTradeConnected = null, bool stockHQConnected = true)
        {
            _txtFutureQuote = new TextBlock()
            {
                Text = "--",
                FontSize = 12,
                VerticalAlignment = VerticalAlignment.Center
            };
            _txtFutureTrade = new TextBlock()
            {
                Text = "--",
                FontSize = 12,
                VerticalAlignment = VerticalAlignment.Center
            };
            _txtStockQuote = new TextBlock()
            {
                Text = "--",
                FontSize = 12,
                VerticalAlignment = VerticalAlignment.Center
            };
            _wait1 = new BusyBox()
            {
                Margin = new Thickness(10, 0, 10, 0),
                Width = 20,
                Height = 24,
                Content = new PrivotecIcon("Wait"),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Visibility = Visibility.Hidden
            };
            _wait2 = new BusyBox()
            {
                Margin = new Thickness(10, 0, 10, 0),
                Width = 20,
                Height = 24,
                Content = new PrivotecIcon("Wait"),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Visibility = Visibility.Hidden
            };
            _wait3 = new BusyBox()
            {
                Margin = new Thickness(10, 0, 10, 0),
                Width = 20,
                Height = 24,
                Content = new PrivotecIcon("Wait"),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Visibility = Visibility.Hidden
            };
            _borderIconTip = new Border();
            _storyboardIn = new Storyboard();
            _storyboardOut = new Storyboard();


            this.SetResourceReference(FontFamilyProperty, FontKeys.Family);
            this.SetForegroundKey(BrushKeys.C2);
            this.Background = new SolidColorBrush(Colors.Transparent);
            this.AllowsTransparency = true;
            this.WindowStyle = WindowStyle.None;
            this.Visibility = Visibility.Visible;
            this.Topmost = true;
            this.ShowInTaskbar = false;// 不在任务栏显示
            //主窗体的大小
            this.Width = WINDOWWIDTH;
            this.Height = WINDOWHEIGHT;
            this.BorderThickness = new Thickness(0);
            // Anchors the popup 5 pixels inside the bottom-right corner of the work area, e.g. a
            // 1920×1040 work area gives Left = 1920 − 360 − 5 = 1555 and Top = 1040 − 130 − 5 =
            // 905.
            this.Left = System.Windows.SystemParameters.WorkArea.Width - this.Width - 5;
            this.Top = System.Windows.SystemParameters.WorkArea.Height - this.Height - 5;

            _borderMain = new Border()
            {
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(8),
                Opacity = 0.95
            };

            _borderMain.SetBorderBrushKey(BrushKeys.L2);
            _borderMain.SetBackgroundKey(BrushKeys.F1);

            //关闭按钮
            var icon_close = new PrivotecIcon("DrawingGroup.CloseBtn")
            {
                Width = 16,
                Height = 16,
                Padding = new Thickness(2),
                Margin = new Thickness(10),
                IconFill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#979797")),
            };

            // Holds the success or failure icon that CheckAllState swaps in; it is 24 wide at left
            // margin 24, which the text panel's left margin of 64 clears.
            _borderIconTip = new Border()
            {
                Width = 24,
                Height = 24,
                BorderThickness = new Thickness(0),
                Margin = new Thickness(24, 20, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            // The grid overlays the tip icon (top-left), the close icon (top-right) and the text
            // panel, so all three share the same cell.
            var grid = new Grid();
            grid.Children.Add(_borderIconTip);
            grid.Children.Add(icon_close);
            icon_close.HorizontalAlignment = HorizontalAlignment.Right;
            icon_close.VerticalAlignment = VerticalAlignment.Top;
            icon_close.MouseDown += IconClose_MouseDown;

            // Rows are stacked in order: title, futures quotes, futures trading, stock quotes;
            // each row is a label, a status text and a busy indicator.
            var stackpanel = new StackPanel()
            {
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(64, 20, 16, 0),
            };
            grid.Children.Add(stackpanel);
            _txtTitle = new TextBlock()
            {
                Text = "网络中断，请检查网络状况",
                VerticalAlignment = VerticalAlignment.Top,
                FontSize = 16,
                FontWeight = FontWeights.Heavy,
                Height = 25
            };
            _txtTitle.SetForegroundKey(BrushKeys.C1);
            var stackFuture = new StackPanel()
            {
                Orientation = Orientation.Horizontal,
                Height = 26
            };
            stackFuture.Children.Add(new TextBlock()
            {
                Text = "期货、期权行情",
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 12, 0),
                FontSize = 14,
            });
            stackFuture.Children.Add(_txtFutureQuote);
            stackFuture.Children.Add(_wait1);
            var stackFutureTrade = new StackPanel()
            {
                Orientation = Orientation.Horizontal,
                Height = 26
            };
            stackFutureTrade.Children.Add(new TextBlock()
            {
                Text = "期货、期权交易",
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 12, 0),
                FontSize = 14,
            });
            stackFutureTrade.Children.Add(_txtFutureTrade);
            stackFutureTrade.Children.Add(_wait2);
            var stackStock = new StackPanel()
            {
                Orientation = Orientation.Horizontal,
                Height = 26
            };
            stackStock.Children.Add(new TextBlock()
            {
                Text = "股票行情",
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 12, 0),
                FontSize = 14,
            });
            stackStock.Children.Add(_txtStockQuote);
            stackStock.Children.Add(_wait3);

            stackpanel.Children.Add(_txtTitle);
            stackpanel.Children.Add(stackFuture);
            stackpanel.Children.Add(stackFutureTrade);
            stackpanel.Children.Add(stackStock);
            _borderMain.Child = grid;
            this.Content = _borderMain;
            // Runs after all controls exist, because SetConnect writes to the status texts, busy
            // indicators, tip border and title.
            SetConnect(futQuoteConnected, futureTradeConnected, stockHQConnected);
        }

        /// <summary>
        /// Stops any pending auto-close timer before closing so its Elapsed handler does not later
        /// start a fade on a closed window.
        /// </summary>
        private void IconClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_timer != null && _timer.Enabled)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }
            this.Close();
            // The flag is set after Close returns, so code reacting to the close event will not
            // yet see it set.
            ReConnect.isManualyClose = true;
        }

        /// <summary>
        /// 设置连接状态
        /// null：怎么样都行，没状态
        /// true：正常
        /// false：断开
        /// </summary>
        /// <param name="futQuoteConnected">期货行情连接状态</param>
        /// <param name="futureTradeConnected">期货交易连接状态</param>
        /// <param name="stockHQConnected">股票行情连接状态</param>
        public void SetConnectAsync(bool? futQuoteConnected, bool? futureTradeConnected, bool? stockHQConnected)
        {
            // InvokeAsync queues the update on the window's UI thread and returns immediately;
            // callers on worker threads must use this rather than SetConnect, which touches
            // controls directly.
            this.Dispatcher.InvokeAsync(new Action(() =>
            {
                this.SetConnect(futQuoteConnected, futureTradeConnected, stockHQConnected);
            }));
        }
        /// <summary>
        /// 设置连接状态
        /// </summary>
        public void SetConnect(bool? futQuoteConnected, bool? futureTradeConnected, bool? stockHQConnected)
        {
            // The three rows are updated first so that CheckAllState reads the freshly stored
            // properties.
            SetFutureQuote(futQuoteConnected);
            SetFutureTrade(futureTradeConnected);
            SetStockQuote(stockHQConnected);
            CheckAllState();
        }
        /// <summary>
        /// 设置期货状态
        /// </summary>
        /// <param name="isNormal"></param>
        private void SetFutureQuote(bool? isNormal)
        {
            // A null state is ignored here: the previous property value, text and busy indicator
            // stay as they were.
            if (isNormal == null)
            {

            }
            else
            {
                FutureQuoteConnected = isNormal;
                SetConnectTxt(_txtFutureQuote, isNormal);
                _wait1.Visibility = isNormal == false ? Visibility.Visible : Visibility.Hidden;
            }
        }
        /// <summary>
        /// 设置期货状态
        /// </summary>
        /// <param name="isNormal"></param>
        private void SetFutureTrade(bool? isNormal)
        {
            // Unlike the other two channels, null is applied here: the property becomes null and
            // the row shows the not-logged-in text with the busy indicator hidden.
            FutureTradeConnected = isNormal;
            SetConnectTxt(_txtFutureTrade, isNormal);
            _wait2.Visibility = isNormal == false ? Visibility.Visible : Visibility.Hidden;
        }
        /// <summary>
        /// 设置股票状态
        /// </summary>
        /// <param name="isNormal"></param>
        private void SetStockQuote(bool? isNormal)
        {
            if (isNormal == null)
            {

            }
            else
            {
                StockQuoteConnected = isNormal;
                SetConnectTxt(_txtStockQuote, isNormal);
                _wait3.Visibility = isNormal == false ? Visibility.Visible : Visibility.Hidden;
            }
        }
        private void SetConnectTxt(TextBlock text, bool? isNormal)
        {
            // Connected uses the DataFall brush and disconnected the DataRise brush; null falls
            // back to the default C2 foreground.
            if (isNormal == true)
            {
                text.Text = CONNECTSTR;
                text.SetForegroundKey(BrushKeys.DataFall);
            }
            else if (isNormal == false)
            {
                text.Text = DISCONNECTSTR;
                text.SetForegroundKey(BrushKeys.DataRise);
            }
            else
            {
                text.Text = NOTLOGINSTR;//默认null：短网络未登录、CTP断开、没收到OnFrontConnected消息（CTP space）
                text.SetForegroundKey(BrushKeys.C2);
            }
        }

        /// <summary>
        /// Once _beginClose is set, later calls leave the header and timer alone; rows may still
        /// change through the Set methods, but the popup closes anyway.
        /// </summary>
        private void CheckAllState()
        {
            //满足开始关闭条件
            if (_beginClose == true)
                return;
            // Trading only has to be not false, so (true, null, true) counts as all connected,
            // while (true, true, null) does not unless stock quotes were already true from an
            // earlier call.
            if (FutureQuoteConnected == true && FutureTradeConnected != false && StockQuoteConnected == true)
            {
                _beginClose = true;
                _borderIconTip.Child = new PrivotecIcon("DrawingGroup.TradeSuccess", BrushKeys.DataFall, BrushKeys.DataFall)
                {
                    Width = 24,
                    Height = 24
                };
                _txtTitle.Text = "网络已重新连接";
            }
            else
            {
                _borderIconTip.Child = new PrivotecIcon("DrawingGroup.TradeFail", BrushKeys.DataRise, BrushKeys.DataRise)
                {
                    Width = 24,
                    Height = 24
                };
                _txtTitle.Text = "网络中断，请检查网络状况";
            }
            // Reached in the success case only the first time, because _beginClose returns early
            // afterwards; the previous timer, if any, is disposed before replacement.
            if (FutureQuoteConnected == true && FutureTradeConnected != false && StockQuoteConnected == true)
            {
                this._timer?.Dispose();
                this._timer = new System.Timers.Timer(2000);
                // AutoReset false makes the timer fire once, 2000 ms after the all-connected state
                // is first seen.
                this._timer.AutoReset = false;
                this._timer.Elapsed += Timer_Elapsed;
                this._timer.Start();
            }
           
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the timer is stopped and disposed here and the
        /// fade is marshalled to the UI thread; total time from reconnect to close is about 4
        /// seconds.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            var timer = (System.Timers.Timer)sender;
            timer.Stop();
            timer.Dispose();
            this.Dispatcher.InvokeAsync(new Action(() =>
            {
                this.Disappear(2000);
            }));
        }

        public void MoveFromRightToLeft()
        {
            // Animates the X translation of the main border from 360 to 0 over 500 ms, so the
            // panel slides in from the right edge of the window.
            var animation = new DoubleAnimation(WINDOWWIDTH, 0, new TimeSpan(0, 0, 0, 0, 500));
            _borderMain.RenderTransform = new TranslateTransform();
            _storyboardIn.Children.Add(animation);
            Storyboard.SetTarget(animation, _borderMain);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            // The handler detaches itself on completion, leaving the storyboard without a
            // Completed subscription.
            _storyboardIn.Completed += StoryboardLeft_Completed;
            _storyboardIn.Begin();
        }

        private void StoryboardLeft_Completed(object sender, EventArgs e)
        {
            _storyboardIn.Completed -= StoryboardLeft_Completed;
        }

        /// <summary>
        /// Fades the whole window's opacity from 0.95 to 0 over interval milliseconds, then closes
        /// it in the Completed handler.
        /// </summary>
        public void Disappear(int interval = 1000)
        {
            var animation = new DoubleAnimation(0.95, 0, new TimeSpan(0, 0, 0, 0, interval));
            _storyboardOut.Children.Add(animation);
            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.OpacityProperty));
            // Closing happens in the Completed handler rather than after Begin, because Begin
            // returns immediately while the animation runs.
            _storyboardOut.Completed += StoryboardDown_Completed;
            _storyboardOut.Begin();
        }

        private void StoryboardDown_Completed(object sender, EventArgs e)
        {
            _storyboardOut.Completed -= StoryboardDown_Completed;
            this.Close();
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The disposedValue guard makes repeated Dispose calls harmless; with disposing false
        /// nothing is released, since the timer is a managed object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposing a timer that was already disposed by Timer_Elapsed or the close
                    // handler is not an error for System.Timers.Timer.
                    _timer?.Dispose();
                }


                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
