/*
 * Routes commands and messages between the quote application and the futures trading side, and
 * keeps trading-related UI and cached flags in step with them. Init connects the single instance
 * to ConsoleEvents and FutureOrderHelper; nothing is handled before Init runs. Commands from other
 * modules either add or remove subscriber delegates on FutureOrderHelper notification events, or
 * become messages sent toward trading. Incoming trade messages are handled on the receiving
 * thread, synchronously on the UI thread, or queued to HandleFlightMsg. HandleFlightMsg updates
 * FlightCache flags, feeds position and order data into FutureOrderHelper and reports connection
 * state to ReConnect.
 */
using Flight.API;
using Flight.BusinessModule;
using Privotec.Api.Quotes;
using Privotec.BusinessModule;
using Privotec.Cbas;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.DataModel;
using Privotec.Sdk.FuturePro;
using Privotec.Sdk.Utils;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using Jalsavan.Sdk;
using CommandMessageType = Privotec.Sdk.FuturePro.CommandMessageType;

namespace Product.Base
{
    public class QuoteTradeMessageCenter : IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Creates the object lazily with double-checked locking: the outer null test skips the
        /// lock once the object exists, and the inner test stops two threads that both saw null
        /// from each creating one.
        /// </summary>
        public static QuoteTradeMessageCenter Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (lockObj)
                    {
                        if (_instance == null)
                        {
                            _instance = new QuoteTradeMessageCenter();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Guards only the creation of _instance inside the Instance getter.
        /// </summary>
        private static object lockObj = new object();

        private static QuoteTradeMessageCenter _instance = null;

        /// <summary>
        /// Private so that Instance is the only way to get the object; it subscribes to nothing, so
        /// Init must be called after it.
        /// </summary>
        private QuoteTradeMessageCenter()
        {

        }

        /// <summary>
        /// Each call adds another copy of every subscription, so calling it once keeps each command
        /// and message handled once. The two method-group handlers are the ones Dispose removes.
        /// </summary>
        public void Init()
        {
            ConsoleEvents.FutureHelper += Future_Command_binding_Executed;
            FutureOrderHelper.ReciveFlightMsgAction += OnReceiveFlightMsg;
            // Turns a requested start type into a window: Trade opens the main window,
            // LedgerInquire, MarginMonitor and Account open their own function windows, and any
            // other parsed type opens the generic Fair window.
            ConsoleEvents.FuturesTradeOpened += e =>
            {
                StartType temp;
                // The argument is matched against StartType through its string form, a name or
                // numeric text; a value that does not parse opens nothing.
                if (Enum.TryParse<StartType>(e.ToString(), out temp))
                {

                    if(temp == StartType.Trade)
                    {
                        FutureOrderHelper.ShowFuturewMainWindow(StartType.Trade);
                    }
                    else if (temp == StartType.LedgerInquire)
                    {
                        FutureOrderHelper.OpenFutureFuncMenu(temp, WindowType.FairLedgerInquiry);
                    }
                    else if (temp == StartType.MarginMonitor)
                    {
                        FutureOrderHelper.OpenFutureFuncMenu(temp, WindowType.FairMarginMonitor);
                    }
                    else if (temp == StartType.Account)
                    {
                        FutureOrderHelper.OpenFutureFuncMenu(temp, WindowType.FairAccountTransfer);
                    }
                    else
                    {
                        FutureOrderHelper.OpenFutureFuncMenu(temp, WindowType.Fair);
                    }
                }
            };
            // The start type is passed straight through without parsing or mapping.
            ConsoleEvents.ShowFuturesMainWindow += startType =>
            {
                FutureOrderHelper.ShowFuturewMainWindow(startType);
            };
        }

        /// <summary>
        /// 处理行情中的期货快捷银
        /// </summary>
        /// <param name="cutType"></param>
        public void HandleFuturesTradeShortCutFromQuote(HotkeyEnum cutType)
        {
            // The FuturesTrade test stands alone, and the remaining hotkeys form one if/else
            // chain, so each value takes at most one branch. Each branch requests a window through
            // InvokeFuturesTradeOpened and then sends a CbasControl action with a fixed id and
            // labels for the menu and quote title bar.
            if (cutType == HotkeyEnum.FuturesTrade)
            {
                ConsoleEvents.InvokeFuturesTradeOpened(StartType.Trade);
                CbasControl.SendActionAnywhere(25097, "Product.FutureTrade", CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, CbasBurying.Null, null, "期货交易主界面", "菜单", "行情标题栏");
            }
            if (cutType == HotkeyEnum.TradeToolsBar)
            {
                ConsoleEvents.InvokeFuturesTradeOpened(StartType.TradeKeyborad);
                CbasControl.SendActionAnywhere(25104, "Product.FutureTrade", CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, CbasBurying.Null, null, "下单工具条", "菜单", "行情标题栏");
            }
            else if (cutType == HotkeyEnum.AccountInquiry)
            {
                ConsoleEvents.InvokeFuturesTradeOpened(StartType.Account);
                CbasControl.SendActionAnywhere(25105, "Product.FutureTrade", CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, CbasBurying.Null, null, "账户查询与密码修改", "菜单", "行情标题栏");
            }
            else if (cutType == HotkeyEnum.MarginMonitor)
            {
                // MarginMonitor is requested as StartType.LedgerInquire, which the Init handler
                // opens as FairLedgerInquiry.
                ConsoleEvents.InvokeFuturesTradeOpened(StartType.LedgerInquire);
                CbasControl.SendActionAnywhere(25106, "Product.FutureTrade", CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, CbasBurying.Null, null, "保证金监控中心", "菜单", "行情标题栏");
            }
            else if (cutType == HotkeyEnum.Transfer)
            {
                // Transfer is requested as StartType.MarginMonitor, which the Init handler opens
                // as FairMarginMonitor.
                ConsoleEvents.InvokeFuturesTradeOpened(StartType.MarginMonitor);
                CbasControl.SendActionAnywhere(25107, "Product.FutureTrade", CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, CbasBurying.Null, null, "银期转账", "菜单", "行情标题栏");
            }
        }

        /// <summary>
        /// 外部模块请求下单目标，期货模块通知下单
        /// </summary>
        /// <param name="arg"></param>
        async private void Future_Command_binding_Executed(FutureHelperCommandArg arg)
        {
            // The method is async void, so the chart cases return to the caller at their await and
            // send later. Callers can neither await it nor observe its exceptions. A null argument
            // is ignored.
            if (arg == null)
                return;
            if (arg.CommandType == FutureCommandType.RegitEvent || arg.CommandType == FutureCommandType.CancelEvent)
            {
                // A null delegate is dropped for both registering and cancelling, so no null
                // handler is ever added or removed.
                if (null == arg.EventAction)
                {
                    return;
                }
                // Cancelling removes by delegate equality (same method and target), so a caller
                // must pass an equal delegate to the one it registered.
                bool regist = arg.CommandType == FutureCommandType.RegitEvent;
                // Each case pairs one EventType with one FutureOrderHelper event; an EventType not
                // listed leaves every event unchanged.
                switch (arg.EventType)
                {
                    case EventTypes.RecievePosition:
                        var posEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.PositionNotify += posEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.PositionNotify -= posEventArg;
                        }
                        break;
                    case EventTypes.RecieveOpenOrders:
                        var restEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.RestingNotify += restEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.RestingNotify -= restEventArg;
                        }
                        break;
                    case EventTypes.RecieveStopOrder:
                        var stopEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.StopNotify += stopEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.StopNotify -= stopEventArg;
                        }
                        break;
                    case EventTypes.LoadConditionLine:
                        var conditionEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.ConditionLoadNotify += conditionEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.ConditionLoadNotify -= conditionEventArg;
                        }
                        break;
                    case EventTypes.ClearAllConditionLine:
                        var clearEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.ConditionClearAllNotify += clearEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.ConditionClearAllNotify -= clearEventArg;
                        }
                        break;
                    case EventTypes.ConditionLineSet:
                        var conditionSetEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.ConditionSetNotify += conditionSetEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.ConditionSetNotify -= conditionSetEventArg;
                        }
                        break;
                    case EventTypes.ConditionEraser:
                        var conditionEraserEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.ConditionEraserNotify += conditionEraserEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.ConditionEraserNotify -= conditionEraserEventArg;
                        }
                        break;
                    case EventTypes.ConditionStatusCancel:
                        var conditionStatusCancelEventArg = arg.EventAction;
                        if (regist)
                        {
                            FutureOrderHelper.ConditionStatusCancelNotify += conditionStatusCancelEventArg;
                        }
                        else
                        {
                            FutureOrderHelper.ConditionStatusCancelNotify -= conditionStatusCancelEventArg;
                        }
                        break;
                }
            }
            else if (arg.CommandType == FutureCommandType.SendMessage)
            {
                switch (arg.MessageType)
                {
                    case CommandMessageType.OpenFutureTrade:
                        // Every case checks the shape of MessageArg on its own; a wrong length or
                        // a non-string element makes that case do nothing.
                        if (arg.MessageArg != null && arg.MessageArg.Length == 1
                            && arg.MessageArg[0] is string)
                        {
                            FutureOrderHelper.SendMessageWithLogin(StartType.TradeWindow, MsgType.WM_SHOW_TRADEWINDOW, arg.MessageArg[0].ToString());
                        }
                        break;
                    case CommandMessageType.ClosePriceTable:
                        {
                            // Needs no arguments; MessageArg is not read.
                            FutureOrderHelper.ClosePriceOrder();
                        }
                        break;
                    case CommandMessageType.ShowFutureHasGet:
                        {
                            // Two-string cases build a Security from the first and second strings
                            // in that order; MessageArg {"a","b"} becomes new Security("a","b").
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                var sec = new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString());
                                FutureOrderHelper.RequestPosition(sec);
                            }
                        }
                        break;
                    case CommandMessageType.ShowFutureHasQuit:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                FutureOrderHelper.StopPositionAndResting(new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString()));
                            }
                        }
                        break;
                    case CommandMessageType.ShowSubmitedOrder:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                var sec = new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString());
                                FutureOrderHelper.RequestOpenOrder(sec);
                            }
                        }
                        break;
                    case CommandMessageType.WarnShowTradeWin:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                var sec = new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString());
                                FutureOrderHelper.WarnShowFutureWin(sec);
                            }
                        }
                        break;
                    case CommandMessageType.ShowTradeCurveChart:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                var sec = new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString());
                                // The order code comes from an awaited lookup, so
                                // SendMessageWithLogin runs in the continuation after the lookup
                                // completes.
                                string code = await FutureHelper.GetFutOrderCode(sec);
                                FutureOrderHelper.SendMessageWithLogin(StartType.ShowCurve, MsgType.WM_CODE_SHOW_CURVE, code);
                            }
                        }
                        break;
                    case CommandMessageType.ShowTradeLineChart:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                var sec = new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString());
                                // Same flow as the curve chart, sent with the timeline start and
                                // message types.
                                string code = await FutureHelper.GetFutOrderCode(sec);
                                FutureOrderHelper.SendMessageWithLogin(StartType.ShowTimeline, MsgType.WM_CODE_SHOW_TIMEIND, code);
                            }
                        }
                        break;
                    case CommandMessageType.ShowFutureConditionOrder:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                var sec = new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString());
                                FutureOrderHelper.RequestConditionOrder(sec);
                            }
                        }
                        break;
                    case CommandMessageType.ShowTradeAccount:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 1
                                && arg.MessageArg[0] is string)
                            {
                                // ShowTradeAccount and ShowTradeMargin both use
                                // StartType.ShowAccount and differ only in message type.
                                FutureOrderHelper.SendMessageWithLogin(StartType.ShowAccount, MsgType.WM_SHOW_ACCOUNT, arg.MessageArg[0].ToString());
                            }
                        }
                        break;
                    case CommandMessageType.ShowTradeMargin:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 1
                                && arg.MessageArg[0] is string)
                            {
                                FutureOrderHelper.SendMessageWithLogin(StartType.ShowAccount, MsgType.WM_SHOW_MARGIN, arg.MessageArg[0].ToString());
                            }
                        }
                        break;
                    case CommandMessageType.ShowTradeClearAccount:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 1
                                && arg.MessageArg[0] is string)
                            {
                                // These three cases send through SendPrivotecMsgAsync without a
                                // StartType, and this handler does not wait for the call.
                                FutureOrderHelper.SendPrivotecMsgAsync(MsgType.WM_CLEAR_ACCOUNT, arg.MessageArg[0].ToString());
                            }
                        }
                        break;
                    case CommandMessageType.SendFutureHelpDesk:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 1
                                && arg.MessageArg[0] is string)
                            {
                                FutureOrderHelper.SendPrivotecMsgAsync(MsgType.OP_INFORMATION_HELPDESK, arg.MessageArg[0].ToString());
                            }
                        }
                        break;
                    case CommandMessageType.SendFutureMyDesktop:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 1
                                && arg.MessageArg[0] is string)
                            {
                                FutureOrderHelper.SendPrivotecMsgAsync(MsgType.OP_INFORMATION_MYDESKTOP, arg.MessageArg[0].ToString());
                            }
                        }
                        break;
                    case CommandMessageType.SendFutureAlert:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 1
                                && arg.MessageArg[0] is string)
                            {
                                FutureOrderHelper.SendPrivotecMsgAsync(MsgType.OP_INFORMATION_ALERT, arg.MessageArg[0].ToString());
                            }
                        }
                        break;
                    case CommandMessageType.ShowStopOrder:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 2
                                && arg.MessageArg[0] is string
                                && arg.MessageArg[1] is string)
                            {
                                var sec = new Privotec.Core.Security(arg.MessageArg[0].ToString(), arg.MessageArg[1].ToString());
                                FutureOrderHelper.RequestStopOrder(sec);
                            }
                        }
                        break;
                    case CommandMessageType.NoticeTradeLockState:
                        {
                            if (arg.MessageArg != null && arg.MessageArg.Length == 1
                                && arg.MessageArg[0] is string)
                            {
                                // The lock state text is passed on as received, without parsing
                                // here.
                                FutureOrderHelper.HandleTradeLockChanged(arg.MessageArg[0].ToString());
                            }
                        }
                        break;
                    case CommandMessageType.ShowBillConfirm:
                        {
                            // Neither this case nor the next reads MessageArg; both send null as
                            // the message text.
                            FutureOrderHelper.SendMessageWithLogin(StartType.ShowBillConfirm, MsgType.WM_SHOW_BILLCONFIRM, null);
                        }
                        break;
                    case CommandMessageType.ShowTradeCalculat:
                        {
                            FutureOrderHelper.SendMessageWithLogin(StartType.ShowOptionCalculate, MsgType.WM_SHOW_TRADECALCULAT, null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 接收FLIGHT子模块的消息
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="msg"></param>
        private void OnReceiveFlightMsg(MsgType msgType, string msg)
        {
            // An exception from the branches run here, including parse failures in the Cbas case,
            // is logged with the type and text and not rethrown. Work queued with BeginInvoke runs
            // later, outside this try.
            try
            {
                if (msgType == MsgType.WM_ACTIVATE_FIRSTWINDOW)
                {
                    // Invoke blocks this thread until the UI thread has activated the window,
                    // because WPF windows can only be used from their dispatcher thread.
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        LayoutWindowManager.PrimaryWindow.Activate();
                    });
                }
                //用于传送虚拟账户状态
                else if (msgType.Equals(MsgType.WM_ISSIMULATED_ACCOUNT))
                {
                    // Empty text leaves the flag unchanged. Otherwise 100 means simulated and any
                    // other value means not simulated, including text TryParse cannot read, which
                    // leaves 0: "100" gives true, "1" or "x" gives false.
                    if (string.IsNullOrEmpty(msg))
                        return;
                    int _TradeAccountState = 0;
                    int.TryParse(msg, out _TradeAccountState);
                    if (_TradeAccountState.Equals(100))
                    {
                        FlightCache.IsSimulatedAccount = true;
                    }
                    else
                    {
                        FlightCache.IsSimulatedAccount = false;
                    }
                }
                else if (msgType.Equals(MsgType.WM_CBAS_COMMAND))
                {
                    if (string.IsNullOrEmpty(msg))
                        return;
                    // Expected form is id&key&mouse&burying followed by optional fields. For
                    // "7&Shift&d_click&2&p&q" the code sends action 7 with Shift pressed, a left
                    // double click, burying 2 and the fields from index 4 on ("p", "q"). Fewer
                    // than four fields, or a non-numeric id or burying value, throws and is caught
                    // below.
                    var param = msg.Split('&');
                    CbasControl.SendActionAnywhere(
                        Convert.ToInt32(param[0]),
                        "Product.FutureTrade",
                        getKeyInputObject(param[1]),
                        getMouseInputObject(param[2]),
                        (CbasBurying)Convert.ToInt32(param[3]),
                        null,
                        param.sub(4, param.Length - 4));
                }

                else if (msgType.Equals(MsgType.WM_COMPANY_NOTICE))
                {
                    // Company notices run synchronously on the UI thread, so their notifications
                    // are raised from that thread.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        HandleCompanyReply(msg);
                    });
                }
                else
                {
                    // All other types are queued to HandleFlightMsg on the UI thread without
                    // waiting; posts at the same priority run in the order they were queued.
                    Application.Current.Dispatcher.BeginInvoke(new Action<MsgType, string>(HandleFlightMsg), msgType, msg);
                }
            }
            catch (Exception e)
            {
                APMLogger.AddQuoteExceptionAndLocal(e, "QuoteTradeMessageCenter.OnReceiveFlightMsg",
                    $"msgType:{msgType},msg:{msg}");
            }

        }

        /// <summary>
        /// Matches the modifier name exactly and case-sensitively. Only one modifier can be set;
        /// unknown or empty text gives NoneKey.
        /// </summary>
        private Privotec.Cbas.CbasKeyInput getKeyInputObject(string keyInput)
        {
            switch (keyInput)
            {
                case "Ctrl": return new Privotec.Cbas.CbasKeyInput() { Ctrl_press = true };
                case "Shift": return new Privotec.Cbas.CbasKeyInput() { Shift_press = true };
                case "Alt": return new Privotec.Cbas.CbasKeyInput() { Alt_press = true };
                default: return CbasKeyInput.NoneKey;
            }
        }

        /// <summary>
        /// "click" reuses the LeftButtonDown value, the other known tokens set Left_value on a new
        /// object, and any other text gives NoneMouse.
        /// </summary>
        private Privotec.Cbas.CbasMouseInput getMouseInputObject(string mouseInput)
        {
            switch (mouseInput)
            {
                case "click": return Privotec.Cbas.CbasMouseInput.LeftButtonDown;
                case "d_click": return new CbasMouseInput() { Left_value = CbasUserInput.left_double };
                case "c_roll": return new CbasMouseInput() { Left_value = CbasUserInput.left_roll };
                case "hover": return new CbasMouseInput() { Left_value = CbasUserInput.hover };
                case "up_roll": return new CbasMouseInput() { Left_value = CbasUserInput.up_roll };
                case "down_roll": return new CbasMouseInput() { Left_value = CbasUserInput.down_roll };
                default: return Privotec.Cbas.CbasMouseInput.NoneMouse;
            }
        }

        private void HandleCompanyReply(string str)
        {
            // Empty text, or a list that deserializes to null or to no items, raises no
            // notifications.
            if (!string.IsNullOrEmpty(str))
            {
                List<CompanyNotice> messageList = JsonHelper.DeserializeObjectByString<List<CompanyNotice>>(str);
                if (messageList != null && messageList.Count > 0)
                {
                    // Ids are compared as strings with the default comparer, so order is by text
                    // and not by number: of "9" and "10" the maximum is "9".
                    string maxID = messageList.Select(dr => dr.Id).Max();
                    foreach (var message in messageList)
                    {
                        NotifyData data = new NotifyData(NotificationTypes.FutureCompanyNotice,
                            message.Title, message.Content, "", "", "none", "", "", "", "");
                        // Every notice is raised, but only notices whose Id equals the maximum are
                        // flagged to pop up; if several share that Id, each of them pops up.
                        bool isPopu = false;
                        if (string.Equals(message.Id, maxID))
                        {
                            isPopu = true;
                        }
                        // With no subscriber, the ?. skips the call.
                        NotificationManager.NotifyIncomeFirst?.Invoke(this, new NotifyIncomeArgs() { data = data, IsPopu = isPopu });
                    }
                }
            }
        }

        /// <summary>
        /// 处理从Trade发送的消息
        /// </summary>
        public void HandleFlightMsg(MsgType msgType, string msg)
        {
            // When queued from OnReceiveFlightMsg this runs on the UI thread. It is public, so a
            // direct call runs on the caller's thread. Unknown message types do nothing.
            if (msgType == MsgType.WM_PROGRESSSTATUS)
            {
                FlightState state;
                // Enum.TryParse accepts a member name or numeric text; anything else skips all
                // state handling, including the ReConnect update.
                if (Enum.TryParse(msg, out state))
                {
                    // Stored before the chart event and the ReConnect call, so anything reading
                    // FlightCache.flightState during them sees the new state.
                    FlightCache.flightState = state;
                    ChartConfigManager.ExecuteEvent(ChartConfigEunm.StockCompareTrade);
                    // Going offline clears trading data: empty strings are passed as the position,
                    // open-order and stop-order payloads, condition lines are removed, and the
                    // simulated-account flag is reset.
                    if (state == FlightState.Offline)
                    {
                        LayoutWindowManager.PrimaryWindow?.Activate();
                        FutureOrderHelper.RecivePosition("");
                        FutureOrderHelper.ReciveOpenOrder("");
                        FutureOrderHelper.ReciveStopOrder("", true);
                        FutureOrderHelper.ClearAllConditionLines();
                        FlightCache.IsSimulatedAccount = false;
                        ConsoleEvents.InvokeSmallWindowPosition(msg);
                    }
                    // Applies to Offline and every other state except Online: stop, condition and
                    // option support are switched off, and the condition-enable listeners are
                    // told.
                    if (state != FlightState.Online)
                    {
                        FlightCache.EnableStop = false;
                        FlightCache.EnableCondition = false;
                        FlightCache.IsOpenCongditionSet = false;
                        FlightCache.EnableOption = false;
                        ConsoleEvents.InvokeFutureConditionEnable();
                    }
                    // ReConnect is updated last, after the cached flags have changed.
                    ReConnect.ChangeTradeState(state);
                }
            }
            else if (msgType == MsgType.WM_GETPOSITIONFINISH)
            {
                FutureOrderHelper.RecivePosition(msg);
            }
            else if (msgType == MsgType.WM_GETORDERFINISH)
            {
                FutureOrderHelper.ReciveOpenOrder(msg);
            }
            else if (msgType == MsgType.WM_EXIT)
            {
                // Text that does not parse falls back to StartType.Default.
                StartType startType = StartType.Default;
                StartType temp;
                if (Enum.TryParse<StartType>(msg, out temp))
                {
                    startType = temp;
                }
                FutureOrderHelper.ExitAccount(startType);
            }
            else if (msgType == MsgType.WM_ONLINE)
            {
                FutureOrderHelper.ProcessTradeConnected();
            }
            else if (msgType == MsgType.WM_OFFLINE)
            {
                FutureOrderHelper.ProcessTradeDisConnected();
            }
            else if (msgType == MsgType.WM_CONDITIONORDERFINISH)
            {
                FutureOrderHelper.ReciveConditionOrder(msg);
            }
            else if (msgType == MsgType.WM_ADDCONDITIONORDERFINISH)
            {
                FutureOrderHelper.ReciveConditionSet(msg);
            }
            else if (msgType == MsgType.WM_CLEARCONDITIONORDERFINISH)
            {
                FutureOrderHelper.ReciveConditionEraser();
            }
            else if (msgType == MsgType.WM_CANCELCONDITIONORDERFINISH)
            {
                FutureOrderHelper.CancelConditionLineStatus();
            }
            else if (msgType == MsgType.WM_CONDITIONSWITCH)
            {
                bool isOpen;
                // bool.TryParse accepts "true" or "false" in any letter case; other text gives
                // false. The same rule holds for the three flag messages below, so malformed text
                // turns the feature off.
                bool.TryParse(msg, out isOpen);
                FlightCache.EnableCondition = isOpen;
                ConsoleEvents.InvokeFutureConditionEnable();
            }
            else if (msgType == MsgType.WM_ISCONDITION_SHOW)
            {
                bool isOpen;
                bool.TryParse(msg, out isOpen);
                FlightCache.IsOpenCongditionSet = isOpen;
                // The condition flags notify listeners after they change; the stop and option
                // flags below notify no one.
                ConsoleEvents.InvokeNotifyTradeLine();
            }
            else if (msgType == MsgType.WM_SUPPORTSTOP)
            {
                bool isOpen;
                bool.TryParse(msg, out isOpen);
                FlightCache.EnableStop = isOpen;
            }
            else if (msgType == MsgType.WM_SUPPORTOPTION)
            {
                bool isOpen;
                bool.TryParse(msg, out isOpen);
                FlightCache.EnableOption = isOpen;
            }
            else if (msgType == MsgType.WM_STOPORDERFINISH)
            {
                FutureOrderHelper.ReciveStopOrder(msg);
            }
            else if (msgType == MsgType.WM_WINDOWTRACE_FLAG)
            {
                ConsoleEvents.InvokeSmallWindowPosition(msg);
            }
            else if (msgType == MsgType.WM_LAUNCH_FLIGHT_TRADEKEYORBOARD)
            {
                HotkeyEnum cutType;
                // A hotkey name sent from the trade side reuses the quote shortcut handling; names
                // that do not parse are dropped.
                if (!Enum.TryParse<HotkeyEnum>(msg, out cutType))
                { return; }
                HandleFuturesTradeShortCutFromQuote(cutType);
            }
            else if (msgType == MsgType.WM_ACCOUNT_CHANGED)
            {
                ConsoleEvents.InvokeChangeAccout();
            }
        }

        /// <summary>
        /// With disposing true, removes the command and message subscriptions that Init added by
        /// method name. disposedValue makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ConsoleEvents.FutureHelper -= Future_Command_binding_Executed;
                    FutureOrderHelper.ReciveFlightMsgAction -= OnReceiveFlightMsg;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once it has been disposed
            // explicitly.
            GC.SuppressFinalize(this);
        }
    }
}
