/*
 * Hosts the editor for a user-defined arbitrage contract. It has a name box, a rich-text formula
 * box where legs, coefficients and operators become chip controls, and per-leg order settings
 * bound to a view model. Typing in the formula box either turns operators and numbers into chips
 * or searches securities and shows a popup list. Picking a result swaps the typed run for a
 * security chip, and each formula change rebuilds the view model's leg and order-argument lists
 * under an async lock. On confirm, the name is checked, stray text becomes chips, and the chips
 * are parsed into a DiyArbitrageParseInfo and validated; the result is sent as an
 * AddArbitrageContractArg to the add or modify call. Every programmatic edit of the formula
 * inlines must be wrapped in the shared _isTextChanging flag, so that TbExp_TextChanged does not
 * treat the edit as typing.
 */
using Flight.Base;
using Flight.Sdk;
using Privotec.Cbas;
using Privotec.CompositeControl;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.StandardWindows;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Jalsavan.Sdk;
using Jalsavan.Sdk.DiyArbitrage;
using Jalsavan.Sdk.StockNameQuery;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// DiyArbitrageEditControl.xaml 的交互逻辑
    /// </summary>
    public partial class DiyArbitrageEditControl : Grid
    {
        /// <summary>
        /// Messages shown under the formula box. MSG_REQUEST_FAILED takes the operation word (add
        /// or modify) as its single format argument in ConvertErrorMsg.
        /// </summary>
        private const string MSG_ERROR_EXP = "公式不符合规范";
        private const string MSG_REQUEST_FAILED = "{0}套利失败";
        private const string MSG_UP_LIMIT = "自定义套利合约数量已达上限";
        private const string MSG_NAME_REPEATED = "自定义套利名称已存在";
        private const string MSG_LEG_UP_LIMIT = "最多输入6个合约";
        private const string MSG_LEG_LOW_LIMIT = "至少设置两腿";

        /// <summary>
        /// Add or Modify. It sets the initial lock state, whether LoadDataAsync fills the form,
        /// which manager call ConfirmAsync makes, and the button, tip and log labels.
        /// </summary>
        private DiyArbitrageOperation _operation;
        /// <summary>
        /// The contract being edited. For Add it may be null, the default in
        /// ShowDiyArbitrageEditWindow, and BindData reads it only when Security.IsNullOrBad is
        /// false.
        /// </summary>
        private Security _security;

        /// <summary>
        /// Characters refused in the name, both while typing (TbName_PreviewTextInput) and on
        /// confirm (ValidateName). Arithmetic signs and parentheses are not in the list, so they
        /// are allowed.
        /// </summary>
        private char[] _nameUnvalidCollection = new char[]
            { '`', '~', '!', '@', '#', '$', '%', '^', '&', '_', '=', '[', '{', ']', '}', '\\', '|', ';', ':', '\'', '\"', ',', '<', '.', '>', '?', ' ', '●' };

        /// <summary>
        /// The same set as the name list without '.', so decimal coefficients such as 0.5 can be
        /// typed. Operators and parentheses pass because neither list contains them.
        /// </summary>
        private char[] _expUnvalidCollection = new char[]
            { '`', '~', '!', '@', '#', '$', '%', '^', '&', '_', '=', '[', '{', ']', '}', '\\', '|', ';', ':', '\'', '\"', ',', '<', '>', '?', ' ', '●' };

        /// <summary>
        /// Tokens that become Operator chips. Parentheses are included, so they count as operators
        /// in the operator-count check of ValidateExpression.
        /// </summary>
        private HashSet<string> _operatorSet = new HashSet<string>() { "+", "-", "*", "/", "(", ")" };
        /// <summary>
        /// Choices in the price-difference decimals box. Index 0 is a non-numeric label, so
        /// GetDecimalDigits fails to parse it and computes digits from the legs instead. Every
        /// other entry is its own digit count, e.g. "2" at index 3.
        /// </summary>
        private List<string> _priceDiffList = new List<string> { "自适应", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
        /// <summary>
        /// Raised while code inserts chips or rewrites runs, so TbExp_TextChanged returns early
        /// instead of reprocessing those edits.
        /// </summary>
        private bool _isTextChanging;
        /// <summary>
        /// Inline count seen at the end of the last TextChanged. It starts at int.MinValue, so the
        /// first event can never look like a deletion; later, a drop in the count means a chip was
        /// removed and triggers a leg rebuild.
        /// </summary>
        private int _runCount = int.MinValue;
        /// <summary>
        /// Assigned at the start of BindData, before its first await, and set as DataContext at the
        /// end. Methods that may run without it guard on null.
        /// </summary>
        private Jalsavan.Sdk.DiyArbitrage.DiyArbitrageContractVM _diyArbitrageContractVM;
        /// <summary>
        /// Mirrors the last SetLockState call. ShowLockTipAsync shows its hint only while this is
        /// true.
        /// </summary>
        private bool _isLock = false;
        /// <summary>
        /// Serializes UpdateSymbolItems. Several handlers start it without waiting for each other,
        /// and each run clears and refills the same two view-model lists.
        /// </summary>
        private AsyncLock _asyncLock = new AsyncLock();
        /// <summary>
        /// Lock hint popup. It is created on first need in ShowLockTipAsync and reused afterwards.
        /// </summary>
        private Popup _popLock;

        /// <summary>
        /// Wires the controls, then starts LoadDataAsync and BindData without awaiting them. The
        /// constructor therefore returns before their awaited parts finish, though the view model
        /// is already assigned.
        /// </summary>
        public DiyArbitrageEditControl(DiyArbitrageOperation operation, Security security)
        {
            this.InitializeComponent();
            // Applies the shared padding style to TextBoxes inside the name box, then sets the
            // inner box's padding and the hint's margin below.
            var pasddingSetableTextBoxStyle = Application.Current.Resources["PaddingSetableTextBox"] as Style;
            this._tbName.Resources.Add(typeof(TextBox), pasddingSetableTextBoxStyle);
            this._tbName.SetMarkContent("请输入套利名称");
            this._tbName.MainOpacity = 1;

            this._operation = operation;
            this._security = security;

            this._cbPriceDiff.ItemsSource = _priceDiffList;
            this._cbPriceDiff.SelectedIndex = 0;

            // Key, text, size, mouse and change handlers of the formula box. Together they turn
            // typing into chips and drive the search popup.
            this._tbExp.PreviewKeyDownAction += this.OnTbExpPreviewKeyDown;
            this._tbName.tb_main.PreviewTextInput += this.TbName_PreviewTextInput;

            this._tbExp.PreviewTextInput += TbExp_TextInput;
            this._tbExp.SizeChanged += this.TbExp_SizeChanged;
            this.Loaded += DiyArbitrageEditControl_Loaded;
            this._tbExp.TextChanged += this.TbExp_TextChanged;
            this._tbExp.PreviewMouseDown += TbExp_PreviewMouseDown;
            this._tbName.tb_main.Padding = new Thickness(4, 0, 0, 0);
            this._tbName.tb_assist.Margin = new Thickness(6, 0, 0, 0);
            this._gridExp.PreviewMouseLeftButtonDown += this._gridExp_PreviewMouseLeftButtonDown;
            // LoadDataAsync fills the name and formula chips only for Modify; BindData builds the
            // view model for both operations.
            this.LoadDataAsync();
            this.BindData();


            // Modify opens locked, so the name, formula and add icon stay disabled until the user
            // clicks the unlock icon.
            SetLockState(operation == DiyArbitrageOperation.Modify);

            // When arbitrage trading is not enabled, the strategy and leg order panels stay
            // disabled whatever the lock state.
            if (!DiyArbitrageHelper.IsArbitrageTradeEnable())
            {
                this._dpStrategy.IsEnabled = false;
                this._stackLegsOptions.IsEnabled = false;
                this._scrollLegsArgs.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs on every Loaded event. It awaits variety initialization first, then loads trade
        /// contract info from quotes.
        /// </summary>
        private async void DiyArbitrageEditControl_Loaded(object sender, RoutedEventArgs e)
        {
            await VarietyManager.InitVariety(true);
            await QuerySupport.InitTradeContractInfosByQuotesAsync();
        }

        /// <summary>
        /// Builds the edit dialog around a new control and shows it modally, with the left button
        /// calling ConfirmAsync. The first time this runs, as tracked by a user config flag, the
        /// instruction window opens before the editor.
        /// </summary>
        public static void ShowDiyArbitrageEditWindow(Window owner, DiyArbitrageOperation operation, Security security = null)
        {
            var control = new DiyArbitrageEditControl(operation, security);
            var dialog = new BusinessWindow(control) { Title = operation.GetDescription(), DialogWinHelper = DialogWinHelper.RightTop, HelperToolTip = "自定义套利使用说明" };
            dialog.IconHelper.MouseLeftButtonDown += IconHelper_PreviewMouseLeftButtonUp;
            dialog.LeftButtonText = operation == DiyArbitrageOperation.Add ? "添加" : "确认修改";
            dialog.OnLeftButtonClick += control.ConfirmAsync;
            dialog.Owner = owner;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The stored value is compared case-insensitively with "True". Any other value shows
            // the instructions and then stores "True", so they appear only once.
            string value = TitleBarUserConfigManagement.instance.GetValue(TitleBarUserConfigManagement.ShowedAddDiyArbitrageWinTip);
            if (!value.Equals("True", StringComparison.OrdinalIgnoreCase))
            {
                OpenInstructionWin(owner);
                TitleBarUserConfigManagement.instance.SetValue(TitleBarUserConfigManagement.ShowedAddDiyArbitrageWinTip, "True");
            }
            dialog.ShowDialog();
        }

        /// <summary>
        /// The confirm pipeline. Each failing step writes its message under the name or formula box
        /// and returns. The finally block re-enables the left button in every case, including early
        /// returns and exceptions. On success a tip is shown and the window is closed.
        /// </summary>
        public async void ConfirmAsync()
        {
            SendConfirmCbas();
            // Without a StandardWindow host there is no button to disable, and the method does
            // nothing beyond SendConfirmCbas.
            var standWin = Window.GetWindow(this) as StandardWindow;
            if (standWin == null)
                return;

            try
            {
                // The button stays disabled across the awaits below, so a second click cannot
                // start another add or modify while one is pending.
                standWin.BtnLeft.IsEnabled = false;
                // 1、校验名称；
                string name = this._tbName.Text;
                // A failed name check stops confirm before the formula is touched. A passing check
                // hides any earlier name error.
                var ret = this.ValidateName(name);
                if (ret.IsError)
                {
                    this._txtNameErrorMsg.Text = ret.ErrorMsg;
                    this._txtNameErrorMsg.Visibility = Visibility.Visible;
                    return;
                }
                else
                {
                    this._txtNameErrorMsg.Visibility = Visibility.Collapsed;
                }

                // 2、格式化公式（处理两个计算项丢失运算符的情况）；
                this.FormatExpression();

                // 3、解析表达式；
                var parseInfo = this.GetFormatExpression();

                // 4、校验公式
                var validRet = this.ValidateExpression(parseInfo);
                // FormatExpression has already turned leftover operator and number text into
                // chips, because GetFormatExpression reads chips only. Any remaining text, such as
                // a half-typed code, is not part of parseInfo.
                if (validRet.IsError)
                {
                    this._txtExpErrorMsg.Text = validRet.ErrorMsg;
                    this._txtExpErrorMsg.Visibility = Visibility.Visible;
                    return;
                }
                else
                {
                    this._txtExpErrorMsg.Visibility = Visibility.Collapsed;
                }

                // 5、检查是否有修改套利表达式。如果修改弹出提示框
                if (!IsConfirmModifyExp(parseInfo))
                {
                    // For Modify with a changed formula, declining the warning dialog stops here
                    // and leaves the form open for more edits.
                    return;
                }

                // Digits come from the decimals box, or from the legs when the first, non-numeric
                // entry is selected; see GetDecimalDigits.
                uint digits = GetDecimalDigits(parseInfo);
                AddArbitrageContractArg addArg = this.GetAddArbitrageContractArg(parseInfo, name, digits);

                // 6、调用相应接口
                ResultInfo result;
                // Both calls take the same argument, and Modify also passes the edited security.
                if (this._operation == DiyArbitrageOperation.Add)
                {
                    result = await DiyArbitrageContractManager.AddDiyArbitrageAsync(addArg);
                }
                else
                {
                    result = await DiyArbitrageContractManager.ModifyDiyArbitrageAsync(this._security, addArg);
                }

                string operateMsg = this._operation == DiyArbitrageOperation.Add ? "添加" : "修改";
                // The same operation word feeds the error text, the success tip and the exception
                // tip.
                if (result.IsError)
                {
                    string errorMsg = this.ConvertErrorMsg(result,operateMsg);
                    // Shown as the error number, " : ", then the converted text; e.g. -105 is
                    // followed by the name-exists message.
                    this._txtExpErrorMsg.Text = $"{result.ErrorNo} : {errorMsg}";
                    this._txtExpErrorMsg.Visibility = Visibility.Visible;

                    // The log receives the raw server message and error number, not the converted
                    // text shown to the user.
                    APMBussinessLog.CollectDiyArbitrageLog(this._operation.ToString(), result.ErrorMsg, addArg.Name, addArg.PrefixExpression, null, result.ErrorNo);
                    return;
                }

                // A leg in a delayed variety only turns the success tip into a warning. The
                // contract has already been saved at this point.
                if (await DelayVarietyManager.Instance.ContainsDelayVariety(parseInfo.GetAllSecurities()))
                {
                    ShowTip("已添加延时合约，套利仅展示延时行情", TipIconKeys.Warning);
                }
                else
                {
                    ShowTip("自定义套利" + operateMsg + "成功！", TipIconKeys.Success);
                }

                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including the manager calls, show a failure tip with
                // the exception text and are logged instead of propagating.
                string operateMsg = this._operation == DiyArbitrageOperation.Add ? "添加" : "修改";
                ShowTip(operateMsg + "失败：" + ex.Message, TipIconKeys.Fail);
                APMLogger.AddQuoteExceptionAndLocal(ex, "DiyArbitrageEditControl.Confirm", "");
            }
            finally
            {
                standWin.BtnLeft.IsEnabled = true;
            }
        }

        /// <summary>
        /// Reports the confirm click through CbasControl, with labels that differ between add and
        /// modify. It is called before any validation, so it fires even when confirm then fails.
        /// </summary>
        private void SendConfirmCbas()
        {
            if (this._operation == DiyArbitrageOperation.Add)
            {
                CbasControl.SendActionInPage(25050, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, "新建自定义套利", "添加");
            }
            else
            {
                CbasControl.SendActionInPage(25050, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, "自定义套利", "编辑", "确认修改");
            }
        }

        /// <summary>
        /// Maps a failed result to the text shown to the user. Codes in SERVER_ERROR_CODES give the
        /// formula error, -100 the limit message and -105 the duplicate-name message. Every other
        /// code gets MSG_REQUEST_FAILED filled with the operation word, so the copied ErrorMsg is
        /// always replaced.
        /// </summary>
        private string ConvertErrorMsg(ResultInfo result,string operateMsg)
        {
            string errorMsg = result.ErrorMsg;
            if (DiyArbitrageContractManager.SERVER_ERROR_CODES.Contains(result.ErrorNo))
            {
                errorMsg = MSG_ERROR_EXP;
            }
            else if (-100 == result.ErrorNo)
            {
                errorMsg = MSG_UP_LIMIT;
            }
            else if (-105 == result.ErrorNo)
            {
                errorMsg = MSG_NAME_REPEATED;
            }
            else
            {
                errorMsg = string.Format(MSG_REQUEST_FAILED, operateMsg);
            }
            return errorMsg;
        }

        /// <summary>
        /// Creates the view model with follow count and tick defaults from the setting manager.
        /// When editing a valid security, it copies that contract's saved strategy, order types,
        /// follow settings, order arguments and legs into the model. DataContext is set only after
        /// every await, so bindings first see the filled model.
        /// </summary>
        private async Task BindData()
        {
            // 初始化绑定数据
            _diyArbitrageContractVM = new DiyArbitrageContractVM()
            {
                FollowCount = DiyArbitrageSettingManager.Instance.SettingConfig.MaxFollowCount,
                FollowTickAmount = DiyArbitrageSettingManager.Instance.SettingConfig.FollowTickAmount
            };

            // 编辑界面
            if (!Security.IsNullOrBad(this._security))
            {
                // When no saved info is found, the defaults above stay and the lists remain empty.
                var diyArbitrageContract = DiyArbitrageContractManager.TryGetDiyArbitrageInfo(this._security);
                if (diyArbitrageContract != null)
                {
                    _diyArbitrageContractVM.SelectedStrategy = diyArbitrageContract.TradeStrategy;
                    _diyArbitrageContractVM.FollowTickAmount = diyArbitrageContract.FollowTickAmount;
                    _diyArbitrageContractVM.FollowCount = diyArbitrageContract.FollowCount;
                    _diyArbitrageContractVM.IsRiskAttach = diyArbitrageContract.IsRiskManagementOpen;
                    _diyArbitrageContractVM.InitiativeOrderType = diyArbitrageContract.InitiativeOrderType;
                    _diyArbitrageContractVM.AllOrderType = diyArbitrageContract.AllOrderType;
                    _diyArbitrageContractVM.InitiativeFollow = diyArbitrageContract.InitiativeFollowType;
                    _diyArbitrageContractVM.UnInitiativeFollow = diyArbitrageContract.UnInitiativeFollowType;
                    // sendOrderArg
                    if (diyArbitrageContract.SendOrderArgList != null)
                    {
                        foreach (var orderArg in diyArbitrageContract.SendOrderArgList)
                        {
                            // Expected and selected sides both start as the saved side, so
                            // DirectionComboBox_SelectionChanged raises no warning for saved
                            // values.
                            var orderArgvm = new DiyArbitrageSendOrderArgVM()
                            {
                                Security = new Security(orderArg.Leg.MarketStr, orderArg.Leg.CodeStr),
                                HedgeFlag = orderArg.HedgeFlag,
                                Command = orderArg.OrderCommand,
                                ExpectedOrderSide = orderArg.OrderSide,
                                SelectedOrderSide = orderArg.OrderSide,
                                Volume = orderArg.Quantity,
                                IsCalculate = orderArg.IsCalculate,
                                IsInitiative = orderArg.IsInitiative
                            };
                            // 主动腿切主动单不可颠倒单
                            if (orderArgvm.IsInitiative)
                            {
                                orderArgvm.IsCalculate = false;
                            }
                            // Order matters here. A security matched by IsNeedFilterSecurity is
                            // forced to IsCalculate true even if it is also the initiative leg,
                            // overriding the false set just above.
                            if (SecurityHelper.IsNeedFilterSecurity(orderArgvm.Security))
                            {
                                orderArgvm.IsCalculate = true;
                            }
                            this._diyArbitrageContractVM.SendOrderArgList.Add(orderArgvm);
                        }
                    }

                    // Legs are rebuilt from the saved formula text. Filtered securities get an
                    // order argument above but no entry in LegDic.
                    var parseInfo = new DiyArbitrageParseInfo(diyArbitrageContract.Detail);
                    foreach (var leg in parseInfo.GetDistinctSecurities())
                    {
                        if (!SecurityHelper.IsNeedFilterSecurity(leg))
                        {
                            this._diyArbitrageContractVM.LegDic.Add(await this.GetLegSecurity(leg));
                        }
                    }
                    // Converted separately through GetLegSecurity, so its display text follows the
                    // same option rule as the LegDic entries.
                    if (diyArbitrageContract.InitiativeLeg != null)
                    {
                        this._diyArbitrageContractVM.InitiativeLeg = await this.GetLegSecurity(diyArbitrageContract.InitiativeLeg.GetSecurity());
                    }
                }

            }

            this.DataContext = _diyArbitrageContractVM;
        }

        /// <summary>
        /// Security 转换 leg
        /// </summary>
        /// <param name="security"></param>
        private async Task<DiyLeg> GetLegSecurity(Security security)
        {
            // Market and code become strings, and the display text is the code. For option
            // markets, the display text is replaced by the code fetched asynchronously from
            // StockNameCache.
            var legSecurity = new DiyLeg() { MarketStr = security.Market.ToString(), CodeStr = security.Code.ToString(), DisplayStr = security.Code.ToString() };
            if (security.Market.IsOption())
            {
                legSecurity.DisplayStr = await StockNameCache.Instance.AsyncGetOptionCodeByKey(security);
            }

            return legSecurity;
        }

        // 加载数据
        private async Task LoadDataAsync()
        {
            // Runs for Modify only. It fetches the saved contract, shows its name, rebuilds one
            // chip per parsed formula item and selects the saved decimals. For Add nothing is
            // loaded and the box keeps index 0.
            if (this._operation == DiyArbitrageOperation.Modify)
            {
                ArbitrageContract arbitrage = await DiyArbitrageContractManager.GetDiyArbitrageInfo(this._security);
                this._tbName.Text = arbitrage.Name;
                var parseInfo = new DiyArbitrageParseInfo(arbitrage.Detail);
                foreach (var expItem in parseInfo.GetItems())
                {
                    // The flag is raised around each insertion, so TbExp_TextChanged ignores the
                    // chip being added.
                    this._isTextChanging = true;
                    var item = this.GetExpressionItemControl(expItem.Content, expItem.ItemType, expItem.Security);
                    InlineUIContainer container = new InlineUIContainer(item) { BaselineAlignment = BaselineAlignment.Center };
                    this._paExp.Inlines.Add(container);
                    this._isTextChanging = false;
                }

                // A saved digit count missing from the list falls back to index 0. E.g. Digits 2
                // selects "2" at index 3, while Digits 12 selects index 0. Confirm always stores a
                // number, even for the first entry, so a reopened contract shows that number.
                int index = 0;
                if (this._priceDiffList.Contains(arbitrage.Digits.ToString()))
                    index = this._priceDiffList.IndexOf(arbitrage.Digits.ToString());
                this._cbPriceDiff.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 校验名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private ResultInfo ValidateName(string name)
        {
            // The checks run in sequence and each failure overwrites ErrorMsg, so the last failing
            // rule is the one reported. E.g. a 25-character name containing a space shows the
            // special-character message. Every failure sets ErrorNo to -1.
            ResultInfo result = new ResultInfo();
            if (string.IsNullOrEmpty(name))
            {
                result.ErrorMsg = "名称不能为空";
                result.ErrorNo = -1;
            }

            // Length counts UTF-16 code units, so each Chinese character counts as one of the 20.
            if (name.Length > 20)
            {
                result.ErrorMsg = "名称不能超过20个字符";
                result.ErrorNo = -1;
            }

            // Uses the same list as the typing filter. This check also catches characters that
            // bypassed PreviewTextInput, for example pasted text.
            var invalidChars = name.ToCharArray().Intersect(_nameUnvalidCollection);
            if (invalidChars.Any())
            {
                result.ErrorMsg = "名称不能含有特殊字符";
                result.ErrorNo = -1;
            }

            return result;
        }

        /// <summary>
        /// 整理公式
        /// </summary>
        private void FormatExpression()
        {
            // Works on a copy of the inline list because chips are inserted into Inlines during
            // the loop.
            var inlines = this._paExp.Inlines.ToList();
            foreach (Inline inline in inlines)
            {
                if (!(inline is Run runItem))
                    continue;

                string text = runItem.Text;
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }

                var comparedCaretPositionEditEnd = runItem.ContentEnd.CompareTo(this._tbExp.CaretPosition);
                var comparedCaretPositionEditStart = runItem.ContentStart.CompareTo(this._tbExp.CaretPosition);

                UIElement item;
                // The whole run text must be a single operator or a parsable number. E.g. "+"
                // becomes an Operator chip and "2.5" a Coefficient chip, while "ab" or "2+" is
                // left as a Run, which GetFormatExpression ignores.
                if (this.IsOperator(text))
                {
                    item = this.GetExpressionItemControl(text, ExpItemType.Operator);
                }
                else if (double.TryParse(text, out _))
                {
                    item = this.GetExpressionItemControl(text, ExpItemType.Coefficient);
                }
                else
                {
                    continue;
                }
                // The chip goes before the run and the run is emptied, not removed. The flag keeps
                // the resulting TextChanged from reprocessing the edit.
                this._isTextChanging = true;
                InlineUIContainer container = new InlineUIContainer(item) { BaselineAlignment = BaselineAlignment.Center };
                this._paExp.Inlines.InsertBefore(inline, container);
                runItem.Text = string.Empty;
                this._isTextChanging = false;
            }
        }

        /// <summary>
        /// 获取格式化表达式
        /// </summary>
        /// <returns></returns>
        private DiyArbitrageParseInfo GetFormatExpression()
        {
            // Turns the formula chips into a DiyArbitrageParseInfo in display order, then attaches
            // signed volumes taken from the order arguments.
            DiyArbitrageParseInfo parseInfo = new DiyArbitrageParseInfo();

            // 解析公式项
            int i = 0;
            // i counts every inline, Runs included, but a leading "+" chip skips the increment.
            // The leading-sign rules therefore apply to the first inline and to any chip that
            // follows leading "+" chips. E.g. chips "-", A, "+", B give the items -1, *, A, +, B.
            foreach (var inline in this._paExp.Inlines)
            {
                if (inline is InlineUIContainer container && container.Child is ExpressionItemControl exp)
                {
                    if (i == 0 && exp.ItemType == ExpItemType.Operator)
                    {
                        if (exp.Text == "-")
                        {
                            var arg = new ExpItemInfo
                            {
                                ItemType = ExpItemType.Coefficient,
                                Content = "-1"
                            };
                            parseInfo.AddItem(arg);

                            var arg1 = new ExpItemInfo
                            {
                                ItemType = ExpItemType.Operator,
                                Content = "*"
                            };
                            parseInfo.AddItem(arg1);
                        }
                        else if (exp.Text == "+")
                        {
                            continue;
                        }
                        else if (exp.Text == "(")
                        {
                            ExpItemInfo item = new ExpItemInfo
                            {
                                ItemType = exp.ItemType,
                                Content = exp.Text,
                                Security = exp.Security
                            };
                            parseInfo.AddItem(item);
                        }
                        else
                        {
                            // Any other leading operator, such as "*" or ")", returns at once with
                            // nothing parsed and no volume dictionary. ValidateExpression then
                            // rejects it for having fewer than two distinct legs.
                            return parseInfo;
                        }
                    }
                    else
                    {
                        ExpItemInfo item = new ExpItemInfo
                        {
                            ItemType = exp.ItemType,
                            Content = exp.Text,
                            Security = exp.Security
                        };
                        parseInfo.AddItem(item);
                    }
                }

                i++;
            }

            // 更新陪比字典
            var dic = new Dictionary<Security, int>();
            // Volumes are signed by side: a Buy leg with volume 2 maps to 2, and a Sell leg with
            // volume 3 maps to -3.
            foreach (var arg in this._diyArbitrageContractVM.SendOrderArgList)
            {
                // Indexer assignment, so a security listed twice keeps the later value instead of
                // throwing.
                dic[arg.Security] = arg.SelectedOrderSide == OrderSide.Buy ? arg.Volume : -1 * arg.Volume;
            }
            parseInfo.UpdatePeibiDic(dic);

            return parseInfo;
        }

        /// <summary>
        /// 校验公式
        /// </summary>
        /// <returns></returns>
        private ResultInfo ValidateExpression(DiyArbitrageParseInfo parseInfo)
        {
            // Checks run in this order: null parse, more than six legs, fewer than two distinct
            // legs, empty prefix request, unbalanced parentheses, too few operators, then numeric
            // evaluation. Every failure returns -1. The two leg-count cases have their own
            // messages; all other failures and any exception, which is also logged, use the
            // formula error.
            try
            {
                ResultInfo outRet;
                if (parseInfo == null)
                {
                    outRet = new ResultInfo(-1, MSG_ERROR_EXP);
                    return outRet;
                }

                var legList = parseInfo.GetAllSecurities();
                // The upper limit counts GetAllSecurities, while the lower limit below uses
                // GetDistinctSecurities.
                if (legList.Count > 6)
                {
                    outRet = new ResultInfo(-1, MSG_LEG_UP_LIMIT);
                    return outRet;
                }

                // 计算公式中的元素个数
                var distinctLegList = parseInfo.GetDistinctSecurities();
                if (distinctLegList.Count < 2)
                {
                    outRet = new ResultInfo(-1, MSG_LEG_LOW_LIMIT);
                    return outRet;
                }

                // Every distinct leg gets a price of 1 before the infix text is requested, so the
                // evaluation below does not depend on live quotes.
                foreach (var item in distinctLegList)
                {
                    parseInfo.AddSecurityPrice(item, 1);
                }

                parseInfo.TryGetPriceInfixExp(out var infixExp);

                // An empty prefix request means the parse info could not build a request string,
                // and the formula is rejected.
                var prefixRequestArg = parseInfo.GetPrefixRequestArg();
                if (string.IsNullOrEmpty(prefixRequestArg))
                {
                    outRet = new ResultInfo(-1, MSG_ERROR_EXP);
                    return outRet;
                }

                // 利用字符栈校验表达式中的括号是否匹配
                var st = new Stack<char>();
                // A ')' with nothing open fails at once, and anything still open after the scan
                // fails as well. E.g. "(1+1))" fails at its last character, and "((1+1)" fails
                // after the loop.
                foreach (var c in infixExp)
                {
                    if (c == '(')
                    {
                        st.Push(c);
                    }
                    else if (c == ')')
                    {
                        if (st.Any())
                        {
                            st.Pop();
                        }
                        else
                        {
                            outRet = new ResultInfo(-1, MSG_ERROR_EXP);
                            return outRet;
                        }
                    }
                }

                if (st.Any())
                {
                    outRet = new ResultInfo(-1, MSG_ERROR_EXP);
                    return outRet;
                }

                // 校验计算项数量和运算符数量，防止部分运算符遗漏
                var expItems = parseInfo.GetItems();
                // Parentheses are Operator items, so they count here. E.g. items A, B, "-", C give
                // one operator for three terms and fail (1 < 2), while A, "-", B, "+", C pass with
                // 2 operators.
                int operatorCount = expItems.FindAll(r => r.ItemType == ExpItemType.Operator).Count;
                int numCount = expItems.FindAll(r => r.ItemType != ExpItemType.Operator).Count;
                if (operatorCount < numCount - 1)
                {
                    outRet = new ResultInfo(-1, MSG_ERROR_EXP);
                    return outRet;
                }

                // DataTable.Compute evaluates the arithmetic string. A null or non-numeric result
                // fails, and an expression it cannot evaluate throws into the catch below.
                DataTable dt = new DataTable();

                double ret;
                if (!double.TryParse(dt.Compute(infixExp, "")?.ToString(), out ret))
                {
                    outRet = new ResultInfo(-1, MSG_ERROR_EXP);
                    return outRet;
                }

                outRet = new ResultInfo(0, "ok");
                return outRet;
            }
            catch (Exception e)
            {
                APMLogger.AddQuoteExceptionAndLocal(e, "DiyArbitrageEditControl.ValidateExpression", "");
                var result = new ResultInfo(-1, MSG_ERROR_EXP);
                return result;
            }
        }

        /// <summary>
        /// Returns the selected digit count. For the non-numeric first entry, it returns the
        /// largest decimal count among the formula's security items instead; e.g. legs with 1 and 2
        /// decimals give 2, and no securities give 0.
        /// </summary>
        private uint GetDecimalDigits(DiyArbitrageParseInfo parseInfo)
        {
            // 获取小数位数
            if (uint.TryParse(this._cbPriceDiff.SelectedValue.ToString(), out uint digits))
            {
                return digits;
            }
            else
            {
                uint tmpDigits = 0;
                var securityItems = parseInfo.GetItems().Where(r => r.ItemType == ExpItemType.Security).Select(r => r.Security);
                foreach (var item in securityItems)
                {
                    uint decimalDigits = CodeDecimalHelper.GetCodeDecimal(item);
                    tmpDigits = Math.Max(tmpDigits, decimalDigits);
                }
                return tmpDigits;
            }
        }

        /// <summary>
        /// Searches for the typed key and replaces the popup list with the results. Both steps
        /// finish before TbExp_TextChanged opens the popup.
        /// </summary>
        public async Task UpdateResultAsync(string queryKey)
        {
            List<CodeListItem> list = await this.RequestResultAsync(queryKey);
            this.FillResult(list);
        }

        /// <summary>
        /// Queries the local name cache and the server. The server query drops every "&amp;" from
        /// the key; the local query uses the key as given.
        /// </summary>
        private async Task<List<CodeListItem>> RequestResultAsync(string queryKey)
        {
            DataTable dt = await StockNameCache.Instance.AsyncQueryByKey(queryKey);

            var responseV2 = queryKey.Contains("&") ?
                await NewProtocol.DataCenter.RequestQuerySecuritiesV2(queryKey.Replace("&", "")) : await NewProtocol.DataCenter.RequestQuerySecuritiesV2(queryKey);

            // Local rows come first. A server item is added only if no local row has the same
            // market and code, and only if its market is a pro-order future or option market.
            List<CodeListItem> allNeedShowItems = new List<CodeListItem>();
            List<CodeListItem> listDb = this.GetResultFromDBstock(dt);
            allNeedShowItems.AddRange(listDb);

            CodeListReplyData reply_data = new CodeListReplyData(responseV2);
            foreach (CodeListItem option in reply_data.data)
            {
                bool isInclude = false;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["MARKET"].ToString().Equals(option.market_str)
                        && dr["CODE"].ToString().Equals(option.code))
                    {
                        isInclude = true;
                        break;
                    }
                }
                if (isInclude)
                {
                    continue;
                }

                var market = Market.Parse(option.market_str);
                if (market.IsProOrderFuture() || market.IsProOrderOption())
                {
                    allNeedShowItems.Add(option);
                }
            }
            // OrderBy is stable, so items of equal rank keep their local-first order.
            allNeedShowItems = allNeedShowItems.OrderBy(a => this.CalculateSort(a, queryKey)).ToList();
            return allNeedShowItems;
        }

        private void FillResult(List<CodeListItem> allNeedShowItems)
        {
            // Rebuilt from scratch on every search.
            this._listBoxResult.Items.Clear();
            foreach (CodeListItem item in allNeedShowItems)
            {
                // Result items are not focusable, so keyboard focus stays in the formula box while
                // the arrow keys move the selection.
                var resultItem = new DiyArbitrageElfItem() { CodeItem = item, Focusable = false };
                resultItem.SetBackgroundKey(BrushKeys.Transparent);
                // handledEventsToo is true, so the click still reaches OnItemMouseLeftButtonDown
                // when an inner element has already handled the event.
                resultItem.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnItemMouseLeftButtonDown), true);
                ListBoxItem stocksItem = new ListBoxItem
                {
                    Content = resultItem,
                    BorderThickness = new Thickness(0)
                };
                this._listBoxResult.Items.Add(stocksItem);
            }

            // The first result is preselected so Enter works at once. An empty list shows the
            // no-result text instead of the list.
            this._listBoxResult.SelectedIndex = 0;
            if (this._listBoxResult.Items.Count > 0)
            {
                this._txtNoResult.Visibility = Visibility.Collapsed;
                this._listBoxResult.Visibility = Visibility.Visible;
            }
            else
            {
                this._txtNoResult.Visibility = Visibility.Visible;
                this._listBoxResult.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each cache row's CODE is passed twice, as the code and as the fourth constructor
        /// argument.
        /// </summary>
        private List<CodeListItem> GetResultFromDBstock(DataTable dt)
        {
            List<CodeListItem> list = new List<CodeListItem>();
            foreach (DataRow dr in dt.Rows)
            {
                CodeListItem item = new CodeListItem(dr["MARKET"].ToString(), dr["CODE"].ToString(), dr["NAME"].ToString(), dr["CODE"].ToString());
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 计算匹配项在下拉结果中的位置
        /// </summary>
        /// <param name="codeListItem"></param>
        /// <param name="queryKey"></param>
        /// <returns></returns>
        private int CalculateSort(CodeListItem codeListItem, string queryKey)
        {
            // Lower values sort first, and the first matching test wins. An exact code match,
            // ignoring case, is -1; then index futures 1, China futures 2, arbitrage markets 3,
            // options 4, foreign exchange 5, other foreign markets 6, the listed US and off
            // markets 8, and anything else int.MaxValue.
            if (string.Compare(codeListItem.code, queryKey, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return -1;
            }

            if (codeListItem.Market == Markets.IndexFuture)
            {
                return 1;
            }

            if (codeListItem.Market.IsChinaFutures())
            {
                return 2;
            }

            if (codeListItem.Market.IsArbitrageMarket())
            {
                return 3;
            }

            if (codeListItem.Market.IsOption())
            {
                return 4;
            }

            if (codeListItem.Market.IsForeignExchange())
            {
                return 5;
            }

            if (codeListItem.Market.IsOneOfForeign())
            {
                return 6;
            }

            if (codeListItem.Market.IsOneOf(Markets.USHA, Markets.USZA, Markets.USTM, Markets.USHT,
                Markets.StockOff))
            {
                return 8;
            }

            return int.MaxValue;
        }

        private string GetQueryText()
        {
            // Returns the text of the Run under the caret, or empty when no non-empty Run holds
            // the caret.
            var run = this.GetCaretPositionRun();
            if (run != null)
                return run.Text;

            return string.Empty;
        }

        private Run GetCaretPositionRun()
        {
            // Only non-empty Runs are tested. A run matches when the caret lies anywhere from its
            // start to its end inclusive, and the first match in document order wins.
            List<Run> runInlines = this._paExp.Inlines.Where(run => run is Run).Cast<Run>().ToList();
            foreach (Run run in runInlines)
            {
                string text = run.Text;
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                var comparedEnd = run.ContentEnd.CompareTo(this._tbExp.CaretPosition);
                var comparedStart = run.ContentStart.CompareTo(this._tbExp.CaretPosition);
                if (comparedStart <= 0 && comparedEnd >= 0)
                {
                    return run;
                }

            }
            return null;
        }

        /// <summary>
        /// 判断是否为运算符
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool IsOperator(string c)
        {
            // Exact match against _operatorSet, so "+" is an operator but "+-" and " +" are not.
            return this._operatorSet.Contains(c);
        }

        private void ShowTip(string title, string iconKey)
        {
            // A short, self-closing tip window shown without an owner.
            var vm = new MessageTipWindowViewModel() { Title = title, IconGeometryKey = iconKey, IsAutoClose = true };
            MessageTipWindow window = new MessageTipWindow(MessageTipWindowType.PromptShort, vm);
            window.Show();
        }

        private void SetExpWaterMarkVisibility()
        {
            // Starts visible and is hidden as soon as the loop meets a non-empty Run or any chip.
            // It stays visible only when every inline is an empty Run or there are none.
            this.txtExpWaterMark.Visibility = Visibility.Visible;
            if (this._paExp.Inlines.Any())
            {
                foreach (var inline in this._paExp.Inlines)
                {
                    if (inline is Run run)
                    {
                        string text = run.Text;
                        if (!string.IsNullOrEmpty(text))
                        {
                            this.txtExpWaterMark.Visibility = Visibility.Hidden;
                            return;
                        }
                    }
                    else
                    {
                        this.txtExpWaterMark.Visibility = Visibility.Hidden;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Closes the popup and replaces the run under the caret with a security chip; option legs
        /// show the code from StockNameCache. The legs are rebuilt after insertion, and the flag
        /// stays raised until that rebuild finishes.
        /// </summary>
        private async Task OnResultItemClick(DiyArbitrageElfItem elfItem)
        {
            this._elfPopup.IsOpen = false;
            Security security = new Security(elfItem.CodeItem.market_str, elfItem.CodeItem.code);
            // A result that does not form a valid security is dropped after the popup has closed,
            // leaving the typed text in place.
            if (Security.IsNullOrBad(security))
            {
                return;
            }

            // Uses the same caret test as GetCaretPositionRun. If the caret is on no non-empty
            // run, nothing is inserted.
            List<Run> runInlines = this._paExp.Inlines.Where(run => run is Run).Cast<Run>().ToList();
            foreach (Run run in runInlines)
            {
                string text = run.Text;
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                var comparedEnd = run.ContentEnd.CompareTo(this._tbExp.CaretPosition);
                var comparedStart = run.ContentStart.CompareTo(this._tbExp.CaretPosition);
                if (comparedStart <= 0 && comparedEnd >= 0)
                {
                    this._isTextChanging = true;
                    var content = security.Code.ToString();
                    if (security.Market.IsOption())
                    {
                        content = await StockNameCache.Instance.AsyncGetOptionCodeByKey(security);
                    }
                    var item = this.GetExpressionItemControl(content, ExpItemType.Security, security);
                    InlineUIContainer container = new InlineUIContainer(item) { BaselineAlignment = BaselineAlignment.Center };
                    // The chip goes before the run and the run is emptied, matching the pattern
                    // used by FormatExpression.
                    this._paExp.Inlines.InsertBefore(run, container);
                    run.Text = string.Empty;
                    await this.UpdateSymbolItems();
                    this._isTextChanging = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Every chip is an ExpressionItemControl. Security is set only for security chips and
        /// stays null for operators and coefficients.
        /// </summary>
        private UIElement GetExpressionItemControl(string content, ExpItemType itemType, Security security = null)
        {
            var item = new ExpressionItemControl() { Text = content, ItemType = itemType, Security = security };
            return item;
        }

        /// <summary>
        /// 更新表达式计算项合约集合
        /// </summary>
        /// <returns></returns>
        private async Task UpdateSymbolItems(DiyArbitrageParseInfo parseInfo = null)
        {
            // Rebuilds SendOrderArgList and LegDic from the formula. Old arguments are saved
            // first, so a security still present keeps its IsCalculate and Volume. A new security
            // takes its volume from the peibi dictionary and its IsCalculate from
            // IsNeedFilterSecurity.
            if (this._diyArbitrageContractVM == null)
            {
                return;
            }
            using (await this._asyncLock.LockAsync())
            {
                this._diyArbitrageContractVM.LegDic.Clear();

                List<DiyArbitrageSendOrderArgVM> tmpList = new List<DiyArbitrageSendOrderArgVM>();
                tmpList.AddRange(this._diyArbitrageContractVM.SendOrderArgList);

                // The list is cleared before GetFormatExpression runs, so when no parseInfo is
                // passed, the volume dictionary built inside it comes from an empty list.
                this._diyArbitrageContractVM.SendOrderArgList.Clear();

                if (parseInfo == null)
                {
                    parseInfo = this.GetFormatExpression();
                }

                var securities = parseInfo.GetDistinctSecurities();

                if (securities.Any())
                {
                    var peibiDic = parseInfo.GetPeibiDic();
                    for (int i = 0; i < securities.Count; i++)
                    {
                        var security = securities[i];
                        var argVM = new DiyArbitrageSendOrderArgVM
                        {
                            Security = security,
                            DisplayStr = security.Code.ToString(),
                        };
                        if (security.Market.IsOption())
                        {
                            argVM.DisplayStr = await StockNameCache.Instance.AsyncGetOptionCodeByKey(security);
                        }
                        // Both sides follow the sign, e.g. -3 gives Sell. A side the user changed
                        // earlier is therefore reset on every rebuild, while the volume is kept.
                        argVM.SelectedOrderSide = peibiDic[security] > 0 ? OrderSide.Buy : OrderSide.Sell;
                        argVM.ExpectedOrderSide = peibiDic[security] > 0 ? OrderSide.Buy : OrderSide.Sell;

                        var oldArgVM = tmpList.Where(r => r.Security == security).FirstOrDefault();
                        argVM.IsCalculate = oldArgVM == null ? SecurityHelper.IsNeedFilterSecurity(security) : oldArgVM.IsCalculate;
                        argVM.Volume = oldArgVM == null ? Math.Abs(peibiDic[security]) : oldArgVM.Volume;
                        this._diyArbitrageContractVM.SendOrderArgList.Add(argVM);

                        // Filtered securities get an order argument but no leg entry.
                        if (!SecurityHelper.IsNeedFilterSecurity(security))
                        {
                            this._diyArbitrageContractVM.LegDic.Add(await this.GetLegSecurity(security));

                            // 更新主动腿
                            if (this._diyArbitrageContractVM.LegDic.Count == 1 && this._diyArbitrageContractVM.SelectedStrategy == ArbitrageTradeStrategy.Initiative)
                            {
                                // With the Initiative strategy, every rebuild makes the first
                                // unfiltered leg the initiative leg and marks its argument as
                                // initiative.
                                this._diyArbitrageContractVM.InitiativeLeg = this._diyArbitrageContractVM.LegDic.First();
                                argVM.IsInitiative = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the request. Prefix expression, name, digits and strategy are always set. With
        /// Concurrent, only AllOrderType is set, to FAK, and the other trade settings keep the
        /// argument's defaults. Every order argument is copied, and IsInitiative is true only for
        /// the security equal to the initiative leg.
        /// </summary>
        private AddArbitrageContractArg GetAddArbitrageContractArg(DiyArbitrageParseInfo parseInfo, string contractName, uint digits)
        {
            var addArg = new AddArbitrageContractArg
            {
                PrefixExpression = parseInfo.GetPrefixRequestArg(),
                Name = contractName,
                Digits = digits,
                Strategy = _diyArbitrageContractVM.SelectedStrategy
            };

            if (this._diyArbitrageContractVM.SelectedStrategy == ArbitrageTradeStrategy.Concurrent)
            {
                addArg.AllOrderType = OrderType.FAK;
            }
            else
            {
                addArg.AllOrderType = _diyArbitrageContractVM.AllOrderType;
                addArg.InitiativeOrderType = _diyArbitrageContractVM.InitiativeOrderType;
                addArg.InitiativeFollowType = _diyArbitrageContractVM.InitiativeFollow;
                addArg.UnInitiativeFollowType = _diyArbitrageContractVM.UnInitiativeFollow;
                addArg.IsRiskManagementOpen = _diyArbitrageContractVM.IsRiskAttach;
                addArg.FollowTickAmount = this._diyArbitrageContractVM.FollowTickAmount;
                addArg.FollowCount = this._diyArbitrageContractVM.FollowCount;
                addArg.InitiativeLeg = _diyArbitrageContractVM.InitiativeLeg;
            }

            addArg.SendOrderArgList = new List<DiyArbitrageLegArg>();

            foreach (DiyArbitrageSendOrderArgVM arg in this._diyArbitrageContractVM.SendOrderArgList)
            {
                var leg = new DiyArbitrageLegArg
                {
                    Leg = new DiyLeg(arg.Security.Market.ToString(), arg.Security.Code.ToString()),
                    HedgeFlag = arg.HedgeFlag,
                    OrderCommand = arg.Command,
                    OrderSide = arg.SelectedOrderSide,
                    Quantity = arg.Volume,
                    IsCalculate = arg.IsCalculate,
                    IsInitiative = arg.Security == _diyArbitrageContractVM.InitiativeLeg?.GetSecurity()
                };
                addArg.SendOrderArgList.Add(leg);
            }

            return addArg;
        }

        /// <summary>
        /// Locking swaps the two icons and disables the name box, formula box and add icon. It does
        /// not touch the strategy or leg panels, which the constructor handles separately.
        /// </summary>
        private void SetLockState(bool isLock)
        {
            this._isLock = isLock;
            if (isLock)
            {
                this._iconUnLock.Visibility = Visibility.Collapsed;
                this._iconLock.Visibility = Visibility.Visible;
                this._tbName.IsEnabled = false;
                this._tbExp.IsEnabled = false;
                this._iconAdd.IsEnabled = false;
            }
            else
            {
                this._iconUnLock.Visibility = Visibility.Visible;
                this._iconLock.Visibility = Visibility.Collapsed;
                this._tbName.IsEnabled = true;
                this._tbExp.IsEnabled = true;
                this._iconAdd.IsEnabled = true;
            }
        }

        /// <summary>
        /// The initiative leg's command follows its order type: FAK gives Market and any other type
        /// gives Limit. Every other leg gets Limit. Nothing happens before the view model exists.
        /// </summary>
        private void UpdateOrderCommand()
        {
            if (this._diyArbitrageContractVM == null)
                return;

            foreach (DiyArbitrageSendOrderArgVM argVM in this._diyArbitrageContractVM.SendOrderArgList)
            {
                if (argVM.Security == this._diyArbitrageContractVM.InitiativeLeg?.GetSecurity())
                {
                    OrderCommand command = this._diyArbitrageContractVM.InitiativeOrderType == OrderType.FAK ?
                        OrderCommand.Market : OrderCommand.Limit;
                    argVM.Command = command;
                }
                else
                {
                    argVM.Command = OrderCommand.Limit;
                }
            }
        }

        /// <summary>
        /// Applies only to Modify. It compares the new prefix request with the saved Detail string
        /// and asks for confirmation when they differ. Any dialog result other than Confirmed
        /// cancels; Add always passes.
        /// </summary>
        private bool IsConfirmModifyExp(DiyArbitrageParseInfo newParseInfo)
        {
            if (this._operation == DiyArbitrageOperation.Modify)
            {
                var oldParseInfo = DiyArbitrageContractManager.TryGetDiyArbitrageInfo(this._security);
                // 真实公式变化
                if (newParseInfo.GetPrefixRequestArg() != oldParseInfo.Detail)
                {
                    var vm = new DialogWindowViewModel() { Title = "套利表达式已修改", ContentText = "修改套利表达式会删除此配对相关的自定义套利下单任务以及套利持仓配对，确定保存修改内容？", LeftButtonText = "确认修改" };
                    var dlg = new DialogWindow(DialogWindowType.Completely, vm);
                    var ret = dlg.ShowDialog();
                    if (ret != StandardDialogResult.Confirmed)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 更新主动腿报单方式的TIP说明
        /// </summary>
        private void UpdateInitiativeToolTip()
        {
            // The icon starts hidden. It is shown for GFD or GFD7 only with PartialFillNoFollow,
            // and always for FAK, whose text depends on the follow type. Other order types leave
            // it hidden.
            if (this._diyArbitrageContractVM == null) return;

            this._iconInitiativeFollowType.Visibility = Visibility.Collapsed;
            if (this._diyArbitrageContractVM.InitiativeOrderType == OrderType.GFD)
            {
                if (this._diyArbitrageContractVM.InitiativeFollow == InitiativeFollowType.PartialFillNoFollow)
                {
                    this._iconInitiativeFollowType.Visibility = Visibility.Visible;
                    this._iconInitiativeFollowType.ToolTip = new TextBlock() { Text = "GFD指令下单，部分成交时，剩余部分撤单后，按照排队价重新挂单。", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
                }
            }

            if (this._diyArbitrageContractVM.InitiativeOrderType == OrderType.GFD7)
            {
                if (this._diyArbitrageContractVM.InitiativeFollow == InitiativeFollowType.PartialFillNoFollow)
                {
                    this._iconInitiativeFollowType.Visibility = Visibility.Visible;
                    this._iconInitiativeFollowType.ToolTip = new TextBlock() { Text = "GFD指令下单，部分成交时，剩余部分撤单后，按照排队价重新挂单，这种情况可能会造成多次撤单。", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
                }
            }

            if (this._diyArbitrageContractVM.InitiativeOrderType == OrderType.FAK)
            {
                this._iconInitiativeFollowType.Visibility = Visibility.Visible;
                if (this._diyArbitrageContractVM.InitiativeFollow == InitiativeFollowType.PartialFillNoFollow)
                {
                    this._iconInitiativeFollowType.ToolTip = new TextBlock() { Text = "使用FAK指令，根据套利组合盘口数量进行报单。部分成交时剩余部分不追单，等待下一次价差满足时再继续挂单。", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
                }
                else if (this._diyArbitrageContractVM.InitiativeFollow == InitiativeFollowType.PartialFillFollow)
                {
                    this._iconInitiativeFollowType.ToolTip = new TextBlock() { Text = "使用FAK指令，根据套利组合盘口数量进行报单。部分成交时立即追单，追单次数可由用户进行设置。", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
                }
                else
                {
                    this._iconInitiativeFollowType.ToolTip = new TextBlock() { Text = "使用FAK指令，不考虑盘口组合数量直接将用户所填数量全部一次性报单。", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
                }
            }
        }

        /// <summary>
        /// Picks the non-initiative tooltip for Follow, for FollowConditionally, or a third text
        /// for any other value. The icon's visibility is left unchanged.
        /// </summary>
        private void UpdateUnInitiativeToolTip()
        {
            if (this._diyArbitrageContractVM == null) return;

            if (this._diyArbitrageContractVM.UnInitiativeFollow == UnInitiativeFollowType.Follow)
            {
                this._iconUnInitiativeFollowType.ToolTip = new TextBlock() { Text = "非主动腿合约使用对手价报单未成交时，立即根据之前的委托价格超价挂单，未成交立即撤单反复超价挂单，直到成交为止。追单次数可由用户进行设置。", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
            }
            else if (this._diyArbitrageContractVM.UnInitiativeFollow == UnInitiativeFollowType.FollowConditionally)
            {
                this._iconUnInitiativeFollowType.ToolTip = new TextBlock() { Text = "非主动腿合约未成交时，报单保持不变，若对手盘朝不利的方向偏移指定个TICK(用户设定)，则立即撤单，按照\"立即追单\"方式进行委托。追单次数可由用户进行设置。支持叠加时间条件撤单保护。", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
            }
            else
            {
                this._iconUnInitiativeFollowType.ToolTip = new TextBlock() { Text = "非主动腿合约未成交，则不予处理。支持完全的风险控制附加策略", MaxWidth = 400, TextWrapping = TextWrapping.Wrap };
            }
        }

        /// <summary>
        /// Shows the lock hint under the formula title for two seconds, only while locked. A click
        /// while the hint is open returns at once, so repeated clicks do not extend the two
        /// seconds.
        /// </summary>
        private async void ShowLockTipAsync()
        {
            if (!this._isLock)
            {
                return;
            }

            if (this._popLock == null)
            {
                TextBlock textBlock = new TextBlock()
                {
                    Text = "公式已锁定，请解锁后编辑",
                    VerticalAlignment = VerticalAlignment.Center,
                };
                textBlock.SetForegroundKey(BrushKeys.Gray9);
                textBlock.SetFontSizeKey(FontKeys.Small);

                HornTipContainer mainGrid = new HornTipContainer(textBlock, 190, new Thickness(28, 0, 0, 0));
                this._popLock = new Popup();
                this._popLock.AllowsTransparency = true;
                this._popLock.Child = mainGrid;
                this._popLock.Placement = PlacementMode.Bottom;
                this._popLock.PlacementTarget = this._txtExpTitle;
            }

            if (this._popLock.IsOpen)
            {
                return;
            }

            if (!this._popLock.IsOpen)
            {
                this._popLock.IsOpen = true;
                await Task.Delay(2000);
                this._popLock.IsOpen = false;
            }
        }

        /// <summary>
        /// Opens the instruction window modally, centred on the owner. It is used on first use of
        /// the editor and by the help icon.
        /// </summary>
        private static void OpenInstructionWin(Window owner)
        {
            var control = new DiyArbitrageInstruction();
            var dlg = new BusinessWindow(control, BottomBarType.OkCustom) { Title = "自定义套利使用说明" };
            dlg.Owner = owner;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
        }

        /// <summary>
        /// Marks the whole input handled if any character is in the name list. E.g. a composition
        /// "a@" is dropped entirely, not just the '@'.
        /// </summary>
        private void TbName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            char[] arr = e.Text.ToCharArray();
            foreach (char c in arr)
            {
                if (_nameUnvalidCollection.Contains(c))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The main typing handler, skipped while code is editing. It hides the formula error and
        /// looks at the Run under the caret. A number followed by an operator is split, a lone
        /// operator becomes a chip, and other text starts a search and opens the popup.
        /// </summary>
        private async void TbExp_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this._paExp == null)
                return;

            try
            {
                if (this._isTextChanging)
                {
                    return;
                }

                this._txtExpErrorMsg.Visibility = Visibility.Collapsed;
                this.SetExpWaterMarkVisibility();
                string text = this.GetQueryText();
                if (string.IsNullOrEmpty(text))
                {
                    this._elfPopup.IsOpen = false;
                    return;
                }

                // E.g. the run "12+": "12" becomes a Coefficient chip, the run keeps "+", and the
                // next block turns that into an Operator chip. A non-numeric prefix such as "ab+"
                // stays as typed and is searched.
                if (text.Length > 1 && this.IsOperator(text.Last().ToString()))
                {
                    string preText = text.Substring(0, text.Length - 1);
                    // 数值
                    if (double.TryParse(preText, out double cof))
                    {
                        var run = this.GetCaretPositionRun();
                        if (run != null)
                        {
                            // The flag must stay raised while run.Text changes, or this handler
                            // would run again for its own edit.
                            this._isTextChanging = true;
                            var item1 = this.GetExpressionItemControl(preText, ExpItemType.Coefficient);
                            InlineUIContainer container1 = new InlineUIContainer(item1) { BaselineAlignment = BaselineAlignment.Center };
                            this._paExp.Inlines.InsertBefore(run, container1);

                            text = text.Last().ToString();
                            run.Text = text;
                            this._isTextChanging = false;
                        }
                    }
                }

                if (this.IsOperator(text))
                {
                    var run = this.GetCaretPositionRun();
                    if (run != null)
                    {
                        this._isTextChanging = true;
                        var item1 = this.GetExpressionItemControl(run.Text, ExpItemType.Operator);
                        InlineUIContainer container1 = new InlineUIContainer(item1) { BaselineAlignment = BaselineAlignment.Center };
                        this._paExp.Inlines.InsertBefore(run, container1);

                        run.Text = string.Empty;
                        // Operators change the formula structure, so legs and volumes are rebuilt
                        // before the flag drops.
                        await this.UpdateSymbolItems();
                        this._isTextChanging = false;
                    }
                }
                else
                {
                    // The popup opens after the search even when nothing was found, so the
                    // no-result text can show.
                    await UpdateResultAsync(text);
                    this._elfPopup.IsOpen = true;
                }
            }
            finally
            {
                this.SetExpWaterMarkVisibility();
                // Deleting a chip lowers the inline count; e.g. 5 inlines last time and 4 now
                // triggers a rebuild. Added chips are handled where they are inserted.
                if (this._paExp.Inlines.Count < this._runCount)
                {
                    await UpdateSymbolItems();
                }
                // The finally block also runs for early returns, including those made while the
                // flag is raised, so the count tracks code edits too.
                this._runCount = this._paExp.Inlines.Count;
            }
        }

        /// <summary>
        /// Same rejection rule as the name box, but using the expression list, which allows '.'.
        /// </summary>
        private void TbExp_TextInput(object sender, TextCompositionEventArgs e)
        {
            char[] arr = e.Text.ToCharArray();
            foreach (char c in arr)
            {
                if (_expUnvalidCollection.Contains(c))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Closing and reopening the popup makes it recompute its placement after the formula box
        /// resizes.
        /// </summary>
        private void TbExp_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this._elfPopup.IsOpen)
            {
                this._elfPopup.IsOpen = false;
                this._elfPopup.IsOpen = true;
            }
        }

        /// <summary>
        /// Ctrl+A and Ctrl+V are blocked whenever the box has focus. Arrow keys and Enter act on
        /// the result list only while the popup is open with items.
        /// </summary>
        private void OnTbExpPreviewKeyDown(HotkeyEnum hotkeyEnum, object o, KeyEventArgs e)
        {
            if (!(o is RichTextBoxHotKeyControl tb) || !tb.IsFocused)
            {
                return;
            }

            if (e.Key == Key.A && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;//禁止使用键盘Ctrl+A操作
            }
            if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;//禁止使用键盘Ctrl+V操作
            }

            if (!(this._elfPopup.IsOpen && this._listBoxResult.Items.Count > 0))
            {
                return;
            }

            if (e.Key == Key.Down)
            {
                // Down moves only when something is selected, and Up stops at the first item.
                // Unhandled keys fall through to the box.
                if (this._listBoxResult.SelectedIndex != -1)
                {
                    this._listBoxResult.SelectedIndex++;
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Up)
            {
                if (this._listBoxResult.SelectedIndex > 0)
                {
                    this._listBoxResult.SelectedIndex--;
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Enter)
            {
                // Enter inserts the selected result through OnResultItemClick without awaiting the
                // returned task.
                if (this._listBoxResult.SelectedItem is ListBoxItem item && item.Content is DiyArbitrageElfItem elfItem)
                {
                    this.OnResultItemClick(elfItem);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// A right-click is consumed and the context menu removed, so no edit menu appears over the
        /// formula.
        /// </summary>
        private void TbExp_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
            {
                this._tbExp.ContextMenu = null;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps the selection visible as the arrow keys move it.
        /// </summary>
        private void _listBoxResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._listBoxResult.ScrollIntoView(this._listBoxResult.SelectedItem);
        }

        /// <summary>
        /// A mouse pick goes through the same insertion path as Enter, also without awaiting.
        /// </summary>
        private void OnItemMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.OnResultItemClick(sender as DiyArbitrageElfItem);
        }

        /// <summary>
        /// Lets the user pick a security in a modal selector and appends its chip at the end of the
        /// formula, moving the caret there. Cancel or an empty selection changes nothing.
        /// </summary>
        private async void _iconAdd_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MultiVarietySelectingWidget varietySelecting = new MultiVarietySelectingWidget();
            BusinessWindow selectorWindow = new BusinessWindow(varietySelecting, BottomBarType.OkCancel);
            selectorWindow.Title = "选择合约";

            StandardDialogResult result = selectorWindow.ShowDialog();
            if (result == StandardDialogResult.Confirmed)
            {
                Security security = varietySelecting.SelectedSecurity;
                if (security == null) return;
                var codeStr = security.Code.ToString();
                if (security.Market.IsOption())
                {
                    codeStr = await StockNameCache.Instance.AsyncGetOptionCodeByKey(security);
                }
                // The flag covers both the insertion and the leg rebuild that follows.
                this._isTextChanging = true;
                var item = this.GetExpressionItemControl(codeStr, ExpItemType.Security, security);
                InlineUIContainer container = new InlineUIContainer(item) { BaselineAlignment = BaselineAlignment.Center };
                this._paExp.Inlines.Add(container);

                this._tbExp.CaretPosition = this._tbExp.Document.ContentEnd;
                this._tbExp.Focus();
                await this.UpdateSymbolItems();
                this._isTextChanging = false;
            }
        }

        /// <summary>
        /// Hides the minimize and maximize buttons on the selector window and sets its title.
        /// </summary>
        private void WindowSelecttVariety_Loaded(object sender, RoutedEventArgs e)
        {
            var win = sender as PrivotecWindow;
            win.MaximizeButton.Visibility = Visibility.Collapsed;
            win.MinimizeButton.Visibility = Visibility.Collapsed;
            win.SetTitleContent("选择合约");
        }

        /// <summary>
        /// A strategy change rebuilds the legs, which is where the Initiative strategy picks its
        /// initiative leg. The task is not awaited.
        /// </summary>
        private void _cbStrategy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateSymbolItems();
        }

        /// <summary>
        /// Lists every leg except the initiative leg in the non-initiative text, joined with "、",
        /// then refreshes the order commands and IsInitiative flags. Display text for each security
        /// comes from StockNameCache.
        /// </summary>
        private async void _cbInitiativeSymbol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._tbUnInitiativeSymbols.Text = "";
            var parseInfo = this.GetFormatExpression();
            var securities = parseInfo.GetDistinctSecurities();

            // With no legs, the text stays empty and neither the commands nor the flags are
            // updated.
            if (!securities.Any()) return;

            if (this._diyArbitrageContractVM.InitiativeLeg != null)
            {
                securities.Remove(this._diyArbitrageContractVM.InitiativeLeg.GetSecurity());
            }
            List<string> displayStrs = new List<string>();
            foreach (var security in securities)
            {
                displayStrs.Add(await StockNameCache.Instance.AsyncGetOptionCodeByKey(security));
            }

            string exceptSymbols = String.Join("、", displayStrs);
            this._tbUnInitiativeSymbols.Text = exceptSymbols;
            this._tbUnInitiativeSymbols.ToolTip = exceptSymbols;
            this.UpdateOrderCommand();

            foreach (DiyArbitrageSendOrderArgVM argVM in this._diyArbitrageContractVM.SendOrderArgList)
            {
                argVM.IsInitiative = (argVM.Security == this._diyArbitrageContractVM.InitiativeLeg?.GetSecurity());
            }
        }

        /// <summary>
        /// When the chosen side differs from the side implied by the formula sign, asks for
        /// confirmation. Any result other than Confirmed restores the expected side.
        /// </summary>
        private void DirectionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(sender is ComboBox control))
            {
                return;
            }

            if (!(control.DataContext is DiyArbitrageSendOrderArgVM arg))
            {
                return;
            }

            // 修改买卖方向
            if (arg.SelectedOrderSide != arg.ExpectedOrderSide)
            {
                var vm = new DialogWindowViewModel() { Title = "修改买卖方向", ContentText = "修改买卖方向可能会导致实际交易情况严重偏离套利公式，确认需要修改吗？", LeftButtonText = "确认修改" };
                var dlg = new DialogWindow(DialogWindowType.Completely, vm);
                var ret = dlg.ShowDialog();

                if (ret != StandardDialogResult.Confirmed)
                {
                    arg.SelectedOrderSide = arg.ExpectedOrderSide;  // 还原
                }
            }
        }

        /// <summary>
        /// Each icon switches to the other state: the unlock icon locks and the lock icon unlocks.
        /// </summary>
        private void _iconUnLock_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.SetLockState(true);
        }

        private void _iconLock_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.SetLockState(false);
        }

        /// <summary>
        /// FAK on the initiative leg switches its command to Market, so the commands and the
        /// tooltip are refreshed together.
        /// </summary>
        private void _cbInitiativeOrderType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 主动单FAK改为市价单
            this.UpdateOrderCommand();

            // 主动腿提示
            this.UpdateInitiativeToolTip();
        }

        private void _cbInitiativeFollowType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateInitiativeToolTip();
        }

        private void _cbUnInitiativeFollowType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateUnInitiativeToolTip();
        }

        /// <summary>
        /// Opens the setting window over this window, passing true as its second argument.
        /// </summary>
        private void _iconRishAttachSetting_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DiyArbitrageWindowManager.ShowDiySettingWindow(Window.GetWindow(this), true);
        }

        /// <summary>
        /// Reports the chosen decimals entry through CbasControl each time the selection changes.
        /// </summary>
        private void _cbPriceDiff_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CbasControl.SendActionInPage(25050, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, "自定义套利", "价差小数", _cbPriceDiff.SelectedValue.ToString());
        }

        /// <summary>
        /// Clicks on the formula area request the lock hint; ShowLockTipAsync does nothing while
        /// unlocked.
        /// </summary>
        private void _gridExp_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.ShowLockTipAsync();
        }

        /// <summary>
        /// Static handler for the dialog's help icon. It finds the window holding the icon and
        /// opens the instructions over it.
        /// </summary>
        private static void IconHelper_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is UIElement control))
            {
                return;
            }

            OpenInstructionWin(Window.GetWindow(control));
        }
    }
}
