/*
 * Starts the intelligent-trade desktop client from command-line credentials, signs the user in to
 * the quote service, and then wires up background data loading and system-event handling.
 * RunInstance parses and checks the arguments, sets up logging, exception hooks, language and
 * theme, then calls StartMainInstance and blocks in Run. StartMainInstance takes a per-version
 * mutex, runs DoLogin, and reports the outcome over IPC. On success, HandleLoginSuccess builds the
 * shared NewProtocol state, such as the token, the watch list and the block list, before the
 * reconnect, power and session handlers are subscribed. Login progress is serialized through the
 * shared LoginStatus locker.
 */
using Flight.Base;
using Flight.Product;
using Privotec.Api.Quotes;
using Privotec.Cbas;
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Sdk;
using Privotec.Sdk.Internals;
using Privotec.Sdk.IntelligenceTrade;
using Privotec.Sdk.ModuleModel;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.Theming;
using Privotec.Util;
using Privotec.Util.Logs;
using Product.Base;
using Jalsavan.Sdk;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Privotec.Core.BlockData;
using System.Windows.Threading;
using Privotec.BusinessModule;
using Flight.API;
using Flight.API.DatabaseAccess;
using Privotec.Sdk.XmlManager;

namespace Product.IntelligenceTrade
{
    /// <summary>
    /// 智能试点交易主程序类
    /// </summary>
    public class IntelligenceApplication : Application
    {
        /// <summary>
        /// 产品名字
        /// </summary>
        public const string ProductName = "同花顺期货通智能交易";

        /// <summary>
        /// 产品类型
        /// </summary>
        public const string ProductTypeName = "Product.IntelligenceTrade.IntelligenceProduct";

        /// <summary>
        /// Also used as a folder name in the log file path built by RunInstance.
        /// </summary>
        public const string ProductId = "IntelligenceTradeFutures";

        //exe启动标识，用于检查重复启动
        private static Mutex exeStartMutex;


        /// <summary>
        /// Holds the parsed credentials and skin, set once by the constructor. DoLogin reads the
        /// account and password from it, and StartMainInstance reads the account for its IPC
        /// reports.
        /// </summary>
        StartupInfo _startInfo;

        private IntelligenceApplication(StartupInfo info)
        {
            this._startInfo = info;
        }

        /// <summary>
        /// 执行程序实例
        /// </summary>
        public static void RunInstance(string[] startArgs)
        {
            // Logs go under the temp folder, in a subfolder per product id and then per exe
            // version, so logs from different versions are kept apart.
            LogManager.CurrentLoggerModel.LogFilePath = $@"{Path.GetTempPath()}Privotec\{ProductId}\{ApplicationHelper.GetExeVersion()}";
            // Any argument starting with "password=" is masked before logging. Null arguments pass
            // through the lambda unchanged.
            var args = string.Join(",", startArgs.Select(arg => arg != null && arg.StartsWith("password=") ? "password=***" : arg));
            LogHelper.Quote.LogInfo("start args:" + args);
            var startInfo = ProcessStartInfo(startArgs);

            // Without a non-empty account and password, the method returns before any UI, IPC or
            // exception hooks are set up. For example, "password=" alone yields an empty password,
            // so startup stops here.
            if (startInfo == null || string.IsNullOrEmpty(startInfo.Account) || string.IsNullOrEmpty(startInfo.Password))
            {
                return;
            }

            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // The IPC handler must exist before StartMainInstance, which reports login success or
            // failure through it.
            IntelliTradeIPCManager.Instance = new IntelliTradeIPCHandler();

            // Constructing the WPF Application makes it Application.Current, which the following
            // lines configure.
            var uiApp = new IntelligenceApplication(startInfo);

            // With explicit shutdown, closing windows does not end the app. Only a Shutdown call,
            // such as the one on duplicate start, ends the Run loop.
            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;

            Application.Current.DispatcherUnhandledException += ExceptionHelper.FinalHandler; //UI线程
            AppDomain.CurrentDomain.UnhandledException += ExceptionHelper.FinalHandlerFromUnUIThread; //其它线程
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += ExceptionHelper.TaskExceptionHandler; //Task Exception

            //请求DNS
            Task.Run(() =>
            {
                // This first host request is made with an empty user id. HandleLoginSuccess
                // repeats it with the real user id after login.
                DnsManager.SetHostOverrideEnabledState(HostOverrideEnabledState.Disabled);
                DnsManager.Instance.RequsetSDKHost("");
            });

            //强制开启软渲染
            string file = AppDomain.CurrentDomain.BaseDirectory + "users\\softLink.txt";
            if (File.Exists(file))
            {
                // Only the presence of this file matters. Its content is never read.
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                LogHelper.Quote.LogInfo("使用软连接模式");
            }

            ApiController.Instance.ProductType = ProductType.FuturesIntelligent;

            #region 语言设置

            string lang = LanguageManager.Current.GetValue(LanguageConfigKeys.LanguageId);
            string baseFontSize = LanguageManager.Current.GetValue(LanguageConfigKeys.BaseFontSize);
            string fontWeight = LanguageManager.Current.GetValue(LanguageConfigKeys.FontWeight);
            // Only "en_us" and "zh_tw" are recognised. Any other value, including null or empty,
            // falls back to the Cn language.
            switch (lang)
            {
                case "en_us":
                    PrivotecCoreLanguage.Current = LanguageKey.Us;
                    break;
                case "zh_tw":
                    PrivotecCoreLanguage.Current = LanguageKey.Tw;
                    break;
                default:
                    PrivotecCoreLanguage.Current = LanguageKey.Cn;
                    break;
            }

            #endregion

            ModuleHost.Start();

            //读取Simple.xaml配置到ResourceManager
            ResourcesManager.Current.Init();
            //应用当前资源
            var themeId = IntelliTradeHelper.GetThemeId(startInfo.Skin);
            // Init must run first, because it loads the resource configuration that Apply then
            // selects from by theme, language, font size and font weight.
            ResourcesManager.Current.Apply(uiApp.Resources, themeId, lang, baseFontSize, fontWeight);

            //快捷键
            HotKeyWindow.PrivotecWindowPreviewKeyDownEvent += HotKeyRegister.PrivotecWindowPreviewKeyDownEvent;
            HotKeyWindow.PrivotecWindowKeyDownEvent += HotKeyRegister.PrivotecWindowKeyDownEvent;
            PrivotecWindow.PrintLogEvent += PrivotecWindow_PrintLogEvent;
            PrivotecPopUp.PrivotecPopUpPreviewKeyDownEvent += HotKeyRegister.PrivotecPopUpPreviewKeyDownEvent;
            PrivotecPopUp.PrivotecPopUpKeyDownEvent += HotKeyRegister.PrivotecPopupKeyDownEvent;

            // StartMainInstance is not awaited. It runs synchronously up to its first real await
            // inside DoLogin, and Run then starts the dispatcher loop.
            uiApp.StartMainInstance();
            uiApp.Run();
            // Once Run returns, the process is ended outright with exit code 0. Background tasks
            // and subscribed handlers therefore cannot keep it alive.
            WinApi.TerminateProcess(WinApi.GetCurrentProcess(), 0);
        }

        /// <summary>
        /// 初始化程序启动参数
        /// </summary>
        private static StartupInfo ProcessStartInfo(string[] args)
        {
            // A null or empty argument array yields null, which RunInstance treats as a failed
            // start.
            if (args == null || args.Length < 1)
            {
                return null;
            }

            var info = new StartupInfo();
            foreach (var arg in args)
            {
                // Each argument is split at its first '='. Arguments without '=' are skipped, and
                // keys other than account, password and skin are ignored.
                int index = arg.IndexOf('=');
                if (index < 0 || (index >= arg.Length))
                {
                    continue;
                }

                string key = arg.Substring(0, index);
                // Takes everything after the '='. For example, "account=abc" gives index 7, key
                // "account" and value Substring(8, 3), which is "abc". A later duplicate key
                // overwrites the earlier value.
                string value = arg.Substring(index + 1, arg.Length - 1 - index);

                switch (key)
                {
                    case "account":
                        info.Account = value;
                        break;
                    case "password":
                        info.Password = value;
                        break;
                    case "skin":
                        info.Skin = value;
                        break;
                }
            }

            return info;
        }

        async Task StartMainInstance()
        {
            // [START] 此段代码可致全平台 crash，禁止再注释
            exeStartMutex = new Mutex(true, ApplicationHelper.GetExeVersion(), out bool mutexIsNew);
            // The mutex is created already owned and is named by exe version, so only another
            // running instance of the same version is detected. Startup is abandoned only when
            // HandleDuplicateExe returns true. Keeping the mutex in a static field keeps it
            // referenced for the process lifetime.
            if (!mutexIsNew && CommonHelpers.HandleDuplicateExe())
            {
                this.Shutdown();
                return;
            }
            // [END]

            LogHelper.Quote.LogInfo("@" + SystemInfos.GetSystemName() + ";@Version=" + ApplicationHelper.GetExeVersion());

            ResultInfo<string> ret = await this.DoLogin();
            if (ret.IsError)
            {
                // On failure, the error message goes back over IPC with the "quotelogfailed"
                // status, and no post-login setup runs.
                IntelliTradeIPCManager.Instance.OnRtnLoginQuoteAccount(_startInfo.Account, "quotelogfailed", ret.ErrorMsg);
                LogHelper.Quote.LogError("login failed: " + ret.ErrorMsg);
                return;
            }

            //登录成功后
            await this.HandleLoginSuccess();
            // Success is reported only after HandleLoginSuccess has finished all its awaited
            // steps.
            IntelliTradeIPCManager.Instance.OnRtnLoginQuoteAccount(_startInfo.Account, "quoteloginsuccess", "");
            CbasControl.SendActionAnywhere(25046, PageNames.GlobalPage, CbasKeyInput.NoneKey, CbasMouseInput.NoneMouse, CbasBurying.AfterWindow1s, null, "登录完成", "性能");

            // This must come after HandleLoginSuccess, which sets RiseType.ShowRiseType from the
            // chart configuration.
            string riseType = GetRiseType();
            CbasControl.SendActionAnywhere(25043, PageNames.GlobalPage, CbasKeyInput.NoneKey, CbasMouseInput.NoneMouse, CbasBurying.AfterWindow1s, null, "以" + riseType + "计算");
            HotKeyManager.SendActionStatus();
            Jalsavan.Sdk.NewProtocol.DataCenter.StartSessionMonitor();
            PrivotecCbas.Current.PushCacheData();
        }

        private string GetRiseType() 
        {
            // The settlement-price label is the default for any mode other than Close or Open.
            string riseType = "结算价";
            switch (RiseType.ShowRiseType) 
            {
                case RiseType.RiseFallModeType.Close:
                    riseType = "收盘价";
                    break;
                case RiseType.RiseFallModeType.Open:
                    riseType = "开盘价";
                    break;
            }
            return riseType;
        }

        async Task<ResultInfo<string>> DoLogin()
        {
            // Exchange sets the locker to 1 and returns the old value. A non-zero result means
            // another login holds it, so this call backs off without touching the locker. Every
            // later return path calls ResetLocker.
            if (Interlocked.Exchange(ref Jalsavan.Sdk.LoginStatus.LoginingLocker, 1) != 0)
                return new ResultInfo<string>(-1, "already logined");

            //NOTICE：客户端证书初始化
            Privotec.Core.NetworkManager.Current.CreateProxyProvider();

            var debug_xe = Jalsavan.Sdk.NewProtocol.DataCenter.ConfigXml.Element("Debug");
            // Reads the "enable" attribute of Debug/InternalLan from the data-center config. Only
            // the exact string "true" turns internal-LAN mode on.
            Jalsavan.Sdk.NewProtocol.IsInternalLan = debug_xe.Element("InternalLan").Attribute("enable").Value == "true";

            Jalsavan.Sdk.NewProtocol.Password = this._startInfo.Password;
            Jalsavan.Sdk.NewProtocol.UserName = this._startInfo.Account;

            CbasControl.SendActionAnywhere(25079, PageNames.GlobalPage, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, CbasBurying.AfterWindow1s, null, "登录点击", "性能");
            // The credentials are stored on NewProtocol first and then passed to the auth call. A
            // null token means the auth request itself failed.
            Jalsavan.Sdk.NewProtocol.CurrentToken = await AuthCenter.AuthAsync(Jalsavan.Sdk.NewProtocol.UserName, Jalsavan.Sdk.NewProtocol.Password);
            if (Jalsavan.Sdk.NewProtocol.CurrentToken == null)
            {
                Jalsavan.Sdk.LoginStatus.ResetLocker();
                return new ResultInfo<string>(-1, "auth failed");
            }

            // The token has three parts. The first bad one, checked in the order public key, info,
            // passport, supplies the returned error code and message, and -100 is the fallback
            // code.
            if (Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPublicKey.IsBad || Jalsavan.Sdk.NewProtocol.CurrentToken.Info.IsBad ||
                Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.IsBad)
            {
                int errorCode = -100;
                string errorMessage = "未知错误";
                if (Jalsavan.Sdk.NewProtocol.CurrentToken == null)
                {
                    errorCode = -1;
                    errorMessage = "Cannot connect to auth center";
                }
                else if (Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPublicKey.IsBad)
                {
                    errorCode = Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPublicKey.ErrorCode;
                    errorMessage = Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPublicKey.ErrorMessage;

                }
                else if (Jalsavan.Sdk.NewProtocol.CurrentToken.Info.IsBad)
                {
                    errorCode = Jalsavan.Sdk.NewProtocol.CurrentToken.Info.ErrorCode;
                    errorMessage = Jalsavan.Sdk.NewProtocol.CurrentToken.Info.ErrorMessage;

                }
                else if (Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.IsBad)
                {
                    errorCode = Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.ErrorCode;
                    errorMessage = Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.ErrorMessage;
                }

                Jalsavan.Sdk.LoginStatus.ResetLocker();

                return new ResultInfo<string>(errorCode, errorMessage);
            }

            // Inner user state and the product value are set from a token that has passed all
            // three checks.
            InnerUser.Init(Jalsavan.Sdk.NewProtocol.CurrentToken.Info.UserID, Jalsavan.Sdk.NewProtocol.CurrentToken.Info.InputUserName, Jalsavan.Sdk.NewProtocol.CurrentToken.Info.Account);
            Jalsavan.Sdk.NewProtocol.CurrentToken.ProductValue = "hevofuture_smt_";

            // The token must be attached to the data center before TryStartAsync, which opens the
            // server connection.
            Jalsavan.Sdk.NewProtocol.DataCenter.UserToken = Jalsavan.Sdk.NewProtocol.CurrentToken;

            var is_ok = await Jalsavan.Sdk.NewProtocol.DataCenter.TryStartAsync();
            if (!is_ok)
            {
                Jalsavan.Sdk.LoginStatus.ResetLocker();
                return new ResultInfo<string>(-3, "server connect failed");
            }
            Jalsavan.Sdk.LoginStatus.ResetLocker();
            // Error codes returned by this method: -1 for a busy locker or failed auth, a token
            // part's own code for a bad token, -3 for a failed server start, and 0 for success.
            return new ResultInfo<string>(0, "ok");
        }

        private async Task HandleLoginSuccess()
        {
            //请求DNS
            Task.Run(() =>
            {
                // Repeats the host request, now with the user id of the signed-in token.
                DnsManager.Instance.RequsetSDKHost(Jalsavan.Sdk.NewProtocol.CurrentToken.Info.UserID);
            });


            LogHelper.Quote.LogInfo($"isfuturelevel2:(zhongjin：{Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.IsIndexFutureLevel2},dashang：{Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.IsDLFutureLevel2},zhengshang：{Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.IsZZFutureLevel2},guangzhou:{Jalsavan.Sdk.NewProtocol.CurrentToken.AuthPassport.IsGZFutureLevel2})");
            Jalsavan.Sdk.NewProtocol.BlockStock = new BlockStock();
            var usersDirectoryManager = UsersDirectoryManager.instance;
            personal_center.instance.init_personal_configuration();
            HotKeyManager.LoadHotKeyXml();
            //获取运营活动配置xml文件
            await OperationManager.Getinstance().InitOperationUrl();


            // The chart configuration's integer mode is cast straight to the enum that GetRiseType
            // reads later.
            RiseType.ShowRiseType = (RiseType.RiseFallModeType)ChartConfigManager.ChartShowConfig.RiseAndFallMode;
            Jalsavan.Sdk.NewProtocol.SelfStock = new FuturesWatchList();
            // The watch list is queried and awaited before the remaining loaders start.
            // OnApplicationExit later syncs this same instance.
            await Jalsavan.Sdk.NewProtocol.SelfStock.Query();
            InitStockName();
            Task.Run(async () =>
            {
                // Market config loads before the block tree in this background task, and the
                // method does not wait for either.
                await Privotec.Sdk.XmlManager.MarketIniManager.StartInitMarketIni(true);
                await Privotec.Sdk.XmlManager.BlockTreeXmlManager.StartInitBlockTree();
            });
            Product.Base.QuoteTradeMessageCenter.Instance.Init();
            // The exit handler is attached through the dispatcher, so it is registered on the UI
            // thread.
            Application.Current.Dispatcher.InvokeAsync(() => { Application.Current.Exit += this.OnApplicationExit; });
            InitMainContract();
            InitContract();
            StartLoadOldData();
            // Data-center and system events are subscribed last, after the shared state that their
            // handlers use has been created.
            Jalsavan.Sdk.NewProtocol.DataCenter.Onlined += RequestData;
            Jalsavan.Sdk.NewProtocol.DataCenter.NotifyReconnetTip += this.DataCenter_NotifyReconnetTip;
            Privotec.Core.DataCenter.Current.KickUsers += Privotec.Sdk.Helpers.HandleKickUsers;
            SystemEvents.PowerModeChanged += this.OnHandlePowerModeChanged;
            SystemEvents.SessionSwitch += this.OnHandleSessionSwitch;
        }

        private void InitStockName()
        {
            //初始化股票名称
            Task.Run(() =>
            {
                // The stock-name request covers a fixed list of five markets, parsed from their
                // codes.
                var markets = new List<Market>
                {
                    Market.Parse("UIFI"),
                    Market.Parse("UCFI"),
                    Market.Parse("USOI"),
                    Market.Parse("UZOI"),
                    Market.Parse("UGFI")
                };
                StockNameRequestManager.Instance.InitStockName(markets);
            });
        }
        private void InitMainContract()
        {
            //初始化主力合约
            Task.Run(() =>
            {
                // Main-contract, arbitrage and old-data caches each load in fire-and-forget tasks,
                // so callers do not wait for them.
                MainContractClass.Getinstance().GetCacheMainContractSecutiry();
            });
        }

        private void InitContract()
        {
            //初始化套利及组合
            Task.Run(() =>
            {
                TasContractClass.Getinstance().GetCacheTasContractSecutiry();
                ArbitrageContractManager.Instance.InitArbitrageCodeDic();
            });
        }

        private void StartLoadOldData()
        {
            Task.Run(() => { StockLinkClass.GetInstance(); });
        }

        private void OnApplicationExit(object sender, System.Windows.ExitEventArgs e)
        {
            // Runs on application exit. The chart config is saved before the status and cache data
            // are pushed.
            ChartConfigManager.SaveChartConfigFile();

            //关闭软件时，推送保存状态数据
            CbsHelpers.PushStatusData();
            //关闭软件时，推送缓存
            PrivotecCbas.Current.PushCacheData();
            PrivotecCbas.Current.PushAll();
            // Wait blocks the exit until the watch-list sync task completes.
            Jalsavan.Sdk.NewProtocol.SelfStock.SyncNow().Wait();
        }
        private void RequestData()
        {
            //强制重新请求盘中轮训市场市场状态数据
            TimeZoneMarketInfoService.instance.Clear();
        }
        private void DataCenter_NotifyReconnetTip(bool isOnline)
        {
            // Both branches end in the same QuoteProcess call. Going offline skips it only when
            // the mirror link is up.
            if (isOnline)
            {
                this.DataCenterOnlined();
            }
            else
            {
                this.DataCenterOfflined();
            }
        }

        private void DataCenterOnlined()
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                // QuoteProcess is queued on the UI dispatcher, not run on the thread that raised
                // the event.
                Product.Base.ReConnect.QuoteProcess();
            });

        }
        private void DataCenterOfflined()
        {
            if (DataCenter.Current.IsM_hqViceOnlined == true)
            {
                //如果镜像行情链接可用，则不进行重连
                return;
            }
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                Product.Base.ReConnect.QuoteProcess();
            });
        }
        private void OnHandlePowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            this.RequestData();
            // Market state is refreshed on every power-mode change, but sessions are closed only
            // on resume.
            if (e.Mode == PowerModes.Resume)
            {
                this.CloseAllSessions();
            }
        }

        private void OnHandleSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            // On unlock, sessions are closed before IsSessionLock is cleared. On lock, only the
            // flag is set. Other reasons are only logged.
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                LogHelper.Quote.LogInfo("OnHandleSessionSwitch:系统解锁");
                this.CloseAllSessions();
                DataCenter.Current.IsSessionLock = false;
            }
            else if (e.Reason == SessionSwitchReason.SessionLock)
            {
                DataCenter.Current.IsSessionLock = true;
                LogHelper.Quote.LogInfo("OnHandleSessionSwitch:" + e.Reason.ToString());
            }
            else
            {
                LogHelper.Quote.LogInfo("OnHandleSessionSwitch:" + e.Reason.ToString());
            }

        }

        private void CloseAllSessions()
        {
            // Both the resume and unlock paths come through here to drop every online session of
            // the data center.
            Jalsavan.Sdk.NewProtocol.DataCenter.CloseAllOnlineSession();
        }

        private static void PrivotecWindow_PrintLogEvent(string msg)
        {
            // Forwards log messages raised by windows to the quote logger. The handler is
            // subscribed in RunInstance.
            LogHelper.Quote.LogInfo(msg);
        }
    }
}
