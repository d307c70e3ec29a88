/*
 * Process-wide event hub in which each public event is paired with an Invoke method, so one part
 * of the UI raises a notification and any subscribed window reacts without a direct reference to
 * it. Handlers run synchronously on the thread that calls the Invoke method, in subscription
 * order. An Invoke call with no subscribers does nothing. RemoveAllEvent detaches every subscriber
 * of every public event in one call, using reflection.
 */
using System;
using System.Reflection;

namespace Jalsavan.Sdk
{
    public class NotifyCommands
    {
        private static NotifyCommands _instance;
        /// <summary>
        /// Created on first access, without a lock; the constructor is private, so code outside the
        /// class reaches the hub through this property.
        /// </summary>
        public static NotifyCommands Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NotifyCommands();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 文本框（合约代码）焦点丢失接受通知
        /// </summary>
        public event Action OnTextChangedLostFocus;
        /// <summary>
        /// 通知
        /// </summary>
        public void InvokeOnTextChangedLostFocus() => OnTextChangedLostFocus?.Invoke();

        /// <summary>
        /// 主合约改变
        /// </summary>
        public event OnCodeChanged MainCodeChanged;

        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="mainCodeArgs"></param>
        public void InvokeMainCodeChanged(MainCodeArgs mainCodeArgs)
        {
            // Every subscriber receives the same args instance, so a change one handler makes to
            // it is seen by the handlers that run after it.
            MainCodeChanged?.Invoke(mainCodeArgs);
        }

        /// <summary>
        /// 触发主合约横菜单弹框
        /// </summary>
        public event Action OnSetPositionDissection;

        /// <summary>
        /// 通知显示持仓拆分
        /// </summary>
        public void InvokeOnSetPositionDissection() => OnSetPositionDissection?.Invoke();

        /// <summary>
        /// 操作面板价格改变
        /// </summary>
        public event OperationPriceChanged OnOperationPriceChanged;

        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="price"></param>
        public void InvokeOnOperationPriceChanged(double price) => OnOperationPriceChanged?.Invoke(price);

        /// <summary>
        /// 锁定主合约
        /// </summary>
        public event Action<bool> OnLockCodeEvent;

        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="value"></param>
        public void InvokeOnLockCodeEvent(bool value) => OnLockCodeEvent?.Invoke(value);

        /// <summary>
        /// 查询历史持仓通知
        /// </summary>
        public event Action QryPositionInfoToParent;

        /// <summary>
        /// 通知
        /// </summary>
        public void InvokeQryPositionInfoToParent() => QryPositionInfoToParent?.Invoke();

        /// <summary>
        /// Raised with no arguments, like the two event pairs below it, so subscribers learn only
        /// that the notification occurred.
        /// </summary>
        public event Action QryOpenInfoToParent;
        public void InvokeQryOpenInfoToParent() => QryOpenInfoToParent?.Invoke();

        public event Action QryStopInfoToParent;
        public void InvokeQryStopInfoToParent() => QryStopInfoToParent?.Invoke();

        public event Action QryConditionInfoToParent;
        public void InvokeQryConditionInfoToParent() => QryConditionInfoToParent?.Invoke();
        /// <summary>
        /// 条件止损通知
        /// </summary>
        public event Action OnStopOrderCreated;

        /// <summary>
        /// 通知
        /// </summary>
        public void InvokeOnStopOrderCreated() => OnStopOrderCreated?.Invoke();

        /// <summary>
        /// 条件单下单通知
        /// </summary>
        public event Action OnCondiOrderCreated;

        /// <summary>
        /// 通知
        /// </summary>
        public void InvokeOnCondiOrderCreated() => OnCondiOrderCreated?.Invoke();


        /// <summary>
        /// 交易快捷键通知
        /// </summary>
        public event Action<Privotec.Interface.HotkeyEnum> TradeShortCut;

        /// <summary>
        /// 快捷键通知
        /// </summary>
        public void InvokeTradeShortCut(Privotec.Interface.HotkeyEnum value) => TradeShortCut?.Invoke(value);

        /// <summary>
        /// 品种类型改变事件
        /// </summary>
        public event Action<Flight.Base.ProductClass> ProductClassChanged;

        /// <summary>
        /// 品种类型改变通知
        /// </summary>
        /// <param name="productClass"></param>
        public void InvokeProductClassChanged(Flight.Base.ProductClass productClass) => ProductClassChanged?.Invoke(productClass);

        /// <summary>
        /// 打印日志事件
        /// </summary>
        public event Action<Flight.Base.BrokerAccount, string> PrintLogMessage;

        /// <summary>
        /// 打印日志事件通知
        /// </summary>
        /// <param name="account">触发事件的账户</param>
        /// <param name="msg">打印信息</param>
        public void InvokePrintLogMessage(string msg, Flight.Base.BrokerAccount account = null)
        {
            // The arguments change places on the way out: the message comes first here but second
            // in PrintLogMessage; account defaults to null, so handlers must accept a missing
            // account.
            PrintLogMessage?.Invoke(account, msg);
        }

        /// <summary>
        /// 交易工具栏状态改变
        /// </summary>
        public event Action<bool> PositionUpdatedToTradetoolbar;

        /// <summary>
        /// 交易工具栏状态改变通知
        /// </summary>
        /// <param name="isUpdate"></param>
        public void InvokePositionUpdatedToTradetoolbar(bool isUpdate = false) => PositionUpdatedToTradetoolbar?.Invoke(isUpdate);

        /// <summary>
        /// Raised with no arguments, unlike PositionUpdatedToTradetoolbar, which carries an
        /// isUpdate flag.
        /// </summary>
        public event Action OpenOrderUpdatedToTradetoolbar;
        public void InvokeOpenOrderUpdatedToTradetoolbar() => OpenOrderUpdatedToTradetoolbar?.Invoke();


        public event Action SettingsUpdateToTradetoolBar;
        public void InvokeSettingsUpdateToTradetoolBar() => SettingsUpdateToTradetoolBar?.Invoke();
        /// <summary>
        /// 交易委托类型改变
        /// </summary>
        public event Action<Flight.Base.TradeType, bool> TradeTypeChanged;

        /// <summary>
        /// 交易委托类型改变通知
        /// </summary>
        /// <param name="tradeType">委托类型</param>
        /// <param name="fromSelf">是否交易界面自己触发（是的话不执行一些额外操作）</param>
        public void InvokeTradeTypeChanged(Flight.Base.TradeType tradeType, bool fromSelf = false) => TradeTypeChanged?.Invoke(tradeType, fromSelf);


        /// <summary>
        /// 持仓小窗触发通知
        /// </summary>
        public event Action PositionToSmallWindow;

        /// <summary>
        /// 持仓小窗触发
        /// </summary>
        public void InvokePositionToSmallWindow() => PositionToSmallWindow?.Invoke();

        /// <summary>
        /// 风险控制改变时触发
        /// </summary>
        public event Action<bool, string> RiskRateChanged;

        /// <summary>
        /// 风险控制交易态改变
        /// </summary>
        /// <param name="tipRiskRate"></param>
        /// <param name="riskvalue"></param>
        public void InvokeRiskRateChanged(bool tipRiskRate, string riskvalue) => RiskRateChanged?.Invoke(tipRiskRate, riskvalue);
        /// <summary>
        /// 交易设置改变
        /// </summary>
        public event Action<string> TradeSettingsChanged;
        /// <summary>
        /// 交易设置改变
        /// </summary>
        /// <param name="key"></param>
        public void InvokeTradeSettingsChanged(string key) => TradeSettingsChanged?.Invoke(key);
        /// <summary>
        /// 基本设置改变
        /// </summary>
        public event Action<string> BasicSettingsChanged;
        /// <summary>
        /// 基本设置改变
        /// </summary>
        /// <param name="key"></param>
        public void InvokeBasicSettingsChanged(string key) => BasicSettingsChanged?.Invoke(key);
        private NotifyCommands()
        {
        }


        /// <summary>
        /// Detaches all subscribers from every public event of this instance and leaves each
        /// backing field null, so later Invoke calls do nothing until handlers subscribe again.
        /// </summary>
        public void RemoveAllEvent()
        {
            // GetEvents without flags lists only public events, so a non-public event would be
            // left untouched.
            Type thisType = this.GetType();

            // 获取当前类型的所有事件
            EventInfo[] events = thisType.GetEvents();

            foreach (EventInfo evt in events)
            {
                // 获取事件对应的字段信息
                FieldInfo field = thisType.GetField(evt.Name, BindingFlags.Instance | BindingFlags.NonPublic);
                // A field-like event keeps its delegate in a non-public instance field of the same
                // name; an event with custom add and remove accessors and no such field is
                // skipped.
                if (field != null)
                {
                    // 获取事件字段的值
                    object eventObject = field.GetValue(this);
                    // A null field means the event has no subscribers, so there is nothing to
                    // remove.
                    if (eventObject != null && eventObject is Delegate)
                    {
                        Delegate eventDelegate = (Delegate)eventObject;
                        // 获取事件所有订阅者的委托列表
                        Delegate[] subscribers = eventDelegate.GetInvocationList();
                        if (subscribers != null)
                        {
                            // 逐个移除订阅者
                            foreach (Delegate subscriber in subscribers)
                            {
                                // Removal goes through the event's remove accessor, one delegate
                                // per call; GetInvocationList returned a copy, so the loop is not
                                // affected as the event changes.
                                evt.RemoveEventHandler(this, subscriber);
                            }
                        }
                    }
                }
            }
        }
    }
}
