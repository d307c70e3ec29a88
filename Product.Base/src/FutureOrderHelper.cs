/*
 * Connects the host application's chart and window side to a futures trading module that is driven
 * through ApiController. Outbound requests go out as a MsgType plus a string through
 * SendPrivotecMsgAsync. The command chosen usually depends on FlightCache.flightState: None starts
 * a login, LoginSuccess targets the first window, and Prepared targets the trade window.
 * LoginFuture builds key=value arguments from the current futures security and from the securities
 * registered by RequestPosition. StartTradeMain then sets ReciveFlightMsg as the callback for the
 * module's replies. Reply strings for positions, resting orders, stop orders and condition orders
 * are parsed into lists by the Recive* methods and raised through private backing events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using Flight.API;
using Flight.BusinessModule;
using Flight.TradeCenter;
using Privotec.CompositeControl;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.FuturePro;
using Privotec.Sdk.ModuleModel;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.StandardWindows;
using Privotec.Util;
using Jalsavan.Sdk;

namespace Product.Base
{
    /// <summary>
    /// Every member is static, so the current security, the position-line list and all subscribers
    /// are shared by the whole process.
    /// </summary>
    public class FutureOrderHelper
    {
        /// <summary>
        /// Receives every message from the trade module after ReciveFlightMsg converts the integer
        /// type to MsgType. ReciveFlightMsg invokes it directly, so it must be assigned before
        /// LoginFuture starts the module.
        /// </summary>
        public static Action<MsgType, string> ReciveFlightMsgAction;

        /// <summary>
        /// Raised by OpenFutureFuncMenu when a trade toolbar is requested after the state has moved
        /// past LoginSuccess.
        /// </summary>
        public static event Action OnTradeToolBarVisibleChanged;

        /// <summary>
        /// 退出当前账户
        /// </summary>
        public static event Action ExitCurrentAccount;

        /// <summary>
        /// Securities whose position lines are wanted. RequestPosition adds to it and
        /// StopPositionAndResting removes from it, both by Security equality. LoginFuture reads a
        /// snapshot of it to build the MainTrendCode argument.
        /// </summary>
        static List<Security> PositonLineSecurityList = new List<Security>();

        /// <summary>
        /// Last futures security that was selected, starting as Security.BadSecurity. It is stored
        /// even before login, so the next LoginFuture passes it as Code=.
        /// </summary>
        static Security _currentFutureSecutity = Security.BadSecurity;

        /// <summary>
        /// Each public event adds to or removes from a private backing event. An event with custom
        /// accessors cannot be invoked by name, so the Recive* methods raise the backing fields
        /// instead.
        /// </summary>
        public static event Action<List<FuturePosition>> PositionNotify
        {
            add { _positionNotify += value; }
            remove { _positionNotify -= value; }
        }

        public static event Action<List<FutureRestingOrder>> RestingNotify
        {
            add { _restingNotify += value; }
            remove { _restingNotify -= value; }
        }

        public static event Action<List<FutureStopOrder>> StopNotify
        {
            add { _stopNotify += value; }
            remove { _stopNotify -= value; }
        }

        public static event Action<bool> EmbedNotify
        {
            add { _embedNotify += value; }
            remove { _embedNotify -= value; }
        }
        /// <summary>
        /// 期货条件单数据加载通知
        /// </summary>
        public static event Action<List<FuturesConditionOrder>> ConditionLoadNotify
        {
            add { _conditionLoadNotify += value; }
            remove { _conditionLoadNotify -= value; }
        }

        /// <summary>
        /// 期货条件单批量清除图中线条通知
        /// </summary>
        public static event Action<object> ConditionClearAllNotify
        {
            add { _conditionClearAllNotify += value; }
            remove { _conditionClearAllNotify -= value; }
        }

        /// <summary>
        /// 期货条件单设置通知
        /// </summary>
        public static event Action<FuturesConditionOrder> ConditionSetNotify
        {
            add { _conditionSetNotify += value; }
            remove { _conditionSetNotify -= value; }
        }

        /// <summary>
        /// 期货条件单橡皮擦通知
        /// </summary>
        public static event Action<object> ConditionEraserNotify
        {
            add { _conditionEraserNotify += value; }
            remove { _conditionEraserNotify -= value; }
        }

        /// <summary>
        /// 期货条件单线条废弃状态取消通知
        /// </summary>
        public static event Action<object> ConditionStatusCancelNotify
        {
            add { _conditionStatusCancelNotify += value; }
            remove { _conditionStatusCancelNotify -= value; }
        }

        /// <summary>
        /// Backing delegate for PositionNotify, raised only by RecivePosition.
        /// </summary>
        static event Action<List<FuturePosition>> _positionNotify;

        static event Action<List<FutureRestingOrder>> _restingNotify;

        static event Action<List<FutureStopOrder>> _stopNotify;

        static event Action<bool> _embedNotify;

        static event Action<List<FuturesConditionOrder>> _conditionLoadNotify;

        static event Action<object> _conditionClearAllNotify;

        static event Action<FuturesConditionOrder> _conditionSetNotify;

        static event Action<object> _conditionEraserNotify;

        static event Action<object> _conditionStatusCancelNotify;

        /// <summary>
        /// Callback handed to ApiController in StartTradeMain. It writes the raw pair to an
        /// attached debugger, then casts the integer to MsgType without checking it. A value with
        /// no named member still passes through as that number.
        /// </summary>
        static void ReciveFlightMsg(int msgType, string msg)
        {
            Debugger.Log(0, "", "接收消息:" + msgType + "@@@" + msg + "\r\n");
            var privotecMsgType = (MsgType)(msgType);
            ReciveFlightMsgAction.Invoke(privotecMsgType, msg);
        }



        /// <summary>
        /// The enum is sent as its integer value. The call is not awaited, so this method returns
        /// without waiting for delivery.
        /// </summary>
        public static void SendPrivotecMsgAsync(MsgType msgType, string msg)
        {
            ApiController.Instance.NotifyReciveDllMsgAsync((int)msgType, msg);
        }

        /// <summary>
        /// 打开期货主窗口
        /// </summary>
        public static void ShowFuturewMainWindow(StartType startType = StartType.OpenManager, string companyName = null)
        {
            // None means no trade module has been started, so a login is launched with the given
            // start type and company name. Any state other than these three does nothing.
            if (FlightCache.flightState == FlightState.None)
            {
                LoginFuture(startType, companyName);
            }
            else if (FlightCache.flightState == FlightState.LoginSuccess)
            {
                SendPrivotecMsgAsync(MsgType.OpenOrderWindow, ((int)WindowType.FirstWindow).ToString());
            }
            else if (FlightCache.flightState == FlightState.Prepared)
            {
                SendPrivotecMsgAsync(MsgType.OpenOrderWindow, ((int)WindowType.TradeWindow).ToString());
            }
        }

        /// <summary>
        /// 打开期货切换账户窗口
        /// </summary>
        public static void ShowMultiAccoutWindow()
        {
            // Every state except None already has a running module, so only a window-open message
            // is needed.
            if (FlightCache.flightState == FlightState.None)
            {
                LoginFuture(StartType.MultiAccount);
            }
            else
                SendPrivotecMsgAsync(MsgType.OpenOrderWindow, ((int)WindowType.MultiAccountWindow).ToString());
        }

        /// <summary>
        /// 被行情告警窗口调用
        /// </summary>
        public static void WarnShowFutureWin(Security security)
        {
            // The security is sent first, so the module has the new contract before any window is
            // shown. In the Prepared state this path sends SendMsgWinPosition instead of
            // OpenOrderWindow.
            SendFutureProcessStrMessage(security);
            if (FlightCache.flightState == FlightState.None)
            {
                LoginFuture(StartType.OpenManager);
            }
            else if (FlightCache.flightState == FlightState.LoginSuccess)
            {
                SendPrivotecMsgAsync(MsgType.OpenOrderWindow, ((int)WindowType.FirstWindow).ToString());
            }
            else if (FlightCache.flightState == FlightState.Prepared)
            {
                SendPrivotecMsgAsync(MsgType.SendMsgWinPosition, ((int)WindowType.TradeWindow).ToString());
            }
        }

        /// <summary>
        /// 打开期货功能窗口
        /// </summary>
        public static void OpenFutureFuncMenu(StartType startType, WindowType windowType = WindowType.MainWindow, bool isNeedConfirmWindow = false)
        {
            // Both None and LoginSuccess count as not ready to trade here, so OpenLogin runs with
            // an empty message and optionally asks for confirmation first.
            if (FlightCache.flightState == FlightState.None || FlightCache.flightState == FlightState.LoginSuccess)
            {
                OpenLogin(startType, "", isNeedConfirmWindow: isNeedConfirmWindow);
                return;
            }
            else
            {
                if (startType == StartType.OpenTradeToolBar)
                {
                    //如果现在交易区域没有显示交易工具条，则通知WPF交易证券代码版块更新
                    if (OnTradeToolBarVisibleChanged != null) OnTradeToolBarVisibleChanged();
                }
                else
                    SendPrivotecMsgAsync(MsgType.OpenOrderWindow, ((int)windowType).ToString());
            }
        }

        /// <summary>
        /// Uses the same readiness gate as OpenFutureFuncMenu. When not ready, msg goes to the
        /// login as OtherMsg; otherwise it is sent directly under msgType.
        /// </summary>
        public static void SendMessageWithLogin(StartType startType, MsgType msgType, string msg)
        {
            if (FlightCache.flightState == FlightState.None || FlightCache.flightState == FlightState.LoginSuccess)
            {
                OpenLogin(startType, msg);
                return;
            }
            else
            {
                SendPrivotecMsgAsync(msgType, msg);
            }
        }


        /// <summary>
        /// 退出账户
        /// </summary>
        public static void ExitAccount(StartType startType = StartType.ExitAccount)
        {
            // Activity progress is uploaded before any dialog, so it happens even if the user then
            // cancels.
            SmartTradeActivityManager.UploadActivitiesProgress(true);
            //智能交易策略正在运行,询问并退出
            if (SmartTradeManager.GetInstance().IsHaveRunningSmartTradeStrategy(TradeCallerManager.Main?.BrokerAccount))
            {
                // Yes stops the account's strategies and closes the trade window. No or Cancel
                // aborts. Any other result leaves everything as it is.
                StandardDialogResult result = DialogWindowShow.Show("智能交易正在运行,继续关闭后将结束智能交易", "提示", "继续关闭", "取消");
                if (result == StandardDialogResult.No || result == StandardDialogResult.Cancel) return; //取消退出登录账户
                if (result == StandardDialogResult.Yes) //用户点击了 继续关闭
                {
                    //停止账户智能交易
                    SmartTradeManager.GetInstance().StopRunningSmartTradeStrategy(TradeCallerManager.Main?.BrokerAccount);
                    SendPrivotecMsgAsync(MsgType.CloseOrderWindow, ((int)WindowType.TradeWindow).ToString()); //修改WPF前端状态退出dll
                }
            }
            else
            {
                // Cancel aborts and Yes raises ExitCurrentAccount. Any other result closes the
                // trade window.
                var result = DialogWindowShow.Show("您确定要退出当前账号，切换至其他已登录账号吗？", "提示信息", "退出当前账号", "退出交易");
                if (result == StandardDialogResult.Cancel) return;
                if (result == StandardDialogResult.Yes)
                {
                    ExcuteExitCurrentAccount();
                    return;
                }
                SendPrivotecMsgAsync(MsgType.CloseOrderWindow, ((int)WindowType.TradeWindow).ToString());
            }
        }

        /// <summary>
        /// 执行退出当前账户操作
        /// </summary>
        public static void ExcuteExitCurrentAccount()
        {
            if (ExitCurrentAccount != null)
            {
                ExitCurrentAccount();
            }
        }

        /// <summary>
        /// 简单交易打开期货交易登录窗口
        /// </summary>
        public static void SimulatedTradeOpenLogin(StartType startType, string otherMessage)
        {
            // The dialog returns true only when confirmed. Then, in the LoginSuccess state, the
            // first window is closed before Helpers.NotifyRestart(false) is called.
            var rightControl = new MessageBoxControl("您当前未登录同花顺账号，无法使用模拟交易\n是否去登录同花顺账号？");
            var tipWindow = new PrivotecWindow(false, showCloseButton: false) { Content = rightControl, Width = 310, Height = 170, WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen };
            tipWindow.Focus();
            // Caption styling waits for Loaded, because the window's caption bar and buttons are
            // used only after it has loaded.
            tipWindow.Loaded += TipWindow_Loaded;
            tipWindow.Title = "提示";
            if (tipWindow.ShowDialog().Value)
            {
                if (FlightCache.flightState == FlightState.LoginSuccess)
                    SendPrivotecMsgAsync(MsgType.CloseOrderWindow, ((int)WindowType.FirstWindow).ToString());
                Helpers.NotifyRestart(false);
            }
        }

        /// <summary>
        /// 小键盘在登录前打开期货交易登录窗口
        /// </summary>
        public static void OpenLogin(StartType startType, string otherMsg, bool isNeedConfirmWindow = false)
        {
            // When no confirmation is needed, the login starts at once and the method returns. The
            // check further down is reached only after the dialog, so the login then proceeds only
            // on Yes.
            var result = StandardDialogResult.No;
            if (isNeedConfirmWindow)
                result = DialogWindowShow.Show("期货账户未登录，请登录交易账户。", "交易账户未登录", "登录", "取消");
            else
            {
                // In the LoginSuccess state the first window is closed before LoginFuture starts a
                // new login.
                if (FlightCache.flightState == FlightState.LoginSuccess)
                    SendPrivotecMsgAsync(MsgType.CloseOrderWindow, ((int)WindowType.FirstWindow).ToString());
                LoginFuture(startType, otherMsg);
                return;
            }
            if (result == StandardDialogResult.Yes || !isNeedConfirmWindow)
            {
                if (FlightCache.flightState == FlightState.LoginSuccess)
                    SendPrivotecMsgAsync(MsgType.CloseOrderWindow, ((int)WindowType.FirstWindow).ToString());
                LoginFuture(startType, otherMsg);
            }
        }

        /// <summary>
        /// 平仓委托
        /// 原因：快捷键操作合约F1/F2将会弹出确认窗口，此时小键盘平仓/全部平仓将无法弹出确认窗口，只能点击小键盘的按钮平仓
        /// 因此，先关闭确认窗口，再执行原有的命令
        /// </summary>
        public static void ClosePriceOrder()
        {
            // HandleSecurityChanged also calls this on every security change while a module is
            // running.
            SendPrivotecMsgAsync(MsgType.CloseOrderWindow, ((int)WindowType.EnterTreatilsWindow).ToString());
        }

        /// <summary>
        /// The sender is assumed to be the PrivotecWindow that subscribed in
        /// SimulatedTradeOpenLogin.
        /// </summary>
        static void TipWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var wd = sender as PrivotecWindow;
            wd.SetTitleContent("提示信息");
            wd.CaptionBar.Title.Margin = new Thickness(5, 0, 0, 0);
            wd.MaximizeButton.Visibility = Visibility.Collapsed;
            wd.MinimizeButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 登录
        /// </summary>
        async static void LoginFuture(StartType loginType, string msg = "")
        {
            // Despite its name, this holds "width,height" of the primary window, for example
            // "1920,1080", and is passed as ParentSize.
            var height = LayoutWindowManager.PrimaryWindow.Width.ToString() + "," + LayoutWindowManager.PrimaryWindow.Height.ToString();
            var parentProcessId = Process.GetCurrentProcess().Id;

            try
            {
                var code = string.Empty;
                // Code= stays empty when IsForbidFutOrder reports the current security as
                // forbidden. Otherwise the order code of the returned single security is used.
                if (!SecurityHelper.IsForbidFutOrder(_currentFutureSecutity, out Security single))
                {
                    code = await FutureHelper.GetFutOrderCode(single);
                }
                //正证券代码列表
                var label = "";
                //遍历主连合约按钮列表 生成代码列表
                foreach (var eachSecurity in PositonLineSecurityList.ToList())
                {
                    if (SecurityHelper.IsForbidFutOrder(eachSecurity, out Security main))
                    {
                        continue;
                    }
                    var temp = await FutureHelper.GetFutOrderCode(main);
                    // Each allowed security adds its code and a comma. For example, codes A and B
                    // give "A,B,", which TrimEnd turns into "A,B".
                    label += temp + ",";
                }
                //去掉最后的逗号
                var mainTrendCode = label.TrimEnd(',');
                var theme = ResourcesManager.Current.ThemeName;
                // Each argument is a key=value string. StartTradeMain joins them with '|' to form
                // the OpenTradeWindow message.
                string[] args = { "Command=Normal", "Code=" + code, "LoginType=" + ((int)loginType).ToString()
                , "ParentSize=" + height, "MainTrendCode=" + mainTrendCode, "OtherMsg=" +msg , "ParentProcessId=" + parentProcessId , "UserID=" + NewProtocol.CurrentToken.Info.UserID, "UserName=" + NewProtocol.UserName, "LastTheme=" + theme
                , "UserAccount=" + NewProtocol.CurrentToken.Info.Account};
                // ReciveFlightMsg becomes the receiver for every message the module sends back.
                StartTradeMain(args, ReciveFlightMsg);
            }
            catch (Exception ex)
            {
                // Because LoginFuture is async void, an exception after an await cannot reach the
                // caller's try block.
                throw ex;
            }
        }

        public static void StartTradeMain(string[] args, Action<int, string> SendPrivotecMsg)
        {
            // The args are given to Init, and the callback is set before the widget is created and
            // OpenTradeWindow is sent, so replies to that message have a receiver.
            ApiController.Instance.Init(args);
            ApiController.Instance.ReceiveDllMsgAction = SendPrivotecMsg;
            var msg = string.Join("|", args);
            ModuleHost.CreatTradeWidget(TradeWidgetKeys.TradeMainWidget);
            ApiController.Instance.NotifyReciveDllMsgAsync((int)MsgType.OpenTradeWindow, msg);
        }

        /// <summary>
        /// 请求持仓数据及止损
        /// </summary>
        public static async void RequestPosition(Security security)
        {
            // The security is registered even when not Prepared, so it appears in MainTrendCode at
            // the next login. The request itself is sent only when Prepared and the security is
            // allowed.
            if (!PositonLineSecurityList.Contains(security))
            {
                PositonLineSecurityList.Add(security);
            }
            if (!Security.IsNullOrBad(security) && FlightCache.flightState == FlightState.Prepared)
            {
                if (!SecurityHelper.IsForbidFutOrder(security, out Security single))
                {
                    var code = await FutureHelper.GetFutOrderCode(single);
                    SendPrivotecMsgAsync(MsgType.RequestFuturePosition, code);
                }
            }
        }

        /// <summary>
        /// 移除止损
        /// </summary>
        public static async void StopPositionAndResting(Security security)
        {
            // Removal uses the same RequestFuturePosition type, with "remove_" put in front of the
            // code.
            if (PositonLineSecurityList.Contains(security))
            {
                PositonLineSecurityList.Remove(security);
            }

            if (!Security.IsNullOrBad(security) && FlightCache.flightState == FlightState.Prepared)
            {
                if (!SecurityHelper.IsForbidFutOrder(security, out Security single))
                {
                    var code = await FutureHelper.GetFutOrderCode(single);
                    SendPrivotecMsgAsync(MsgType.RequestFuturePosition, "remove_" + code);
                }
            }
        }

        /// <summary>
        /// Parses comma-separated records, each with exactly nine '|' fields: code, volume, side,
        /// cost, floating profit, simulated flag, settlement flag, market and margin. Other field
        /// counts are skipped. For example, "X|2|S|3500|120|False|True|M|800" gives Volumn 2, Cost
        /// 3500, ProfitFloat 120, IsMoNi false, UseSettlementPrice true and Margin 800.
        /// </summary>
        public static void RecivePosition(string positions)
        {
            var positionList = new List<FuturePosition>();
            if (!string.IsNullOrWhiteSpace(positions))
            {
                var arr = positions.Split(',');
                foreach (var item in arr)
                {
                    if (string.IsNullOrWhiteSpace(item)) continue;
                    var fields = item.Split('|');
                    if (fields.Length != 9) continue;
                    var position = new FuturePosition();
                    position.Code = fields[0];
                    double d1;
                    // A failed TryParse leaves 0, so bad numbers become 0 rather than dropping the
                    // record.
                    double.TryParse(fields[1], out d1);
                    position.Volumn = d1;
                    position.PosSide = fields[2];
                    double d2;
                    double.TryParse(fields[3], out d2);
                    position.Cost = d2;
                    double d3;
                    double.TryParse(fields[4], out d3);
                    position.ProfitFloat = d3;
                    // A flag is true only for the exact text "True"; "true" or "1" give false.
                    position.IsMoNi = fields[5].Equals("True");
                    position.UseSettlementPrice = fields[6].Equals("True");
                    position.Market = fields[7];
                    double d4;
                    double.TryParse(fields[8], out d4);
                    position.Margin = d4;
                    positionList.Add(position);
                }
            }
            // Subscribers are notified even when the input is blank, with an empty list.
            if (_positionNotify != null) _positionNotify(positionList);
        }

        /// <summary>
        /// 请求委托单数据
        /// </summary>
        public static async void RequestOpenOrder(Security security)
        {
            if (!Security.IsNullOrBad(security) && FlightCache.flightState == FlightState.Prepared)
            {
                if (!SecurityHelper.IsForbidFutOrder(security, out Security single))
                {
                    var code = await FutureHelper.GetFutOrderCode(single);
                    SendPrivotecMsgAsync(MsgType.RequestFutureOrder, code);
                }
            }
        }

        /// <summary>
        /// Records need exactly six '|' fields. Volumn and Direction stay as raw strings, and only
        /// Price is parsed, falling back to 0.
        /// </summary>
        public static void ReciveOpenOrder(string openOrder)
        {
            var openOrderList = new List<FutureRestingOrder>();
            if (!string.IsNullOrEmpty(openOrder))
            {
                var arr = openOrder.Split(',');
                foreach (var item in arr)
                {
                    if (string.IsNullOrWhiteSpace(item)) continue;
                    var fields = item.Split('|');
                    if (fields.Length != 6) continue;
                    var order = new FutureRestingOrder();
                    order.Code = fields[0];
                    order.Volumn = fields[1];
                    order.Direction = fields[2];
                    order.PosSide = fields[3];
                    double d;
                    double.TryParse(fields[4], out d);
                    order.Price = d;
                    order.IsMoNi = fields[5].Equals("True");
                    openOrderList.Add(order);
                }
            }
            // A blank or whitespace-only input still notifies with an empty list.
            if (_restingNotify != null) _restingNotify(openOrderList);
        }

        /// <summary>
        /// 请求止损点数据
        /// </summary>
        public static async void RequestStopOrder(Security security)
        {
            // Stop lines are requested only when EnableStop is set, the state is Prepared and the
            // security is allowed.
            if (FlightCache.EnableStop)
            {
                if (!Security.IsNullOrBad(security) && FlightCache.flightState == FlightState.Prepared)
                {
                    if (!SecurityHelper.IsForbidFutOrder(security, out Security single))
                    {
                        var code = await FutureHelper.GetFutOrderCode(single);
                        SendPrivotecMsgAsync(MsgType.RequestFutureStopLine, code);
                    }
                }
            }
        }

        /// <summary>
        /// Passing foreceExe skips the EnableStop check. Each non-blank record goes to
        /// FutureStopOrder.Init without a field-count check here.
        /// </summary>
        public static void ReciveStopOrder(string stopOrder, bool foreceExe = false)
        {
            if (FlightCache.EnableStop || foreceExe)
            {
                var stopOrderList = new List<FutureStopOrder>();
                if (!string.IsNullOrEmpty(stopOrder))
                {
                    var arr = stopOrder.Split(',');
                    foreach (var temp in arr)
                    {
                        if (string.IsNullOrWhiteSpace(temp)) continue;
                        var so = new FutureStopOrder();
                        so.Init(temp);
                        stopOrderList.Add(so);
                    }
                }
                if (_stopNotify != null) _stopNotify(stopOrderList);
            }
        }

        /// <summary>
        /// 请求条件单数据
        /// </summary>
        public static async void RequestConditionOrder(Security security)
        {
            // Condition lines are requested only when EnableCondition is set, the state is
            // Prepared and the security is allowed.
            if (FlightCache.EnableCondition)
            {
                if (!Security.IsNullOrBad(security) && FlightCache.flightState == FlightState.Prepared)
                {
                    if (!SecurityHelper.IsForbidFutOrder(security, out Security single))
                    {
                        var code = await FutureHelper.GetFutOrderCode(single);
                        SendPrivotecMsgAsync(MsgType.RequestFutureConditionLine, code);
                    }
                }
            }
        }

        /// <summary>
        /// 接收条件单设置数据
        /// </summary>
        public static void ReciveConditionSet(string conditionOrders)
        {
            // The input is ignored when condition orders are disabled, the input is blank, the
            // state is not Prepared, or it is the literal "CLEAR".
            if (!FlightCache.EnableCondition) return;
            if (string.IsNullOrWhiteSpace(conditionOrders)) return;
            if (FlightCache.flightState != FlightState.Prepared) return;
            if (!conditionOrders.Equals("CLEAR")) //只是设置条件单位置 清除命令忽略
            {
                // Exactly twelve '|' fields are needed: "a|b|...|l" with eleven separators passes,
                // and any other count is dropped silently.
                if (conditionOrders.Split('|').Count() != 12)
                    return;
                var fo = new FuturesConditionOrder();
                fo.Init(conditionOrders);
                if (_conditionSetNotify != null) _conditionSetNotify(fo);
            }
        }

        /// <summary>
        /// 接收条件单数据
        /// </summary>
        public static void ReciveConditionOrder(string conditionOrders, bool foreceClear = false)
        {
            // Unlike ReciveConditionSet, a blank input here still notifies subscribers with an
            // empty list, provided condition orders are enabled and the state is Prepared.
            if (!FlightCache.EnableCondition) return;
            if (FlightCache.flightState != FlightState.Prepared) return;
            var openOrderList = new List<FuturesConditionOrder>();
            if (!string.IsNullOrWhiteSpace(conditionOrders))
            {
                // RemoveEmptyEntries drops gaps such as ",,", and records without exactly twelve
                // '|' fields are skipped.
                var items = conditionOrders.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in items)
                {
                    if (item.Split('|').Count() != 12)
                        continue;

                    var fo = new FuturesConditionOrder();
                    fo.Init(item);
                    openOrderList.Add(fo);
                }
            }
            if (_conditionLoadNotify != null)
                _conditionLoadNotify(openOrderList);
        }

        /// <summary>
        /// 收到橡皮擦通知
        /// </summary>
        public static void ReciveConditionEraser()
        {
            // The eraser notification carries no data, so subscribers receive null.
            if (!FlightCache.EnableCondition) return;
            if (_conditionEraserNotify != null)
                _conditionEraserNotify(null);
        }

        /// <summary>
        /// 清除所有条件单的图中线条
        /// </summary>
        public static void ClearAllConditionLines()
        {
            // This method skips the EnableCondition check that the eraser and status-cancel
            // methods make.
            if (_conditionClearAllNotify != null)
                _conditionClearAllNotify(null);
        }

        /// <summary>
        /// 取消条件单线条废弃状态
        /// </summary>
        public static void CancelConditionLineStatus()
        {
            if (!FlightCache.EnableCondition) return;
            if (_conditionStatusCancelNotify != null)
                _conditionStatusCancelNotify(null);
        }

        /// <summary>
        /// The 'as' cast yields null if the created widget is not a UserControl.
        /// </summary>
        public static UserControl GetFlightTradeWidget()
        {
            return ModuleHost.CreatTradeWidget(TradeWidgetKeys.TradeMainWidget) as UserControl;
        }

        /// <summary>
        /// Forwards the embed flag to EmbedNotify subscribers unchanged.
        /// </summary>
        public static void FutureEmbedChanged(bool embed)
        {
            if (_embedNotify != null) _embedNotify(embed);
        }

        static void SendArbirtageSecurity(Security security, KeyboardElfResultCastArgs _args = null)
        {
            // Skipped when the keyboard result's extra_params contains the FlightCache.Flight key.
            // Otherwise the DIY-arbitrage security change is broadcast.
            if (_args != null && _args.extra_params != null && _args.extra_params.ContainsKey(FlightCache.Flight)) return;
            ConsoleEvents.InvokeDiyArbitrageSecurityChanged(security);
        }

        public static async void SendFutureProcessStrMessage(Security security, KeyboardElfResultCastArgs _args = null)
        {
            if (security.Market.IsDiyArbitrageMarket()) //DIY套利市场和统计指标市场给chart发证券设置消息
            {
                SendArbirtageSecurity(security, _args);
            }
            else //如果是期货代码切换
            {
                // Stored before the state check, so a later login still picks up this security.
                _currentFutureSecutity = security;
                if (FlightCache.flightState == FlightState.None) return;
                // This closes the confirm window and sends the window title. SendFutSecurity
                // follows only for an allowed security with no Flight marker in the keyboard
                // result.
                HandleSecurityChanged(security);
                var isForbitFutOrder = SecurityHelper.IsForbidFutOrder(security, out Security single);
                if (isForbitFutOrder) return;
                if (_args != null && _args.extra_params != null && _args.extra_params.ContainsKey(FlightCache.Flight)) return;
                var code = await FutureHelper.GetFutOrderCode(single);
                SendPrivotecMsgAsync(MsgType.SendFutSecurity, code);
            }
        }

        /// <summary>
        /// 处理证券改变
        /// </summary>
        public static async void HandleSecurityChanged(Security security)
        {
            // Stores the security and, once a module is running, closes the confirm window.
            _currentFutureSecutity = security;
            if (FlightCache.flightState == FlightState.None) return;
            ClosePriceOrder();
            // The result is not checked here, so the title code is always built from the out
            // value.
            SecurityHelper.IsForbidFutOrder(security, out Security single);
            var code = await FutureHelper.GetFutOrderCode(single);
            SendPrivotecMsgAsync(MsgType.SendWindowTitle, code);
        }

        /// <summary>
        /// 接受WPF传递的是否开启交易锁消息
        /// </summary>
        /// <param name="isOpen"></param>
        public static void HandleTradeLockChanged(string isOpen)
        {
            // The string is forwarded to the module unchanged as the PerformanceUpdateTredeLock
            // payload.
            SendPrivotecMsgAsync(MsgType.PerformanceUpdateTredeLock, isOpen);
        }

        /// <summary>
        /// As with the other getters, the 'as' cast yields null if the created widget is not a
        /// UserControl.
        /// </summary>
        public static UserControl GetTradeToolBar()
        {
            return ModuleHost.CreatTradeWidget(TradeWidgetKeys.TradeToolBar) as UserControl;
        }

        public static UserControl GetTradeKeyboardOrder()
        {
            return ModuleHost.CreatTradeWidget(TradeWidgetKeys.KeyboardOrder) as UserControl;
        }

        /// <summary>
        /// 连接恢复
        /// </summary>
        public static void ProcessTradeConnected()
        {
            // Passes true for the restored connection, with the second flag false, as in
            // ProcessTradeDisConnected.
            ReConnect.Process(true,false);
        }

        /// <summary>
        /// 连接断开
        /// </summary>
        public static void ProcessTradeDisConnected()
        {
            // Passes false for the lost connection, with the same false second flag as
            // ProcessTradeConnected.
            ReConnect.Process(false, false);
        }
    }
}
