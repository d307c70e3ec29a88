/*
 * Drives a WPF popup for choosing which chart indicators a multi-stock view shows: candle
 * indicators are split into a main group (capped at 5 selected) and a deputy group (capped at 10),
 * and trend indicators form a separate group. The constructor builds all three lists from
 * IndicatorConfigManager and the MultiStockConfig store while IsFirstLoad is true, so saved ids
 * and saved shown keys apply to that build alone. Later rebuilds go through InitCandleIndicators,
 * which snapshots each model's selected and main flags before clearing; AddIndicatorKey then
 * re-creates the models and restores selection within the caps. Checkbox changes and replot events
 * notify the host through IndicatorSelectedChanged and CandleIndicatorKeysChanged, and the
 * ChartType setter switches between the candle and trend layouts. Dispose removes the
 * ConsoleEvents subscription made in the constructor.
 */
using Privotec.Interface;
using Privotec.Interface.CustomizedArgs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Privotec.Sdk;
using EventArgs = System.EventArgs;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;
using Panel = System.Windows.Controls.Panel;
using Period = Privotec.Core.Period;
using Periods = Privotec.Core.Periods;
using Privotec.CompositeControl;
using Privotec.UI.Controls;
using Privotec.Util;
using Privotec.BusinessModule.UserControls;
using Privotec.Core.Stock;
using Jalsavan.Sdk;
using Flight.Base;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// IndicatorSelectorPopup.xaml 的交互逻辑
    /// </summary>
    public partial class IndicatorSelectorPopup : System.Windows.Controls.Primitives.Popup, IIndicatorManage, ISecuritySettable, IIndicatorSelectorRegisterable, IDisposable
    {
        /// <summary>
        /// 是否首次加载
        /// </summary>
        private bool IsFirstLoad = true;

        /// <summary>
        /// Configuration store that supplies saved candle ids, saved shown keys and the current
        /// period, and receives the full candle key list after a rebuild; it is checked for null
        /// only before that write.
        /// </summary>
        private readonly MultiStockConfig _configManage;

        /// <summary>
        /// Starts as Candle, which matches the constructor binding mainIndexControl to the candle
        /// main list, so no layout switch is needed until ChartType changes.
        /// </summary>
        private ChartFamily _chartType = ChartFamily.Candle;

        /// <summary>
        /// K线副图指标缓存
        /// </summary>
        private Dictionary<string, Tuple<bool, bool>> _cacheIndicatorSelectedMap;

        /// <summary>
        /// 可选指标点击事件
        /// </summary>
        public Action<IndicatorConfigModel> IndicatorSelectedChanged;

        /// <summary>
        /// K线指标变动事件: 往上移动或者往下移动,添加项目，删除项目(指标Id)
        /// </summary>
        public Action<string> CandleIndicatorKeysChanged;

        /// <summary>
        /// 当前证券
        /// </summary>
        public Privotec.Core.Security security { get; set; }

        /// <summary>
        /// 当前K线类型
        /// </summary>
        public ChartFamily ChartType
        {
            set
            {
                // The layout is redone only on a real change, so assigning the same chart type
                // again does not reset ItemsSource or visibility.
                if (_chartType != value)
                {
                    _chartType = value;
                    ChangeIndicatorSelectors();
                }
            }
            get { return _chartType; }
        }

        #region 数据模型 set

        /// <summary>
        /// Chart functions added by RegisterFunction, in registration order.
        /// </summary>
        public List<IChartFunction> ListFunc { get; set; } = new List<IChartFunction>();

        /// <summary>
        /// Candle main-group models; mainIndexControl shows them while ChartType is Candle, and
        /// they are counted against MaxCandleMainIndicatorCount.
        /// </summary>
        private ObservableCollection<IndicatorConfigModel> _allMainIndicatorsCollection =
            new ObservableCollection<IndicatorConfigModel>();

        /// <summary>
        /// 全部指标(副图)
        /// </summary>
        private ObservableCollection<IndicatorConfigModel> _allDeputyIndicatorsCollection =
            new ObservableCollection<IndicatorConfigModel>();

        /// <summary>
        /// 分时图EMA指标
        /// </summary>
        private ObservableCollection<IndicatorConfigModel> _allTrendIndicatorsCollection =
            new ObservableCollection<IndicatorConfigModel>();
        
        /// <summary>
        /// Every candle model from both groups, in insertion order; it feeds the selected keys, the
        /// persisted key list and the selection snapshot taken at each rebuild.
        /// </summary>
        private List<IndicatorConfigModel> _allIndicatorsList = new List<IndicatorConfigModel>();

        #endregion

        #region 事件

        /// <summary>
        /// The chart notify event handler dic.
        /// </summary>
        public readonly Dictionary<EventType, ChartNotifyEventHandler> EventChartNotifyEventHandlerDic =
            new Dictionary<EventType, ChartNotifyEventHandler>();

        /// <summary>
        /// 自定义事件处理 - 指标管理界面打开
        /// </summary>
        private event ChartNotifyEventHandler _openIndicatorManageWinNotify;

        #endregion

        #region 常量

        /// <summary>
        /// MaxCandleMainIndicatorCount
        /// </summary>
        public readonly int MaxCandleMainIndicatorCount = 5;

        /// <summary>
        /// K线副图选择上限
        /// </summary>
        public readonly int MaxCandleDeputyIndicatorCount = 10;

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="IndicatorSelectorPopup" /> class.
        /// </summary>
        public IndicatorSelectorPopup(MultiStockConfig _multiStockConfig)
        {
            InitializeComponent();
            _configManage = _multiStockConfig;
            // The collections are bound before InitCandleIndicators fills them, so the controls
            // observe the adds.
            mainIndexControl.ItemsSource = _allMainIndicatorsCollection;
            deputyIndexControl.ItemsSource = _allDeputyIndicatorsCollection;
             
            // Runs while IsFirstLoad is still true, so the config's saved ids and saved shown keys
            // override these defaults for this build.
            InitCandleIndicators(IndicatorConfigManager.Instance.GetCandleIndicators(PageNames.MultiStockPage));
            InitTrendIndicators(IndicatorConfigManager.Instance.GetTrendIndicators(PageNames.MultiStockPage));
            // Stores the event's current delegate, which has no subscribers yet; RegisterFunction
            // later combines handlers into this dictionary entry, and IndicatorManage_MouseDown
            // relies on the key being present.
            EventChartNotifyEventHandlerDic.Add(EventType.OpenIndicatorManageWin, _openIndicatorManageWinNotify);
            // From here on, rebuilds ignore saved ids and saved shown keys and keep selection only
            // through the snapshot map.
            IsFirstLoad = false;

            ConsoleEvents.ReplotIndicatorHandler += RestoreIndicatorPosition;
        }

        #region Public Methods

        #region  多股同列 - K线、分时指标

        /// <summary>
        /// 多股同列 - 获取要显示的K线指标
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllShowCandleKeys()
        {
            // Returns the ids of selected models from both main and deputy groups, in list order;
            // the list is empty when nothing is selected.
            return _allIndicatorsList.Where(model => model.IsSelected == true).Select(model => model.IndicatorId).ToList();
        }

        /// <summary>
        /// 获取分时指标
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllShowTrendKeys()
        {
            return _allTrendIndicatorsCollection.Where(model => model.IsSelected == true).Select(model => model.IndicatorId).ToList();
        }

        #endregion

        /// <summary>
        /// Rebuilds the candle lists from the given ids, with the snapshot restoring selection,
        /// then saves the original keys of all models, selected or not, as JSON under
        /// CandleIndicatorKeys.
        /// </summary>
        private void UpdateCandleIndicatorSelcetedState(HashSet<string> candleindicator)
        {
            InitCandleIndicators(candleindicator);

            if (_configManage != null)
            {
                _configManage.SetValue("CandleIndicatorKeys", JsonParser.Instanse.Serialize(AllIndicatorKeysList));
            }
        }


        /// <summary>
        /// 恢复指标的位置
        /// </summary>
        /// <param name="arg"></param>
        private void RestoreIndicatorPosition(IndicatorSettingArgs arg)
        {
            if (arg is null)
                return;
            // On a reload request, the model for PackId is removed from every list and from the
            // snapshot, then re-added through AddIndicatorKey, so it lands at the end of whichever
            // group IndicatorConfig now assigns it to.
            if (arg.IsNeedReload)
            {
                string indicatorId = arg.PackId;
                var model = _allIndicatorsList.FirstOrDefault(model => model.IndicatorId == indicatorId);
                if (model != null)
                {
                    _allMainIndicatorsCollection.Remove(model);
                    _allDeputyIndicatorsCollection.Remove(model);
                    _allIndicatorsList.Remove(model);
                    // With its snapshot entry gone, AddIndicatorKey skips its cache branch and
                    // returns the model unselected.
                    _cacheIndicatorSelectedMap.Remove(indicatorId);
                    bool isMain = IndicatorConfig.IsMainIndicator(indicatorId);
                    var reselected = AddIndicatorKey(indicatorId, indicatorId, isMain, true);
                    // The old selection carries over only while the target group is below its cap;
                    // for example, with 5 main indicators already selected, a re-added main
                    // indicator stays unselected.
                    if (reselected != null && IsOverMaxCandleIndicator(isMain, true) is false)
                    {
                        reselected.IsSelected = model.IsSelected;
                    }
                }
                // Raised even when no model matched the id.
                CandleIndicatorKeysChanged?.Invoke(indicatorId);
            }
        }

        /// <summary>
        /// 把数据模型转化为ToggleButton
        /// </summary>
        /// <param name="models">数据模型</param>
        /// <returns></returns>
        private List<ToggleButton> ConvertToToggleButtonList(IEnumerable<IndicatorConfigModel> models)
        {
            // Builds detached buttons: each call makes new instances, and changing a button's
            // IsChecked does not update the model.
            List<ToggleButton> list = new List<ToggleButton>();
            foreach (var item in models)
            {
                list.Add(new ToggleButton()
                {
                    Content = item.IndicatorName,
                    Tag = item.IndicatorId,
                    IsChecked = item.IsSelected
                });
            }
            return list;
        }

        /// <summary>
        /// 初始化K线指标
        /// </summary>
        /// <param name="indicatorIds">指标key</param>
        private void InitCandleIndicators(HashSet<string> indicatorIds)
        {
            // Only during construction can the config replace the requested ids with its saved
            // ones, through the ref argument.
            if (IsFirstLoad)
                _configManage.GetCandleIndicatorIds(ref indicatorIds);

            _allMainIndicatorsCollection.Clear();
            _allDeputyIndicatorsCollection.Clear();
            // Snapshot taken before clearing, keyed by indicator id, with Item1 holding the old
            // selected flag and Item2 the old main-group flag; AddIndicatorKey and the loop below
            // both read it.
            _cacheIndicatorSelectedMap = GetIndicatorSelectedMap(_allIndicatorsList);
            _allIndicatorsList.Clear();

            // 需要取消原来选中的指标.
            List<IndicatorConfigModel> noSelectModels = new List<IndicatorConfigModel>();
            foreach (string originalIndicatorKey in indicatorIds)
            {
                bool isMain = false;
                if (IndicatorConfig.IsMainIndicator(originalIndicatorKey))
                {
                    isMain = true;
                }
                bool isSelected = false;
                bool isNeedUpdateSelected = false;
                // Tuple order matters here: isSelected receives the cached main-group flag (Item2)
                // and isNeedUpdateSelected receives the cached selection (Item1).
                if (_cacheIndicatorSelectedMap.TryGetValue(originalIndicatorKey, out Tuple<bool, bool> res))
                {
                    isSelected = res.Item2;
                    isNeedUpdateSelected = res.Item1;
                }
                else
                {
                    // Without a snapshot entry, the cached main flag is taken to equal isMain, so
                    // a new indicator never counts as moved.
                    isSelected = isMain;
                }

                // True when the indicator changed group since the snapshot. Example: cached
                // (selected true, main false) and IsMainIndicator now true gives true, so
                // AddIndicatorKey creates the model unselected and, because it was selected
                // before, it is queued for reselection below.
                bool isSwapPositionIndicator = !(isMain == isSelected);
                IndicatorConfigModel tempModel = AddIndicatorKey(originalIndicatorKey, originalIndicatorKey, isMain, isSwapPositionIndicator);

                // Moved indicators that were selected before are queued, because AddIndicatorKey
                // has already cleared their selection.
                if (isSwapPositionIndicator && isNeedUpdateSelected)
                {
                    if (tempModel != null)
                    {
                        noSelectModels.Add(tempModel);
                    }
                }
            }

            // Reselects queued models in id order while their group has room; the loop stops at
            // the first model whose group is full, so every queued model after it stays
            // unselected, even in the other group.
            foreach (var noSelectModel in noSelectModels)
            {
                if (noSelectModel is null)
                    continue;
                if (IsOverMaxCandleIndicator(noSelectModel.IsMain, true))
                {
                    break;
                }
                noSelectModel.IsSelected = true;
            }

            // On first load, keys saved under CandleShowIndicatorKeys are selected directly,
            // without checking the caps.
            if (IsFirstLoad)
            {

                var candleValue = _configManage.GetShowIndicatorKeys("CandleShowIndicatorKeys");
                foreach (var item in candleValue)
                {
                    var rt = _allIndicatorsList.Find(o => o.IndicatorId == item);
                    if (rt != null)
                        rt.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// 初始化分时图EMA指标
        /// </summary> 
        /// <param name="indicatorsIds"></param>
        private void InitTrendIndicators(HashSet<string> indicatorsIds)
        {
            // Removing and then appending the two volume ids puts them last in the working copy,
            // and adds them even when the input lacked them.
            List<string> tempIndicators = indicatorsIds.ToList();
            tempIndicators.Remove(IndicatorIds.TrendTASVolumeIndicatorId);
            tempIndicators.Remove(IndicatorIds.TrendFutureQZXVolumeIndicatorId);
            tempIndicators.Add(IndicatorIds.TrendTASVolumeIndicatorId);
            tempIndicators.Add(IndicatorIds.TrendFutureQZXVolumeIndicatorId);
            foreach (var identifierKey in tempIndicators)
            {
                // The base trend chart id is not offered as a selectable indicator.
                if (identifierKey.Equals(IndicatorIds.TrendIndicatorId))
                    continue;
                string indicatorName = IndicatorConfig.GetIndicatorName(identifierKey);
                _allTrendIndicatorsCollection.Add(new IndicatorConfigModel()
                {
                    IndicatorId = identifierKey,
                    IndicatorName = indicatorName,
                    IndicatorKey = identifierKey,
                    IsSelected = false,
                    IsTrendChartgroup = true,
                });
            }

            // Adds to the collection without clearing it, then selects the saved shown keys; keys
            // with no matching model are ignored.
            var tempShowValue = _configManage.GetShowIndicatorKeys("TrendShowIndicatorKeys");
            foreach (var item in tempShowValue)
            {
                var rt = _allTrendIndicatorsCollection.ToList().Find(o => o.IndicatorId == item);
                if (rt != null)
                {
                    rt.IsSelected = true;
                }
            }

        }

        /// <summary>
        /// 增加指标
        /// </summary>
        /// <param name="originalKey"></param>
        /// <param name="indicatorId">指标Key</param>
        /// <param name="isMain">是否是主图</param>
        /// <param name="isSwapPositionIndicator">是否切换了位置指标</param>
        private IndicatorConfigModel AddIndicatorKey(string originalKey, string indicatorId, bool isMain, bool isSwapPositionIndicator)
        {

            // Duplicates and the base candle id return null, and callers must handle that.
            IndicatorConfigModel model = _allIndicatorsList.Find(model => model.IndicatorId.Equals(indicatorId));

            // 1.添加过就不用了.
            // 2.K线Id，不存在
            if (model != null || indicatorId == IndicatorIds.CandleIndicatorId)
                return null;

            // 1.初始化，并存储到全部列表中. 所有的指标
            model = new IndicatorConfigModel()
            {
                OriginalIndicatorKey = originalKey,
                IndicatorId = indicatorId,
                IndicatorKey = indicatorId,
                IndicatorName = IndicatorConfig.GetIndicatorName(indicatorId),
                IsSelected = false,
                IsMain = false,
                IsTrendChartgroup = false
            };

            // 2.如果缓存中存在原指标，默认为之前原来选中状态
            if (_cacheIndicatorSelectedMap != null)
            {
                // The cached selection (Item1) is restored only when the group is below its cap
                // and the indicator did not change group. The count covers only the collections
                // built so far, so during a rebuild the earliest ids in iteration order keep their
                // selection.
                if (_cacheIndicatorSelectedMap.TryGetValue(indicatorId, out Tuple<bool, bool> value))
                {
                    // 副图上限、切换位置都取消选中状态
                    if (IsOverMaxCandleIndicator(isMain, true) || isSwapPositionIndicator)
                    {
                        model.IsSelected = false;
                    }
                    else
                    {
                        model.IsSelected = value.Item1;
                    }
                }
            }

            // 3.Popup中展示。
            if (isMain)
            {
                _allMainIndicatorsCollection.Add(model);
                // IsMain is set only for main-group models; deputy models keep the false given in
                // the initializer.
                model.IsMain = true;
            }
            else
            {
                _allDeputyIndicatorsCollection.Add(model);
            }
            // Added to the combined list right after its group collection, so per-group order
            // matches in both.
            _allIndicatorsList.Add(model);
            return model;
        }

        /// <summary>
        /// Maps each id to Item1 = IsSelected and Item2 = IsMain; a repeated id overwrites the
        /// earlier entry.
        /// </summary>
        private Dictionary<string, Tuple<bool, bool>> GetIndicatorSelectedMap(List<IndicatorConfigModel> cachedModels)
        {
            Dictionary<string, Tuple<bool, bool>> dic = new Dictionary<string, Tuple<bool, bool>>();
            foreach (var model in cachedModels)
            {
                // 主图/副图
                dic[model.IndicatorId] = new Tuple<bool, bool>(model.IsSelected, model.IsMain);
            }
            return dic;
        }

        /// <summary>
        /// 改变指标显示与否（主图、副图
        /// </summary>
        private void ChangeIndicatorSelectors()
        {
            // Candle shows both lists and the management entry; any other chart type reuses
            // mainIndexControl for trend indicators and hides the deputy list and the management
            // entry.
            if (ChartType == ChartFamily.Candle)
            {
                tbkMainIndicator.Text = "主图指标";
                tbkDeputyIndicator.Visibility = Visibility.Visible;
                deputyIndexControl.Visibility = Visibility.Visible;
                borderIndicatorManage.Visibility = Visibility.Visible;
                mainIndexControl.ItemsSource = _allMainIndicatorsCollection;
            }
            else
            {
                tbkMainIndicator.Text = "分时指标";
                tbkDeputyIndicator.Visibility = Visibility.Collapsed;
                deputyIndexControl.Visibility = Visibility.Collapsed;
                borderIndicatorManage.Visibility = Visibility.Collapsed;
                mainIndexControl.ItemsSource = _allTrendIndicatorsCollection;
            }
        }
        
        /// <summary>
        /// 是否为当前模式指标数量超出上限.
        /// </summary>
        /// <param name="isMain">是否为主图指标。</param>
        /// <param name="isContainsEqual">字段（是否包含相等）。</param>
        /// <returns></returns>
        private bool IsOverMaxCandleIndicator(bool isMain, bool isContainsEqual)
        {
            int selectedCount = 0;
            bool isOverflowLimit = false;
            // isContainsEqual chooses between asking whether there is room for one more (>=) and
            // whether the count is already past the cap (>). With 5 main indicators selected,
            // false gives 5 > 5 = false and true gives 5 >= 5 = true. The rebuild code asks before
            // selecting, so it passes true.
            if (isMain)
            {
                selectedCount = _allMainIndicatorsCollection.Count(f => f.IsSelected);
                isOverflowLimit = selectedCount > MaxCandleMainIndicatorCount;
                if (isContainsEqual)
                {
                    isOverflowLimit = selectedCount >= MaxCandleMainIndicatorCount;
                }
            }
            else
            {
                selectedCount = _allDeputyIndicatorsCollection.Count(f => f.IsSelected);
                isOverflowLimit = selectedCount > MaxCandleDeputyIndicatorCount;
                if (isContainsEqual)
                {
                    isOverflowLimit = selectedCount >= MaxCandleDeputyIndicatorCount;
                }
            }
            return isOverflowLimit;
        }

        /// <summary>
        /// ON notify host event
        /// </summary>
        /// <param name="type"> set as {@link  type}.</param>
        /// <param name="sender">set as {@link  sender}</param>
        /// <param name="e">set as {@link e}.</param>
        private async void OnNotifyHostEvent(EventType type, object sender, System.EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// 打开指标管理界面
        /// </summary>
        /// <param name="sender">指标选择器</param>
        /// <param name="e">鼠标事件</param>
        private void IndicatorManage_MouseDown(object sender, MouseButtonEventArgs e)
        {


            // Day is the fallback when no period is saved or the saved JSON yields no model; a
            // saved trend period is also replaced by day.
            var period = Periods.day;
            string peroidValue = _configManage.GetValue("CurrentPeriod", "");
            if (!string.IsNullOrEmpty(peroidValue))
            {
                var periodModel = JsonParser.Instanse.DeserializeToStr<QuotationChartGroupPeriodModel>(peroidValue);
                if (periodModel != null)
                {
                    period = new Period(periodModel.CommandPeriod, periodModel.PeriodName);
                }
            }
            if (period == Periods.trend)
            {
                period = Periods.day;
            }
            IndicatorManageArgs args = new IndicatorManageArgs(this, PageNames.MultiStockPage, period);

            // The indexer throws on a missing key, but the constructor adds it. The delegate stays
            // null until RegisterFunction attaches a function that needs this event.
            if (this.EventChartNotifyEventHandlerDic[EventType.OpenIndicatorManageWin] != null)
            {
                this.EventChartNotifyEventHandlerDic[EventType.OpenIndicatorManageWin](EventType.OpenIndicatorManageWin, args);
            }
        }

        /// <summary>
        /// 选中指标事件
        /// </summary>
        /// <param name="sender">选项</param>
        /// <param name="e">路由时间参数</param>
        private void CkbIndicator_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Acts only on checkboxes whose Tag is an indicator model; other senders are ignored.
            var control = sender as CheckBox;
            if (control != null && control.Tag is IndicatorConfigModel model)
            {
                // The model is already marked selected at this point, so the count includes it and
                // > is used; checking a sixth main indicator gives 6 > 5, and the check is
                // reverted.
                if (model.IsSelected && IsOverMaxCandleIndicator(model.IsMain, isContainsEqual: false))
                {
                    // Detaching Unchecked during the programmatic uncheck keeps this handler from
                    // running again and raising IndicatorSelectedChanged for the reverted box.
                    control.Unchecked -= CkbIndicator_CheckChanged;
                    control.IsChecked = false;
                    control.Unchecked += CkbIndicator_CheckChanged;
                    if (model.IsMain)
                    {
                        MessageTipWindowShow.GlobalTipShow("主图指标叠加已达上限", "DrawingGroup.Warning");
                    }
                    else
                    {
                        MessageTipWindowShow.GlobalTipShow("副图指标叠加已达上限", "DrawingGroup.Warning");
                    }
                }
                else
                {
                    // Raised for both checks and unchecks that stay within the cap.
                    IndicatorSelectedChanged?.Invoke(model);
                }
            }
        }

        /// <summary>
        /// 滚动事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = sender as ScrollViewer;
            double offsetY = scrollViewer.VerticalOffset;
            // In candle mode, the sticky header switches to the deputy title once the offset
            // reaches the main list height plus 18; for example, with a main list 200 high the
            // switch happens at 218. Any smaller positive offset shows the main title, and zero
            // hides the header. Chart types other than Candle and Trend leave the header
            // unchanged.
            int height = 18;
            if (ChartType == ChartFamily.Candle)
            {
                if (offsetY >= mainIndexControl.ActualHeight + height)
                {

                    borderTop.Visibility = Visibility.Visible;
                    tbkDeputyIndicator.Visibility = Visibility.Hidden;
                    tbkMainIndicator.Visibility = Visibility.Visible;
                    tbkTopTitle.Text = "副图指标";
                }
                else if (offsetY > 0)
                {
                    borderTop.Visibility = Visibility.Visible;
                    tbkDeputyIndicator.Visibility = Visibility.Visible;
                    tbkMainIndicator.Visibility = Visibility.Hidden;
                    tbkTopTitle.Text = "主图指标";
                }
                else
                {
                    tbkDeputyIndicator.Visibility = Visibility.Visible;
                    tbkMainIndicator.Visibility = Visibility.Visible;
                    borderTop.Visibility = Visibility.Collapsed;
                }
            }
            else if (ChartType == ChartFamily.Trend)
            {
                if (offsetY > 0)
                {
                    borderTop.Visibility = Visibility.Visible;
                    tbkMainIndicator.Visibility = Visibility.Hidden;
                    tbkTopTitle.Text = "分时指标";
                }
                else
                {
                    tbkMainIndicator.Visibility = Visibility.Visible;
                    borderTop.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 注册功能
        /// </summary>
        /// <param name="value">value.</param>
        public void RegisterFunction(IChartFunction value)
        {
            /*注册*/
            this.ListFunc.Add(value);
            // Only event types already keyed in the dictionary are wired, and the others in
            // NeededEvents are skipped; handlers are combined into the dictionary entry, not into
            // the private event field.
            foreach (EventType type in value.NeededEvents)
            {
                if (this.EventChartNotifyEventHandlerDic.ContainsKey(type))
                {
                    this.EventChartNotifyEventHandlerDic[type] += value.OnNotifyCustomizedEvent;
                }
            }

            value.NotifyHostEvent += this.OnNotifyHostEvent;

            value.RegistComponent();
        }
               

        /// <summary>
        /// 全部指标（主图）.
        /// </summary>
        public System.Collections.Generic.List<ToggleButton> AllMainToggleBtnList
        {
            get
            {
                return ConvertToToggleButtonList(_allMainIndicatorsCollection);
            }
        }

        public void RestoreDefaultIndicators(HashSet<string> candleindicator)
        {

            // Uses the multi-stock page's default candle ids from IndicatorConfig; when there is
            // no entry, or the entry is null, nothing changes.
            if (IndicatorConfig.Instance.PageNameToCandleIndicatorIdsDic.TryGetValue(PageNames.MultiStockPage, out HashSet<string> candleindicator1))
            {
                if (candleindicator1 != null)
                {
                    UpdateCandleIndicatorSelcetedState(candleindicator1);
                }
            }
        }

        public void RestoreIndicatorStatus(string indicatorId)
        {

        }

        /// <summary>
        /// 全部指标（副图）.
        /// </summary>
        public System.Collections.Generic.List<ToggleButton> AllDeputyToggleBtnList
        {
            get
            {
                return ConvertToToggleButtonList(_allDeputyIndicatorsCollection);
            }
        }

        /// <summary>
        /// 获取所有K线指标,包括没有选中的指标
        /// </summary>
        /// <returns></returns>
        public List<string> AllIndicatorKeysList => _allIndicatorsList.Select(model => model.OriginalIndicatorKey).ToList();

        #region IDisposable

        /// <summary>
        /// execute dispose
        /// </summary>
        public void Dispose()
        {
            // Removes the subscription made in the constructor.
            ConsoleEvents.ReplotIndicatorHandler -= RestoreIndicatorPosition;
        }

        #endregion

    }
}
