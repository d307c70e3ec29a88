/*
 * Provides a WPF grid picker for choosing a rows-by-columns screen layout, and a singleton service
 * that opens the Level2 purchase page in an embedded browser, tracks the resulting order and
 * checks Level2 entitlement. In layoutSelector, hovering a cell sets the layout property, which
 * repaints the cells and the caption. Clicking a cell raises layoutchanged so the owner can read
 * that layout. Level2OnlinePaymentService subscribes to web callbacks in its constructor:
 * SetOrderId records the order from the purchase page, and OpenPaidResultWindow checks that order
 * once and then clears it. Entitlement checks run through Level2SourceAsync, which posts the user
 * id and, when needed, asks whether activation is required, keeping the outcome in static flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Privotec.CompositeControl;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.WebIntegration;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.StandardWindows;
using Privotec.UI.Theming;
using Privotec.Util;
using Jalsavan.Sdk;
using static Jalsavan.Sdk.NewProtocol;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// Builds a square grid of total_row_count by total_row_count cells inside a bordered dock
    /// panel, with a size caption and a hint panel below it.
    /// </summary>
    public class layoutSelector : UserControl
    {
        /// <summary>
        /// Cells per side; the layout setter uses it to map a child index back to a row and column,
        /// so it must match the size the grid was built with.
        /// </summary>
        private int _total_row_count = 4;
        private Grid grid;
        private layoutInfo _layout = new layoutInfo(2, 2);
        private readonly Label tip = new Label() { BorderThickness = new Thickness(0, 1, 0, 0), Margin = new Thickness(0, 3, 0, 0), HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center };
        private readonly Label Manutip = new Label() { BorderThickness = new Thickness(0, 1, 0, 0), Margin = new Thickness(0, 3, 0, 0), HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center };
        /// <summary>
        /// Hint text, rewritten on every hover to add a hotkey line for square layouts.
        /// </summary>
        private readonly TextBlock txtBlock = new TextBlock() { Text = "提示:拖动可选择行列" + "\n", Width = 120, TextWrapping = TextWrapping.Wrap };
        /// <summary>
        /// Only isVisible == false hides the hint panel; true and null both leave it shown.
        /// </summary>
        public layoutSelector(bool? isVisible = true, int total_row_count = 4)
        {
            grid = new Grid()
            {
                Margin = new Thickness(7, 3, 7, 3)
            };
            var border_main = new Border()
            {
                BorderThickness = new Thickness(1),
            };
            border_main.SetBorderBrushKey(BrushKeys.L2);
            var panel_manu = new DockPanel()
            {
            };
            panel_manu.SetBackgroundKey(BrushKeys.F2);
            grid.set_grid_column_row(total_row_count, total_row_count);
            border_main.Child = panel_manu;
            this._total_row_count = total_row_count;
            // Cells are added in index order, row by row, and the layout setter relies on that
            // order to recover positions. For example, with 4 per side, index 6 is row 1, column
            // 2.
            for (int a = 0; a < total_row_count * total_row_count; a++)
            {
                var label = new Label() { Width = 20, Height = 20, Margin = new Thickness(3, 3, 3, 3) };
                label.Tag = a;
                int row_pos = a / total_row_count;
                int col_pos = a % total_row_count;
                Grid.SetColumn(label, col_pos);
                Grid.SetRow(label, row_pos);
                grid.Children.Add(label);
                label.MouseEnter += (sender, e) =>
                {
                    var m = sender as Label;
                    // Grid positions are zero-based, and adding 1 turns them into counts. Hovering
                    // the cell at zero-based row 2, column 3 therefore means 3 rows by 4 columns.
                    var col = Grid.GetColumn(m) + 1;
                    var row = Grid.GetRow(m) + 1;

                    //无操作
                    if (row == 1 && col == 1)
                    {
                        // Returning here leaves layout at its previous value, so a 1×1 layout
                        // can't be picked by hovering.
                        return;
                    }
                    else
                    {
                        // Only the square layouts 2×2 to 5×5 look up a hotkey hint; every other
                        // shape shows the plain hint.
                        if (row == 2 && col == 2)
                        {
                            // SingleOrDefault throws if more than one enabled entry has this
                            // hotkey enum; when none matches, globalModel is null and the hotkey
                            // line stays empty.
                            var globalModel = HotKeyManager.HotKeyGlobalValueList.Where(a => a.GlobalEnable).SingleOrDefault(a => a.GlobalHotkeyEnum == HotkeyEnum.K2热键选择布局画面2);
                            // A missing value or the value "无" gives no hotkey line; any other
                            // value is shown with a quick-call note.
                            var hotKey = globalModel?.GlobalHotKeyValue == null || globalModel?.GlobalHotKeyValue == "无" ? String.Empty : $"{globalModel.GlobalHotKeyValue}可快速调用";
                            this.txtBlock.Text = $"提示:拖动可选择行列{"\n"}{hotKey}";
                        }
                        else if (row == 3 && col == 3)
                        {
                            var globalModel = HotKeyManager.HotKeyGlobalValueList.Where(a => a.GlobalEnable).SingleOrDefault(a => a.GlobalHotkeyEnum == HotkeyEnum.K3热键选择布局画面3);
                            var hotKey = globalModel?.GlobalHotKeyValue == null || globalModel?.GlobalHotKeyValue == "无" ? String.Empty : $"{globalModel.GlobalHotKeyValue}可快速调用";
                            this.txtBlock.Text = $"提示:拖动可选择行列{"\n"}{hotKey}";
                        }
                        else if (row == 4 && col == 4)
                        {
                            var globalModel = HotKeyManager.HotKeyGlobalValueList.Where(a => a.GlobalEnable).SingleOrDefault(a => a.GlobalHotkeyEnum == HotkeyEnum.K4热键选择布局画面4);
                            var hotKey = globalModel?.GlobalHotKeyValue == null || globalModel?.GlobalHotKeyValue == "无" ? String.Empty : $"{globalModel.GlobalHotKeyValue}可快速调用";
                            this.txtBlock.Text = $"提示:拖动可选择行列{"\n"}{hotKey}";
                        }
                        else if (row == 5 && col == 5)
                        {
                            var globalModel = HotKeyManager.HotKeyGlobalValueList.Where(a => a.GlobalEnable).SingleOrDefault(a => a.GlobalHotkeyEnum == HotkeyEnum.K5热键选择布局画面5);
                            var hotKey = globalModel?.GlobalHotKeyValue == null || globalModel?.GlobalHotKeyValue == "无" ? String.Empty : $"{globalModel.GlobalHotKeyValue}可快速调用";
                            this.txtBlock.Text = $"提示:拖动可选择行列{"\n"}{hotKey}";
                        }
                        else
                        {
                            this.txtBlock.Text = $"提示:拖动可选择行列{"\n"}";
                        }

                        // Setting layout repaints the cells and the caption on every hover, before
                        // any click.
                        this.layout = new layoutInfo(row, col);
                    }
                };

                // A click only raises layoutchanged, with the cell as sender; the size it stands
                // for is the one the last hover stored in layout.
                label.MouseDown += (sender, e) => { layoutchanged?.Invoke(sender, e); };
            }
            panel_manu.Children.Add(grid);
            DockPanel.SetDock(grid, Dock.Top);

            tip.SetBorderBrushKey(BrushKeys.L2);
            panel_manu.Children.Add(tip);
            tip.SetFontSizeKey(FontKeys.Smaller);
            DockPanel.SetDock(tip, Dock.Top);

            Manutip.Content = this.txtBlock;
            panel_manu.Children.Add(Manutip);
            if (isVisible == false)
            {
                Manutip.Visibility = Visibility.Collapsed;
            }
            Manutip.SetBorderBrushKey(BrushKeys.L2);
            Manutip.SetFontSizeKey(FontKeys.Smaller);
            DockPanel.SetDock(Manutip, Dock.Top);

            // Assigning through the property rather than the field paints the initial 2×2
            // selection and fills the caption, so this must run after the cells and tip exist.
            this.layout = new layoutInfo(2, 2);
            this.Content = border_main;
        }

        public layoutInfo layout
        {
            get => _layout;
            set
            {
                _layout = value;
                int index = 0;
                // Assumes every child is a Label and that the children are still in creation
                // order.
                foreach (var element in grid.Children)
                {
                    var row = index / _total_row_count;
                    var col = index % _total_row_count;
                    var label = element as Label;
                    // A cell is highlighted when it falls inside the top-left block of row by col
                    // cells. With 4 per side and a 2×3 layout, index 5 (row 1, col 1) gets C4 and
                    // index 3 (row 0, col 3) gets F3.
                    if (row < _layout.row && col < _layout.col)
                    {
                        label.SetBackgroundKey(BrushKeys.C4);
                    }
                    else
                    {
                        label.SetBackgroundKey(BrushKeys.F3);
                    }
                    index++;
                }

                tip.Content = string.Format("显示{0}行*{1}列", value.row, value.col);
            }
        }

        /// <summary>
        /// Raised on mouse down over any cell; handlers read layout for the chosen size.
        /// </summary>
        public event EventHandler layoutchanged;
    }

    /// <summary>
    /// Deserialised from the reply of DoFurtureLeftDaysInfo.
    /// </summary>
    public class Level2AuthenticationModel
    {
        //状态码
        public int code { get; set; }
        //提示信息
        public string msg { get; set; }
        public DataItem data { get; set; }
    }

    public class DataItem
    {
        public long currentTimestamp { get; set; }
        public List<productsItem> products { get; set; }
    }

    public class productsItem
    {
        public string sid { get; set; }
        public long deadTimestamp { get; set; }
    }

    public class Level2OnlinePaymentService
    {

        /// <summary>
        /// Serialises GetLevel2SourceAsync across concurrent callers, because its body awaits and a
        /// plain lock can't be held across an await.
        /// </summary>
        static readonly AsyncLock _asyncLock = new AsyncLock();

        /// <summary>
        /// Guards only the creation of the singleton instance.
        /// </summary>
        static object _lock = new object();

        /// <summary>
        /// Set only when the activation-status endpoint answers with code 0; together with
        /// HadActivated it stops the source check from running again.
        /// </summary>
        private static bool _hadRequested = false;

        static Level2OnlinePaymentService _instance;
        /// <summary>
        /// The null check is repeated inside the lock so that two threads racing past the first
        /// check still create only one instance.
        /// </summary>
        public static Level2OnlinePaymentService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new Level2OnlinePaymentService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// The four flags start false and are changed only by GetL2EnableConfigAsync; keys absent
        /// from the config keep their last value.
        /// </summary>
        public bool DLL2Enable { get; set; } = false;

        public bool ZZL2Enable { get; set; } = false;

        public bool GoldL2Enable { get; set; } = false;

        public bool GZL2Enable { get; set; } = false;

        /// <summary>
        /// Order id reported by the purchase page; it is cleared before each dialog opens and after
        /// the paid-result check.
        /// </summary>
        public static string OrderID { get; set; }

        public static event Action UpdateDayLeftsEventHandler;

        /// <summary>
        /// At most one browser window is open at a time; while it is set, ShowWebDialog navigates
        /// it instead of opening another. It is cleared when the window closes or on error.
        /// </summary>
        private CefWPFBrowser cefWinform = null;

        /// <summary>
        /// Task started by Level2SourceAsync, kept so callers can await the entitlement check.
        /// </summary>
        public static Task Level2SourceTask { get; protected set; }

        public static bool HadActivated { get; set; }

        public static bool NeedActivate { get; set; }

        /// <summary>
        /// Runs once, through Instance, so the web callback handlers are subscribed only once.
        /// </summary>
        private Level2OnlinePaymentService()
        {
            WebCallBackBusinessManager.Instance.SetOrderHandler += SetOrderId;
            WebCallBackBusinessManager.Instance.OpenPaidResultHandler += OpenPaidResultWindow;
        }

        /// <summary>
        /// Appends the query straight onto the base payment URL with no separator added. Example:
        /// sid "abc", fromPanKou true and renew false give
        /// ...url=&lt;avatar&gt;&amp;sid=abc&amp;source=PCpanKou&amp;renew=n.
        /// </summary>
        private string GetUrl(string sid, bool fromPanKou, bool renew)
        {
            try
            {

                var builder = new StringBuilder(HttpManager.GetReplaceUrl(UrlType.Level2ShopPayment));

                string avatar_url = CurrentToken.Info.UserAvatarUrl;

                builder.Append("url=").Append(avatar_url);
                builder.Append("&sid=").Append(sid);
                if (fromPanKou)
                    builder.Append("&source=").Append("PCpanKou");
                else
                    builder.Append("&source=").Append("PCaddService");
                if (renew)
                    builder.Append("&renew=").Append("y");
                else
                    builder.Append("&renew=").Append("n");
                return builder.ToString();
            }
            catch
            {
                throw;
            }
        }

        private void ShowWebDialog(string url, Window ownerWindow, bool loadHtmlFirst = false)
        {
            try
            {
                // Cleared first so that an order from an earlier dialog can't trigger a
                // paid-result check.
                OrderID = "";
                if (this.cefWinform == null)
                {
                    var web_window = new PrivotecWindow(true, false);
                    web_window.EnableEscapeQuit();
                    cefWinform = new CefWPFBrowser(new DispatchType[] { DispatchType.ExitFlight, DispatchType.CandleWindow })
                    {
                        Url = url
                    };
                    cefWinform.Background = Brushes.White;
                    web_window.Content = this.cefWinform;
                    
                    double x = 1300;
                    double y = 700;

                    // Sizes the window from the work area of the monitor nearest the foreground
                    // window; flag 2 is MONITOR_DEFAULTTONEAREST.
                    var hWnd = WinApi.GetForegroundWindow();
                    var hMonitor = WinApi.MonitorFromWindow(hWnd, 2u);
                    WinApi.MONITORINFO dpiMonitor = new WinApi.MONITORINFO();
                    dpiMonitor.cbSize = (uint)Marshal.SizeOf(typeof(WinApi.MONITORINFO));
                    WinApi.GetMonitorInfo(hMonitor, ref dpiMonitor);

                    // Height is 88% of the work-area height, at least 500; width is 70% of the
                    // work-area width, at least 700; both are in physical pixels.
                    y = (dpiMonitor.rcWork.bottom - dpiMonitor.rcWork.top) * 0.88;
                    if (y < 500)
                    {
                        y = 500;
                    }
                    x = (dpiMonitor.rcWork.right - dpiMonitor.rcWork.left) * 0.7;
                    if (x < 700)
                    {
                        x = 700;
                    }

                    // Dividing by the DPI scale converts to WPF device-independent units. Example:
                    // a 1920×1040 work area at scale 1.5 gives 1344×915.2 pixels, which becomes
                    // 896×610.1 units.
                    double dpi = ScreenHelper.SystemDpiScaling(hWnd);
                    x = x / dpi;
                    y = y / dpi;

                    web_window.Height = y;
                    web_window.Width = x;
                    web_window.HideMInBtn();
                    web_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    web_window.title = "Level2权限购买";
                    web_window.Title = "Level2权限购买";
                    web_window.Owner = ownerWindow;
                    
                    if (loadHtmlFirst) cefWinform.loadHtml(url);

                    // Disposing and nulling the browser on close lets the next call create a fresh
                    // window instead of navigating a disposed browser.
                    web_window.Closed += (sender3, e3) => {
                        cefWinform?.CefDisposed();
                        cefWinform = null;
                        web_window = null;
                    };

                    // ShowDialog blocks until the window closes, so this call returns only after
                    // the purchase window is gone.
                    web_window.ShowDialog();
                }
                else
                {
                    cefWinform.nagevite(url);
                }
            }
            catch (Exception ex)
            {
                // On failure the browser is disposed and dropped so that a later call starts over;
                // the error is logged, not rethrown.
                cefWinform?.CefDisposed();
                cefWinform = null;
                APMLogger.AddQuoteExceptionAndLocal(ex, "Level2OnlinePaymentService.ShowWebDialog", $"打开level2购买页面出错，错误:{ex}");
            }
        }

        private static async Task GetIndexLevel2Activated()
        {
            try
            {
                var cookie = await CookieManager.ForceGetCookie();
                string respones = await HttpHelper.HttpGetStringAsync(HttpManager.GetReplaceUrl(UrlType.Level2IndexAuth), "application/x-www-form-urlencoded", 4000, null, null, cookie, null);
                if (!string.IsNullOrEmpty(respones))
                {
                    var json = JsonNode.Parse(respones);
                    var code = json["code"];
                    // A missing code makes the cast throw, which the catch logs; only code 0
                    // records a result.
                    if ((int)code == 0)
                    {
                        _hadRequested = true;
                        // data is read as a boolean: true means activation is still needed, and
                        // false marks the account as activated and raises the activation event.
                        NeedActivate = (bool)json["data"];
                        if (!NeedActivate)
                        {
                            HadActivated = true;
                            ConsoleEvents.InvokeActivateIndexL2Event();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError($"Request Level2 Is Need Activated error={ex}");
            }
        }

        private void SetOrderId(string orderId, WebCallBackBusinessKey businessKey)
        {
            // Only Level2Pay callbacks record an order; callbacks with other business keys are
            // ignored.
            if (businessKey.Equals(WebCallBackBusinessKey.Level2Pay))
            {
                Level2OnlinePaymentService.OrderID = orderId;
            }
        }

        private void OpenPaidResultWindow(WebCallBackBusinessKey businessKey)
        {
            if (!string.IsNullOrEmpty(OrderID))
            {
                if (businessKey.Equals(WebCallBackBusinessKey.Level2Pay))
                {
                    // Clearing the id after the check means a second Level2Pay callback for the
                    // same order does nothing.
                    CommonPaidResultWindow.CheckOrderPaidSuccessedAsync(OrderID, WebCallBackBusinessKey.Level2PaidResult);
                    OrderID = string.Empty;
                }
            }
        }

        public static void ForceUpdateDaylefts()
        {
            // Does nothing when no handler is subscribed.
            UpdateDayLeftsEventHandler?.Invoke();
        }

        public void ActiveLevel2(string sid, bool fromPanKou, bool isRenew, Window ownerWindow)
        {
            if (CurrentToken.IsGuest)
            {
                // Guests get a login prompt instead of the purchase page; choosing OK raises the
                // account-change event.
                var result = DialogWindowShow.Show("游客账户不支持购买，请先登录账户。", "登录账号", "登录", "取消", null, null, true, false);
                if (result == StandardDialogResult.OK)
                    ConsoleEvents.InvokeChangeAccout();
            }
            else
            {
                OrderID = string.Empty;
                string url = GetUrl(sid, fromPanKou, isRenew);

                ShowWebDialog(url, ownerWindow, false);
            }
        }

        /// <summary>
        /// 获得最新信息(sid是id,ds是剩余时间)
        /// </summary> 
        public async Task<Level2AuthenticationModel> DoFurtureLeftDaysInfo(string sidlist)
        {
            try
            {

                // Posts a form built from the cookie's user, ticket and userid values and the
                // caller's sid list, and returns null when the post returns null.
                string url = HttpManager.GetReplaceUrl(UrlType.VipGetVipList);

                string send_message_url = @"user={0}&ticket={1}&userid={2}&sidList={3}&operateSystem={4}&forceUpdate=true";
                #region
                string cookie = await CookieManager.ForceGetCookie();

                string user = "";
                string ticket = "";
                string userid = "";
                // Cookie pairs are split on semicolons, spaces and line breaks, then on '='; only
                // user, ticket and userid are kept, and any that are missing stay empty.
                var cookie_kv_tokens = cookie.Split(new char[] { ';', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string kv_token in cookie_kv_tokens)
                {
                    string[] kv_array = kv_token.Split('=');
                    string key = kv_array[0];
                    if (key == "user")
                    {
                        user = kv_array[1];
                    }
                    if (key == "ticket")
                    {
                        ticket = kv_array[1];
                    }
                    if (key == "userid")
                    {
                        userid = kv_array[1];
                    }
                }
                // The template fixes operateSystem at 3 and forceUpdate at true.
                string post_Str = string.Format(send_message_url, user, ticket, userid, sidlist, "3", "false");
                #endregion
                string responsedata = await HttpHelper.HttpPostStringAsync(url, post_Str, "application/x-www-form-urlencoded", 4000, null, null, cookie, null);
                if (responsedata != null)
                {
                    string str_reply = responsedata;
                    Level2AuthenticationModel level2Authentication = JsonParser.Instanse.DeserializeToStr<Level2AuthenticationModel>(str_reply);
                    return level2Authentication;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                throw;
            }
        }

        public async Task GetL2EnableConfigAsync()
        {
            try
            {
                var L2EnableConfigs = await OperationManager.Getinstance().GetOperationConfig(FutureOperationType.Level2ButtonEnable);
                string url = L2EnableConfigs?.Value;
                // Only an available config (IsAvailable 1) with a non-empty value is parsed, as
                // comma-separated key:flag pairs. Example: "DL:1, ZZ:0,Gold:1" sets DLL2Enable
                // true, ZZL2Enable false and GoldL2Enable true, and leaves GZL2Enable unchanged.
                if (L2EnableConfigs?.IsAvailable == 1 && !string.IsNullOrEmpty(url))
                {
                    string[] configs = url.Split(',');
                    foreach (var config in configs.ToList())
                    {
                        var value = config.Split(':');
                        // Entries without exactly one colon are skipped. Keys are trimmed and
                        // compared case-sensitively, and any flag other than "1" counts as false.
                        if (value.Length == 2)
                        {
                            if (value[0].Trim() == "DL")
                            {
                                if (value[1].Trim() == "1")
                                {
                                    DLL2Enable = true;
                                }
                                else
                                {
                                    DLL2Enable = false;
                                }
                            }
                            else if (value[0].Trim() == "ZZ")
                            {
                                if (value[1].Trim() == "1")
                                {
                                    ZZL2Enable = true;
                                }
                                else
                                {
                                    ZZL2Enable = false;
                                }
                            }
                            else if (value[0].Trim() == "Gold")
                            {
                                if (value[1].Trim() == "1")
                                {
                                    GoldL2Enable = true;
                                }
                                else
                                {
                                    GoldL2Enable = false;
                                }
                            }
                            else if (value[0].Trim() == "GZ")
                            {
                                if (value[1].Trim() == "1")
                                {
                                    GZL2Enable = true;
                                }
                                else
                                {
                                    GZL2Enable = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the flags keep whatever values they had.
                APMLogger.AddQuoteExceptionAndLocal(ex, "Level2OnlinePaymentService.GetL2EnableConfigAsync", $"获得L2按钮是否可用出错，错误:{ex}");
            }
        }

        /// <summary>
        /// Starts the check on the thread pool and returns at once, storing the task in
        /// Level2SourceTask; each call replaces the stored task.
        /// </summary>
        public static async Task Level2SourceAsync()
        {
            Level2SourceTask = Task.Run(async () =>
            {
                await GetLevel2SourceAsync();
            });
        }
        private static async Task GetLevel2SourceAsync()
        {
            // The flags are checked here and again inside the lock, so callers that queued behind
            // a finished check skip the network calls.
            if (CurrentToken.AuthPassport.IsIndexFutureLevel2 && !HadActivated && !_hadRequested)
            {
                using (await _asyncLock.LockAsync())
                {
                    if (!HadActivated && !_hadRequested)
                    {
                        try
                        {
                            var cookie = await CookieManager.ForceGetCookie();
                            string userid = "userid=" + CurrentToken.UserId;
                            string respones = await HttpHelper.HttpPostStringAsync(HttpManager.GetReplaceUrl(UrlType.PtUserInfoGetuserinfobycookie), userid, "application/x-www-form-urlencoded", 4000, null, null, cookie, null);
                            if (!string.IsNullOrEmpty(respones))
                            {
                                var json = JsonNode.Parse(respones);

                                var data = json["data"];
                                // data must parse as an integer: 1 leads to the activation-status
                                // request, and any other number marks the account activated
                                // without it. Non-numeric or missing data changes nothing, so a
                                // later call tries again.
                                if (data != null && int.TryParse(data.ToString(), out int reslut))
                                {
                                    if (reslut == 1)
                                    {
                                        // If this request fails or returns a non-zero code,
                                        // neither flag is set, and the next call repeats both
                                        // requests.
                                        await GetIndexLevel2Activated();
                                    }
                                    else
                                    {
                                        HadActivated = true;
                                        NeedActivate = false;
                                        ConsoleEvents.InvokeActivateIndexL2Event();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Quote.LogError($"Request Level2 source error={ex}");
                        }
                    }
                }
            }
        }

    }
}
