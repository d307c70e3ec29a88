/*
 * Bridges this WPF process and a peer process over the `_hBus` message bus, exchanging JSON text
 * in three kinds: requests, responses and pushes. Outgoing requests get an id from `_requestID`
 * and have their action recorded, so that `OnHandleResponse` can match the reply and, for window
 * creation, hand it to a polling waiter through `_messageDict`. Incoming requests are run on the
 * WPF dispatcher and routed by their "action" field to handlers that create or move windows, log
 * accounts in or out, change the theme or query trading data. Each handler answers with a response
 * carrying the same id, with errorcode "0" for success or "-1" for failure. Trader changes and new
 * transaction data are forwarded to the peer as pushes.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Flight.Base;
using Flight.Product.MultiTrade;
using Flight.TradeCenter;
using Flight.TradeCenter.DataCenter;
using Privotec.BusinessModule;
using Privotec.Core;
using Privotec.Sdk;
using Privotec.Sdk.IntelligenceTrade;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.Theming;
using Privotec.Util;
using HBW;
using Jalsavan.Sdk;

namespace Product.IntelligenceTrade
{
    /// <summary>
    /// Implements the `IIntelliTradeIPC` calls the rest of the app makes toward the peer, and owns
    /// the bus, so `Dispose` must run to detach the static event handlers and release the bus.
    /// </summary>
    public class IntelliTradeIPCHandler : IDisposable, IIntelliTradeIPC
    {
        /// <summary>
        /// Set once cleanup has run, so repeated `Dispose` or finalizer calls do nothing.
        /// </summary>
        private bool disposedValue;
        private readonly HBusManage _hBus = new HBusManage();
        /// <summary>
        /// Last request id handed out; it is only changed through `Interlocked.Increment`, so ids
        /// stay unique across threads and the first one is 1.
        /// </summary>
        private int _requestID;
        /// <summary>
        /// Maps the id of each outgoing request to its action name until a response arrives;
        /// guarded by `_objLockWaitRsp`.
        /// </summary>
        private readonly Dictionary<int, string> _dicRequestActionType = new Dictionary<int, string>();
        /// <summary>
        /// Responses waiting to be picked up by `WaitResponse`, keyed by request id; guarded by
        /// `_objLockWaitRsp`.
        /// </summary>
        private readonly Dictionary<int, ResultInfo> _messageDict = new Dictionary<int, ResultInfo>();
        private readonly object _objLockWaitRsp = new object();
        /// <summary>
        /// True only while `HandleDeleteAccount` removes an account, so that `OnTraderChanged` does
        /// not push a logout back to the peer that asked for the removal.
        /// </summary>
        private bool _isExitByIntelliTrade = false;
        
        /// <summary>
        /// Raised when the peer sends "setcode", carrying the instrument it wants linked.
        /// </summary>
        public event Action<Security> LinkCode;

        public IntelliTradeIPCHandler()
        {
            _hBus.OnHandleRequest += OnHandleRequest;
            _hBus.OnHandleResponse += OnHandleResponse;
            _hBus.OnHandlePush += OnHandlePush;

            // These two subscriptions are to static sources and are removed in `Dispose`.
            TradeCallerManager.TraderChanged += OnTraderChanged;
            DataCenterManger.TradeCenter.TransactionDataChanged += OnTransactionDataChanged;
        }
        
        /// <summary>
        /// Asks the peer to create a "cef" window under `parentHwnd` and waits for its handle. The
        /// reply arrives through `OnHandleResponse`, which stores the handle text with `AddRsp`.
        /// For example, a reply hwnd of "123456" comes back as `new IntPtr(123456)`. A timeout, an
        /// error result, unparsable data or any exception all yield `IntPtr.Zero`.
        /// </summary>
        public async Task<IntPtr> CreateCefWindow(IntPtr parentHwnd, string url, double left, double top, double width, double height)
        {
            try
            {
                var sequence = Interlocked.Increment(ref _requestID);
                var request = new { id= sequence, action = "createwnd", wndtype = "cef", url = url, parent = parentHwnd.ToInt64(),  left = left, top = top, width = width, height =  height };
                var json = JsonHelper.SerializeObjectByModel(request);
                // The action must be recorded by `SendRequest` before the reply can arrive, or
                // `OnHandleResponse` would drop it as unknown.
                SendRequest(json, sequence, "createwnd");

                var ret = await WaitResponse(sequence);
                if (!ret.IsError && ret.Data != null)
                {
                    if (long.TryParse(ret.Data.ToString(), out var hwnd))
                    {
                        return new IntPtr(hwnd);
                    }
                }

                return IntPtr.Zero;
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Sends without waiting; the peer's reply is matched by id in `OnHandleResponse` and then
        /// discarded, because only "createwnd" replies are stored.
        /// </summary>
        public void NavigateCefUrl(IntPtr cefHwnd, string url)
        {
            try
            {
                var sequence = Interlocked.Increment(ref _requestID);
                var request = new { id = sequence, action = "navigateurl", hwnd = cefHwnd.ToInt64(), url = url };
                var json = JsonHelper.SerializeObjectByModel(request);
                SendRequest(json, sequence, "navigateurl");
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
                return;
            }
        }

        /// <summary>
        /// Flag 0 is sent, which in `HandleWindowPosition` on the receiving side means both
        /// position and size are applied.
        /// </summary>
        public void UpdateWindowSetting(IntPtr hwnd, double left, double top, double width, double height)
        {
            try
            {
                var sequence = Interlocked.Increment(ref _requestID);
                var request = new { id = sequence, action = "setpos", flag = 0, hwnd = hwnd.ToInt64(), left = left, top = top, width = width, height = height };
                var json = JsonHelper.SerializeObjectByModel(request);
                SendRequest(json, sequence, "setpos");
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
                return;
            }
        }
        
        /// <summary>
        /// Not wrapped in try/catch, so a serialization or bus exception reaches the caller. No
        /// reply is awaited.
        /// </summary>
        public void SetPrice(Security security, double price)
        {
            var sequence = Interlocked.Increment(ref _requestID);
            var request = new { id = sequence, action = "setprice", code = security.Code.ToString(), market = security.Market.OldIdOrNewMarket, price = price };
            var json = JsonHelper.SerializeObjectByModel(request);
            SendRequest(json, sequence, "setprice");
        }

        public void SetCode(Security security)
        {
            var sequence = Interlocked.Increment(ref _requestID);
            var request = new { id = sequence, action = "setcode", code = security.Code.ToString(), market = security.Market.OldIdOrNewMarket };
            var json = JsonHelper.SerializeObjectByModel(request);
            SendRequest(json, sequence, "setcode");
        }

        /// <summary>
        /// Pushes a "logout" notice for the given account; pushes carry no id and get no reply.
        /// </summary>
        public void NotifyAccount(BrokerAccount brokerAccount)
        {
            var request = new
            {
                action = "notifyaccount",
                type = "logout",
                account = brokerAccount.AccountID,
                companyid = brokerAccount.CompanyID,
                counterid = brokerAccount.CounterID,
                skin = "",
            };
            var json = JsonHelper.SerializeObjectByModel(request);
            SendPush(json);
        }
        
        /// <summary>
        /// Forwards a quote-account login result as a push, with the caller's result type in place
        /// of the fixed "logout".
        /// </summary>
        public void OnRtnLoginQuoteAccount(string account, string resultType, string errorMsg)
        {
            var request = new { action = "notifyaccount", type = resultType, account = account, msg = errorMsg };
            var json = JsonHelper.SerializeObjectByModel(request);
            SendPush(json);
        }
        
        
        /// <summary>
        /// Answers the peer's "createwnd" request with the handle of the window created here,
        /// reusing the peer's request id.
        /// </summary>
        public void RspCreateWindow(string requestId, long winHwnd)
        {
            var data = new { hwnd = winHwnd };
            SendOkResponse(requestId, data);
        }
        
        /// <summary>
        /// Incoming pushes are only logged, on a thread-pool task so the bus callback returns at
        /// once.
        /// </summary>
        private void OnHandlePush(string strPush, bool bAsyn)
        {
            Task.Run(() =>
            {
                try
                {
                    if (string.IsNullOrEmpty(strPush))
                    {
                        return;
                    }
                    LogHelper.Quote.LogInfo("OnHandlePush " + strPush);
                }
                catch (Exception ex)
                {
                    LogHelper.Quote.LogError(ex.ToString());
                }
            });
        }
        
        /// <summary>
        /// Matches a reply to a request sent from here. The id must parse as an int and be present
        /// in `_dicRequestActionType`, otherwise the reply is ignored. The mapping is removed under
        /// the lock so each id is handled once. Only "createwnd" replies are stored for
        /// `WaitResponse`; replies to every other action end here.
        /// </summary>
        private void OnHandleResponse(string strRequest, bool bAsyn)
        {
            LogHelper.Quote.LogInfo("OnHandleResponse " + strRequest);
            try
            {
                var jObj = JsonHelper.GetJObjectByString(strRequest);
                // A missing "id" makes the indexer return null and `ToString` throw, which the
                // catch below logs.
                if (!int.TryParse(jObj["id"].ToString(), out var requestId))
                {
                    return;
                }
                string actionType;
                lock (_objLockWaitRsp)
                {
                    if (!_dicRequestActionType.TryGetValue(requestId, out actionType))
                    {
                        return;
                    }
                    _dicRequestActionType.Remove(requestId);
                }

                if (actionType == "createwnd")
                {
                    var res = jObj["result"];
                    // If "result" or "hwnd" is absent this throws before `AddRsp`, so the waiter
                    // in `CreateCefWindow` runs to its timeout.
                    var id = res["hwnd"].ToString();
                    AddRsp(requestId, 0, "", id);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
            }
        }
        
        /// <summary>
        /// Requests from the peer are queued onto the WPF dispatcher because the handlers touch
        /// windows and application resources. If there is no current `Application` or dispatcher,
        /// the request is dropped without a reply.
        /// </summary>
        private void OnHandleRequest(string strRequest, bool bAsyn)
        {
            Application.Current?.Dispatcher?.InvokeAsync(() =>
            {
                try
                {
                    // Logged with password and pin values masked.
                    LogHelper.Quote.LogDebug("OnHandleRequest " + MaskSecrets(strRequest));

                    var jObj = JsonHelper.GetJObjectByString(strRequest);
                    if (jObj == null)
                    {
                        return;
                    }

                    var action = jObj["action"].ToString();
                    
                    //期货登录下单
                    switch (action)
                    {
                        case "loginaccount":                // 期货登录交易
                            // The async handlers in this switch are called without awaiting, so
                            // the dispatcher callback ends before they finish. Each of them
                            // catches its own exceptions and replies with an error.
                            HandleReqLoginAccount(jObj);
                            break;
                        case "notifyaccount":               // 期货注销
                            HandleReqNotifyAccount(jObj);
                            break;
                        case "deleteaccount":                // 期货删除账户
                            HandleReqDeleteAccount(jObj);
                            break;
                        case "setcode":                     // 联动期货合约
                            HandleReqLinkCode(jObj);
                            break;
                        case "setpos":                      // 窗口调整
                            HandleReqWindowUpdate(jObj);
                            break;
                        case "createwnd":                   // 创建Cef窗口
                            HandleReqCreateWindow(jObj);
                            break;
                        case "setskin":          // 更换界面的皮肤
                            HandleReqSetSkin(jObj);
                            break;
                        case "closefutures":                // 关掉期货窗口
                            HandleReqExit(jObj);
                            break;
                        case "saveconfig":                  // 保存窗口和左导航布局信息
                            HandleReqSaveConfig(jObj);
                            break;
                        case "qrydeal":                    // 期货查询成交流水
                            HandleQryTransaction(jObj);
                            break;
                        case "qryhistorystatement":        // 期货查询历史结算单
                            HandleQrySettlement(jObj);
                            break;
                        case "qryfund":                    // 期货查询资金信息
                            HandleQryAsset(jObj);
                            break;
                        case "qryposition":                // 期货查询持仓信息
                            HandleQryPosition(jObj);
                            // Unknown actions fall through with no reply.
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Quote.LogError(ex.ToString());
                    return;
                }
            });
        }

        /// <summary>
        /// Replaces the string value of any "password" or "pin" key, in any letter case, with ***.
        /// For example, {"Password":"abc","pin":"12"} becomes {"Password":"***","pin":"***"}. Only
        /// quoted values are masked; null or empty input is returned as is.
        /// </summary>
        private static string MaskSecrets(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return Regex.Replace(text, "(\"(?:password|pin)\"\\s*:\\s*\")[^\"]*(\")", "$1***$2", RegexOptions.IgnoreCase);
        }
        
         /// <summary>
         /// Reads the login fields and runs `LoginAccount`. A successful login is answered from
         /// inside `LoginAccount`, so only an error result is answered here. A bad counterid is
         /// logged and gets no reply. "pin" is optional, while "password", "companyid" and
         /// "counterid" must be present, or the exception path sends "-1".
         /// </summary>
         private async Task HandleReqLoginAccount(JsonObject jObj)
        {
            // These reads are outside the try, so a missing "id" or "account" throws into
            // `OnHandleRequest`'s catch and no reply is sent.
            var requestId = jObj["id"].ToString();
            var account =  jObj["account"].ToString();
            try
            {
                var companyId = jObj["companyid"].ToString();
                if (!int.TryParse(jObj["counterid"].ToString(), out var counterId))
                {
                    LogHelper.Quote.LogError("notifyaccount counterid error: " + jObj.ToString());
                    return;
                }
                var pwd = jObj["password"].ToString();
                var pin = jObj["pin"]?.ToString();
                var arg = new LoginArg { Id = requestId, CompanyId = companyId, CounterId = counterId, AccountId = account, Password = pwd, Pin = pin};
                var ret = await LoginAccount(arg);
                if (ret.IsError)
                {
                    SendErrorResponse(arg.Id, "-1", ret.ErrorMsg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("loginaccount exception: " + ex.ToString());
                SendErrorResponse(requestId, "-1", "loginaccount exception");
            }
        }

        /// <summary>
        /// Handles only type "logout"; any other type is accepted without action or reply. A
        /// counterid that does not parse is logged and gets no reply.
        /// </summary>
        private void HandleReqNotifyAccount(JsonObject jObj)
        {
            var requestId = jObj["id"].ToString();
            var account =  jObj["account"].ToString();
            try
            {
                var status = jObj["type"].ToString();
                var companyId = jObj["companyid"].ToString();
                if (!int.TryParse(jObj["counterid"].ToString(), out var counterId))
                {
                    LogHelper.Quote.LogError("notifyaccount counterid error: " + jObj.ToString());
                    return;
                }
                var arg = new AccountReqArg { Id = requestId, CompanyId = companyId, CounterId = counterId, AccountId = account };
                if (status == "logout")
                {
                    HandleLogoutAccount(arg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("notifyaccount exception: " + ex.ToString());
                SendErrorResponse(requestId, "-1", "notifyaccount exception");
            }
        }

        /// <summary>
        /// Parses the account triple and removes the account through `HandleDeleteAccount`, which
        /// sends the reply.
        /// </summary>
        private void HandleReqDeleteAccount(JsonObject jObj)
        {
            var requestId = jObj["id"].ToString();
            var account =  jObj["account"].ToString();
            try
            {
                var companyId = jObj["companyid"].ToString();
                if (!int.TryParse(jObj["counterid"].ToString(), out var counterId))
                {
                    LogHelper.Quote.LogError("deleteaccount counterid error: " + jObj.ToString());
                    return;
                }
                var arg = new AccountReqArg { Id = requestId, CompanyId = companyId, CounterId = counterId, AccountId = account };
                HandleDeleteAccount(arg);
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("deleteaccount exception: " + ex.ToString());
                SendErrorResponse(requestId, "-1", "deleteaccount exception");
            }
        }
        
        /// <summary>
        /// Builds a `WindowCreateArg` from the request. Any number that fails to parse stays 0.
        /// "minwidth" and "minheight" may be absent because of `?.`, but every other key must be
        /// present, or `ToString` throws on null and the request goes unanswered.
        /// </summary>
        private void HandleReqCreateWindow(JsonObject jObj)
        {
            var sequenceId = jObj["id"].ToString();
            var winType = jObj["wndtype"].ToString();
            double.TryParse(jObj["minwidth"]?.ToString(), out var minWidth);
            double.TryParse(jObj["minheight"]?.ToString(), out var minHeight);
            double.TryParse(jObj["left"].ToString(), out var left);
            double.TryParse(jObj["top"].ToString(), out var top);
            double.TryParse(jObj["width"].ToString(), out var width);
            double.TryParse(jObj["height"].ToString(), out var height);
            var strHwnd = jObj["parent"].ToString();
            long.TryParse(strHwnd, out var parentHwnd);
            
            var arg = new WindowCreateArg()
            {
                Id = sequenceId,
                WinType = winType,
                MinHeight = minHeight,
                MinWidth = minWidth,
                Width = width,
                Height = height,
                Left = left,
                Top = top,
                ParentHwnd = parentHwnd,
            };

            HandleCreateWindow(arg);
        }
        
        /// <summary>
        /// A missing or unparsable "hwnd" ends the request silently. The flag is passed on as text
        /// and interpreted in `HandleWindowPosition`.
        /// </summary>
        private void HandleReqWindowUpdate(JsonObject jObj)
        {
            var requestId = jObj["id"].ToString();
            if (!long.TryParse(jObj["hwnd"].ToString(), out var hwnd))
            {
                return;
            }
            
            double.TryParse(jObj["left"].ToString(), out var left);
            double.TryParse(jObj["top"].ToString(), out var top);
            double.TryParse(jObj["width"].ToString(), out var width);
            double.TryParse(jObj["height"].ToString(), out var height);
            var flag = jObj["flag"].ToString();

            var arg = new WindowUpdateArg()
            {
                Id = requestId,
                Flag = flag,
                WinHwnd = hwnd,
                Width = width,
                Height = height,
                Left = left,
                Top = top,
            };
            
            HandleWindowPosition(arg);
        }
        
        private void HandleReqLinkCode(JsonObject jObj)
        {
            var code = jObj["code"].ToString();
            var marketStr = jObj["market"].ToString();
            // The market text is parsed by `Market.Parse` before the `Security` is built; a parse
            // exception is logged by `OnHandleRequest`.
            var market = Market.Parse(marketStr);
            var security = new Security(market, code);
            LinkCode?.Invoke(security);
        }
        
        /// <summary>
        /// Maps the peer's skin name to a theme id and applies a cloned color scheme to the
        /// application resources. If that theme is already active, nothing happens. No reply is
        /// sent either way.
        /// </summary>
        private void HandleReqSetSkin(JsonObject jObj)
        {
            var skin = jObj["skin"].ToString();
            var themeId =  IntelliTradeHelper.GetThemeId(skin);
            if (ResourcesManager.Current.ThemeName == themeId)
            {
                return;
            }
            
            var scheme = Privotec.UI.Theme.CloneColorScheme(themeId);
            ResourcesManager.Current.ApplyColorScheme(Application.Current.Resources, scheme);
            Privotec.UI.Theme.RaiseThemeColorChanged();
        }
        
        /// <summary>
        /// The ok reply is sent before `Shutdown` is called; "account" is optional and is echoed
        /// back, null if absent.
        /// </summary>
        private void HandleReqExit(JsonObject jObj)
        {
            var requestId = jObj["id"].ToString();
            var account = jObj["account"]?.ToString();
            var data = new { account = account };
            SendOkResponse(requestId, data);
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Runs the save command for every layout window first, so the ok reply is sent only after
        /// all windows have been saved on this dispatcher pass.
        /// </summary>
        private void HandleReqSaveConfig(JsonObject jObj)
        {
            LayoutWindowManager.AllWindows.ForEach(window =>
            {
                ConsoleCommands.MSSaveInSingleWindow.ExecuteCommand(null, window);
            });

            var requestId = jObj["id"].ToString();
            var account = jObj["account"]?.ToString();
            var data = new { account = account };
            SendOkResponse(requestId, data);
        }
        
        /// <summary>
        /// Awaits a forced refresh of the account's transactions from `TradeCenter`, then replies
        /// with whatever `Get` returns for that account. Unlike the login handlers, a bad counterid
        /// here gets an error reply as well as a log entry.
        /// </summary>
        private async Task HandleQryTransaction(JsonObject jObj)
        {
            var requestId = jObj["id"]?.ToString(); 
            var account = jObj["account"]?.ToString();
            try
            {
                var companyId = jObj["companyid"].ToString();
                if (!int.TryParse(jObj["counterid"].ToString(), out var counterId))
                {
                    SendErrorResponse(requestId, "-1", "counterid error");
                    LogHelper.Quote.LogError("HandleQryTransaction counterid error: " + jObj.ToString());
                    return;
                }
            
                var brokerAccount = new BrokerAccount
                {
                    AccountID = account,
                    CompanyID = companyId,
                    CounterID = counterId,
                };
                
                await DataCenterManger.TradeCenter.Request(brokerAccount, "HandleQryTransaction", true);
                var transactions = DataCenterManger.TradeCenter.Get(brokerAccount);
                SendOkResponse(requestId, transactions);
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("HandleQryTransaction exception: " + ex.ToString());
                SendErrorResponse(requestId, "-1", "qrydeal exception");
            }
        }
        
        /// <summary>
        /// Sets up a settlement statement query whose reply is sent later from the analyzer's
        /// events, not from this method. Accounts for which `IsMoNi` is true, and accounts for
        /// which the factory returns no analyzer, are answered at once with the unsupported-counter
        /// message. The date strings are passed to the analyzer unchanged.
        /// </summary>
        private async Task HandleQrySettlement(JsonObject jObj)
        {
            var requestId = jObj["id"]?.ToString(); 
            var account = jObj["account"]?.ToString();
            try
            {
                var companyId = jObj["companyid"].ToString();
                if (!int.TryParse(jObj["counterid"].ToString(), out var counterId))
                {
                    SendErrorResponse(requestId, "-1", "counterid error");
                    LogHelper.Quote.LogError("HandleQrySettlement counterid error: " + jObj.ToString());
                    return;
                }

                var startDate = jObj["startdate"].ToString();
                var endDate = jObj["enddate"].ToString();
            
                var brokerAccount = new BrokerAccount
                {
                    AccountID = account,
                    CompanyID = companyId,
                    CounterID = counterId,
                };

                var msg = "当前账户的柜台不支持查询历史结算单！";
                if (CompanyCollection.IsMoNi(brokerAccount))
                {
                    SendErrorResponse(requestId, "-1", msg);
                    return;
                }
                var accountAnalyze = Flight.Sdk.Business.AccountAnalyze.AccountAnalyzeFactory.MakeAccountAnalyze(brokerAccount);
                if (accountAnalyze == null)
                {
                    SendErrorResponse(requestId, "-1", msg);
                    LogHelper.Quote.LogError("HandleQrySettlement counterid error: " + jObj.ToString());
                    return;
                }
                accountAnalyze.DefaultStartTime = startDate;
                accountAnalyze.DefaultEndTime = endDate;
                // The analyzer is set to parse only, and its parsed data becomes the reply payload
                // in the success handler below.
                accountAnalyze.OnlyParse = true;
                accountAnalyze.RequestSettlementError += success =>
                {
                    var errMsg = "请求历史结算单失败，请重试！";
                    SendErrorResponse(requestId, "-1", errMsg);
                };
                accountAnalyze.RequestSettlementSuccess += () =>
                {
                    var info = accountAnalyze.GetParsedData();
                    SendOkResponse(requestId, info.Data);
                };
                // Not awaited, so this method returns before the query completes; the error or
                // success handler sends the one reply for `requestId`.
                accountAnalyze.StartAnalyzeAsync(false);
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("HandleQrySettlement exception: " + ex.ToString());
                SendErrorResponse(requestId, "-1", "qryhistorystatement exception");
            }
        }
        
        /// <summary>
        /// Same pattern as the transaction query: a forced refresh of `AssestCenter`, then a reply
        /// with its current asset data.
        /// </summary>
        private async Task HandleQryAsset(JsonObject jObj)
        {
            var requestId = jObj["id"]?.ToString(); 
            var account = jObj["account"]?.ToString();
            try
            {
                var companyId = jObj["companyid"].ToString();
                if (!int.TryParse(jObj["counterid"].ToString(), out var counterId))
                {
                    SendErrorResponse(requestId, "-1", "counterid error");
                    LogHelper.Quote.LogError("HandleQryAsset counterid error: " + jObj.ToString());
                    return;
                }
            
                var brokerAccount = new BrokerAccount
                {
                    AccountID = account,
                    CompanyID = companyId,
                    CounterID = counterId,
                };
                
                await DataCenterManger.AssestCenter.Request(brokerAccount, "HandleQryAsset", true);
                var assetInfo = DataCenterManger.AssestCenter.Get(brokerAccount);
                SendOkResponse(requestId, assetInfo);
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("HandleQryAsset exception: " + ex.ToString());
                SendErrorResponse(requestId, "-1", "qryfund exception");
            }
        }
        
        private async Task HandleQryPosition(JsonObject jObj)
        {
            var requestId = jObj["id"]?.ToString(); 
            var account = jObj["account"]?.ToString();
            try
            {
                var companyId = jObj["companyid"].ToString();
                if (!int.TryParse(jObj["counterid"].ToString(), out var counterId))
                {
                    SendErrorResponse(requestId, "-1", "counterid error");
                    LogHelper.Quote.LogError("HandleQryPosition counterid error: " + jObj.ToString());
                    return;
                }
                
                var brokerAccount = new BrokerAccount
                {
                    AccountID = account,
                    CompanyID = companyId,
                    CounterID = counterId,
                };

                // The position refresh takes three boolean options here rather than one; only the
                // last is true, and the reply is whatever `PositionCenter.Get` holds after it
                // completes.
                await DataCenterManger.PositionCenter.Request(brokerAccount, "HandleQryPosition", false, false, true);
                var positionInfos = DataCenterManger.PositionCenter.Get(brokerAccount);
                SendOkResponse(requestId, positionInfos);
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError("HandleQryPosition exception: " + ex.ToString());
                SendErrorResponse(requestId, "-1", "qryposition exception");
            }
        }
        
        /// <summary>
        /// Polls `_messageDict` for the reply on a thread-pool task, checking every 30 ms up to 100
        /// times, so it gives up after about 100 × 30 ms = 3 s plus scheduling delay. A found entry
        /// is removed under the lock so each response is taken once. On timeout it returns code -2,
        /// which callers see as `IsError`.
        /// </summary>
        private async Task<ResultInfo> WaitResponse(int requestID)
        {
            return await Task.Run(async () =>
            {
                for (int i = 0; i < 100; i++)
                {
                    await Task.Delay(30);
                    lock (_objLockWaitRsp)
                    {
                        if (_messageDict.ContainsKey(requestID))
                        {
                            var result = _messageDict[requestID];
                            _messageDict.Remove(requestID);
                            return result;
                        }
                    }
                }
                
                LogHelper.Trade.LogError("wait intellitrade response timeout: " + requestID);
                return new ResultInfo(-2, "wait response timeout");
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Stores a response for `WaitResponse`; a second response for the same id replaces the
        /// first.
        /// </summary>
        private void AddRsp(int requestID, int errorNo, string errorMsg, object value = null)
        {
            lock (_objLockWaitRsp)
            {
                var rsp = new ResultInfo(errorNo, errorMsg) { Data = value };
                if (!_messageDict.ContainsKey(requestID))
                {
                    _messageDict.Add(requestID, rsp);
                }
                else
                {
                    _messageDict[requestID] =  rsp;
                }
            }
        }

        /// <summary>
        /// Records the action before sending so that a fast reply on another thread finds it in
        /// `OnHandleResponse`.
        /// </summary>
        private void SendRequest(string request, int requestId, string actionType)
        {
            LogHelper.Quote.LogInfo("SendRequest: " + request);
            lock (_objLockWaitRsp)
            {
                _dicRequestActionType[requestId] = actionType;
            }
            _hBus.SendRequest(request, true);
        }

        /// <summary>
        /// Error replies carry the peer's id as text, the given code and a message, and no data
        /// field.
        /// </summary>
        private void SendErrorResponse(string pid, string errorCode, string pmsg)
        {
            var response = new { id = pid, errorcode = errorCode, msg = pmsg };
            var rsp = JsonHelper.SerializeObjectByModel(response);
            SendResponse(rsp);
        }
        
        /// <summary>
        /// Ok replies always use errorcode "0" and msg "ok"; `pData` is serialized as the data
        /// field and is null when omitted.
        /// </summary>
        private void SendOkResponse<T>(string id, T pData = default)
        {
            var response = new { id = id, errorcode = "0", msg = "ok", data  = pData};
            var rsp = JsonHelper.SerializeObjectByModel(response);
            SendResponse(rsp);
        }

        private void SendResponse(string response)
        {
            LogHelper.Quote.LogDebug("SendResponse: " + response);
            _hBus.SendResponse(response);
        }
        
        private void SendPush(string push)
        {
            LogHelper.Quote.LogDebug("SendPush: " + push);
            _hBus.SendPush(push);
        }
        
        /// <summary>
        /// Logs a trading account in, or reports it as already logged in. Companies are loaded on
        /// demand, then the company and counter must both exist, or an error result is returned for
        /// the caller to send. An existing trader for the account gets an ok reply here and a
        /// success result, so the caller sends nothing more. Otherwise the reply comes from the
        /// login manager's events: `AccountLoginFailed` sends an error, and `LoginSuccess`
        /// registers the account and sends ok.
        /// </summary>
        private async Task<ResultInfo> LoginAccount(LoginArg arg)
        {
            if (CompanyCollection.Companies == null)
            {
                await QuerySupport.InitCompany();
            }
            
            var company = CompanyCollection.Companies.Find(r => r.CompanyID == arg.CompanyId);
            if (company == null)
            {
                return new ResultInfo(-1, "can not find company");
            }
            var counter = company.CounterList.Find(r => r.CounterID == arg.CounterId);
            if (counter == null)
            {
                return new ResultInfo(-1, "can not find counter");
            }

            var brokerAccount = new BrokerAccount
            {
                CompanyID = arg.CompanyId,
                CounterID = arg.CounterId,
                AccountID = arg.AccountId,
                Password = arg.Password,
                PIN = arg.Pin,
            };

            var trader = TradeCallerManager.Get(brokerAccount);
            if (trader != null)
            {
                var data = new { account = arg.AccountId };
                SendOkResponse(arg.Id, data);
                return new ResultInfo(0, "account:" + brokerAccount.AccountID + " already login");
            }

            // An account already known to `TradeAccountManager` keeps its previous API id.
            // Otherwise one is chosen at random from the counter's API list, for example an index
            // of 0, 1 or 2 when there are three entries. Company "MoNiSDK" always takes the first
            // entry. With an empty list, indexing throws and the caller's catch sends "-1".
            var account = TradeAccountManager.GetAccount(brokerAccount);
            if (account != null)
            {
                brokerAccount.ApiID = account.BrokerAccount.ApiID;
            }
            else
            {
                int index = 0;
                if(arg.CompanyId != "MoNiSDK")
                {
                    var rand = new Random();
                    index = rand.Next(counter.ApiInfos.Count);
                }
                brokerAccount.ApiID = counter.ApiInfos[index].ApiID;
            }
            
            var loginTradeHelper = new TradeLoginManager();
            loginTradeHelper.AccountLoginFailed += (sender, e) =>
            {
                SendErrorResponse(arg.Id, "-1", e);
            };
            loginTradeHelper.LoginSuccess += sender =>
            {
                var newAccount = new TradeAccount { BrokerAccount = sender, GroupID = "" };
                TradeAccountManager.AddAccount(newAccount);
                var data = new { account = arg.AccountId };
                SendOkResponse(arg.Id, data);
            };

            var ret = await loginTradeHelper.LoginAccounts(new List<BrokerAccount>{brokerAccount}, false, false);
            // A false result is turned into an error result, which makes `HandleReqLoginAccount`
            // send an error reply as well.
            if (!ret)
            {
                LogHelper.Quote.LogError("LoginAccounts falied");
                return new ResultInfo(-1, "LoginAccounts falied");
            }
            
            return new ResultInfo(0, "ok");
        }
        
        /// <summary>
        /// Finds the target among this application's windows by comparing native handles; an
        /// unknown handle is ignored. Flag "0" moves and resizes, "1" only moves and "2" only
        /// resizes. Any other flag changes nothing but still activates the window. No reply is
        /// sent.
        /// </summary>
        private void HandleWindowPosition(WindowUpdateArg arg)
        {
            Window window = null;
            for (int i = 0; i < Application.Current.Windows.Count; ++i)
            {
                Window w = Application.Current.Windows[i];
                if (new WindowInteropHelper(w).Handle.ToInt64() == arg.WinHwnd)
                {
                    window = w;
                    break;
                }
            }

            if (window == null)
            {
                return;
            }

            if (arg.Flag == "0" || arg.Flag == "1")
            {
                window.Left = arg.Left;
                window.Top = arg.Top;
            }

            if (arg.Flag == "0" || arg.Flag == "2")
            {
                window.Width = arg.Width;
                window.Height = arg.Height;
            }
            
            window.Activate();
        }

        /// <summary>
        /// Creates a layout window for type "hq" (contract grid) or "selfdefine" (custom futures
        /// page); any other type returns with no window and no reply. The window's native handle is
        /// created with `EnsureHandle` before `Show` so it can be reparented into the peer's
        /// `ParentHwnd` and reported back first. Min sizes are applied only when above 0, so a
        /// missing or unparsable value leaves the default. The new window becomes the application's
        /// main window.
        /// </summary>
        private void HandleCreateWindow(WindowCreateArg arg)
        {
            LayoutWindow window = null;
            if (arg.WinType == "hq")
            {
                const string pageName = "intellitrade-futures-hq";
                window = LayoutWindowManager.MakeLayoutWindow(pageName, false);
                window.Content = new ContractGrid(window);
            }
            else if (arg.WinType == "selfdefine")
            {
                const string pageName = "intellitrade-futures-diy";
                window = LayoutWindowManager.MakeLayoutWindow(pageName, false);
                window.Content = new Product.Base.FuturesDiyPage(window, null);
            }

            if (window == null)
            {
                return;
            }
            window.ResizeMode = ResizeMode.NoResize;
            window.HideCaptionBar();
            var hwnd = new WindowInteropHelper(window).EnsureHandle();
            RuntimeMonitor.Current.PowerOn(window);
            // Removes the window from `LayoutWindowManager` when it closes.
            window.Closed += OnWindowClosed;
            if (arg.MinWidth > 0)
            {
                window.MinWidth = arg.MinWidth;
            }
            if (arg.MinHeight > 0)
            {
                window.MinHeight = arg.MinHeight;
            }
            window.Left = arg.Left;
            window.Top = arg.Top;
            window.Width = arg.Width;
            window.Height = arg.Height;
            var parentHwnd = new IntPtr(arg.ParentHwnd);
            WinApi.SetParent(hwnd, parentHwnd);
            RspCreateWindow(arg.Id, hwnd.ToInt64());
            window.Show();
            Application.Current.MainWindow = window;
        }
        
        /// <summary>
        /// Only accounts known to `TradeAccountManager` can be logged out. Their trade caller is
        /// removed, and the reply echoes the account id. An unknown account gets "-1".
        /// </summary>
        private void HandleLogoutAccount(AccountReqArg arg)
        {
            var bAccount = new BrokerAccount
            {
                CompanyID = arg.CompanyId,
                CounterID = arg.CounterId,
                AccountID = arg.AccountId,
            };
            var account = TradeAccountManager.GetAccount(bAccount);
            if (account != null)
            {
                TradeCallerManager.RemoveTradeCaller(account.BrokerAccount, UseTraderMember.AutoTrade, false);
                var data = new { account = arg.AccountId };
                SendOkResponse(arg.Id, data);
            }
            else
                SendErrorResponse(arg.Id, "-1", "can not found specific account");
        }

        /// <summary>
        /// Removes a known account while `_isExitByIntelliTrade` is set, then replies ok. If
        /// `Remove` raises `TraderChanged` synchronously, the handler sees the flag and sends no
        /// logout push for it. An unknown account gets "-1".
        /// </summary>
        private void HandleDeleteAccount(AccountReqArg arg)
        {
            var bAccount = new BrokerAccount
            {
                CompanyID = arg.CompanyId,
                CounterID = arg.CounterId,
                AccountID = arg.AccountId,
            };
            var account = TradeAccountManager.GetAccount(bAccount);
            if (account != null)
            {
                _isExitByIntelliTrade = true;
                TradeAccountManager.Remove(account);
                _isExitByIntelliTrade = false;
                var data = new { account = arg.AccountId };
                SendOkResponse(arg.Id, data);
            }
            else
                SendErrorResponse(arg.Id, "-1", "can not found specific account");
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            var window = sender as LayoutWindow;
            LayoutWindowManager.RemoveWindow(window);
        }
        
        /// <summary>
        /// Pushes a logout notice for every trader change unless the flag argument is true or the
        /// change comes from a peer-requested account deletion.
        /// </summary>
        private void OnTraderChanged(BrokerAccount arg1, bool arg2)
        {
            //为true表示是价差宝帮登录的账户，则不需要通知智能交易客户端
            if (arg2 || _isExitByIntelliTrade)
            {
                return;
            }
            NotifyAccount(arg1);
        }
        
        /// <summary>
        /// Forwards each non-null transaction update as a "dealpush" push tagged with the account
        /// triple.
        /// </summary>
        private void OnTransactionDataChanged(BrokerAccount account, TransactionInfo info)
        {
            if (info == null)
            {
                return;
            }

            var request = new { action = "dealpush", account = account.AccountID, companyid = account.CompanyID, counterid = account.CounterID, data = info };
            var json = JsonHelper.SerializeObjectByModel(request);
            SendPush(json);
        }
        
        /// <summary>
        /// Builds a "fundpush" push in the same shape as "dealpush", carrying the asset data.
        /// </summary>
        private void OnAssetInfoChanged(BrokerAccount account, AssetInfo info)
        {
            var request = new { action = "fundpush", account = account.AccountID, companyid = account.CompanyID, counterid = account.CounterID, data = info };
            var json = JsonHelper.SerializeObjectByModel(request);
            SendPush(json);
        }

        /// <summary>
        /// Detaches from the two static events and disposes the bus; the `disposedValue` check
        /// makes repeated calls do nothing. The same steps run for both values of `disposing`.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                TradeCallerManager.TraderChanged -= OnTraderChanged;
                DataCenterManger.TradeCenter.TransactionDataChanged -= OnTransactionDataChanged;
                _hBus.Dispose();
                disposedValue = true;
            }
        }
        
        ~IntelliTradeIPCHandler()
        {
            // 不要更改此代码。请将清理代码放入“Dispose(bool disposing)”方法中
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            // 不要更改此代码。请将清理代码放入“Dispose(bool disposing)”方法中
            Dispose(disposing: true);
            // Stops the finalizer from running again once cleanup has happened.
            GC.SuppressFinalize(this);
        }
    }
}
