/*
 * Shows a single floating chart popup for a futures security, either anchored left of a parent
 * window or right of a control, and closes it when the mouse leaves. One shared instance builds
 * the popup once. Inside it, an intraday chart group and a candle chart group sit in the same grid
 * cell with a period combo box on top, and the selected period decides which group is visible.
 * Showing and closing go through two timers, so a request takes effect only after a short delay
 * and can be overtaken by the next one. ReloadPeriodCmb rebuilds the combo for each security, and
 * the isLoadPeriodCmb flag mutes selection handling while it does so.
 */
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.FuturePro;
using Privotec.Sdk.ModuleModel;
using Privotec.UI.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Brush = System.Windows.Media.Brush;

namespace Privotec.BusinessModule.FuturePro
{
   public class SmallWindowPopupManager
   {
        /// <summary>
        /// Raised from the popup's Closed event, so it fires for every close, including the one
        /// ShowPopUpWindow triggers when it resets IsOpen on a popup that is already open.
        /// </summary>
        public event Action PopupClosed; // 通知关闭事件
        /// <summary>
        /// Created lazily in Instance with double-checked locking on lockObj; the constructor is
        /// private, so every caller shares this one popup and its chart groups.
        /// </summary>
        private static SmallWindowPopupManager _instance = null;
        private static object lockObj = new object();

        Widget miniTrendChartGroup = null;
        Widget miniFuturesCandleChartGroup = null;
        Popup mini_trend_pop = null;
        private List<Widget> listAllWidget = new List<Widget>();

        /// <summary>
        /// Both timers raise Elapsed on a thread-pool thread, which is why their handlers in
        /// BindEvent go through the popup's Dispatcher before touching WPF objects; show waits 200
        /// ms and close waits 300 ms.
        /// </summary>
        System.Timers.Timer timerShowPopup { get; } = new System.Timers.Timer() { Interval = 200 };
        Timer timerClosePopup = new Timer() { Interval = 300 };
        Window _parentWindow = null;
        /// <summary>
        /// Mirrors the dock context-menu open status from the console event bound in BindEvent;
        /// while true, moving the mouse off the popup does not start a close.
        /// </summary>
        bool popUpStayOpen;
        /// <summary>
        /// 当此弹窗有父窗口的时候 将此父窗口设置过来
        /// </summary>
        public Window ParentWindow
        {
            get => _parentWindow;
            // Returning on an unchanged value keeps the MouseLeave handler from being attached
            // twice to the same window; a null value attaches nothing.
            set
            {
                if (_parentWindow == value) return;
                if (_parentWindow != null)
                {
                    _parentWindow.MouseLeave -= OnParentWindowMouseLeave;
                }
                _parentWindow = value;

                if (_parentWindow != null)
                {
                    _parentWindow.MouseLeave += OnParentWindowMouseLeave;
                }
            }
        }


        public static SmallWindowPopupManager Instance
        {
            get
            {
                if (_instance == null) // 如果实例不存在
                {
                    lock (lockObj)
                    {
                        if (_instance == null)
                        {
                            _instance = new SmallWindowPopupManager();
                        }
                    }
                }
                return _instance;
            }
        }


        ComboBox periodMenu = null;
        List<Period> _periodList = new List<Period>();
        double _periodCmbWidth = 60;

        /// <summary>
        /// BindEvent only wires handlers that reach mini_trend_pop when a timer fires, so it can
        /// run before InitPopup creates the popup.
        /// </summary>
        SmallWindowPopupManager()
        {
            BindEvent();
            InitPopup();
        }

        /// <summary>
        /// True only inside ReloadPeriodCmb while the items are cleared and refilled; clearing
        /// makes SelectedItem null, which PeriodMenu_SelectionChanged would otherwise cast and read
        /// a Tag from.
        /// </summary>
        bool isLoadPeriodCmb = false;
        public void ShowPopup(Security security, FrameworkElement control, Window parentWindow)
        {
            ShowPopUpWindow(security, control, true, parentWindow);
        }
        public void ShowPopupWithoutOwnerWindow(Security security, FrameworkElement control)
        {
            ShowPopUpWindow(security, control, false, null);
        }

        /// <summary>
        /// Records the owner window, hands the security to both chart groups, rebuilds the period
        /// list, closes any open popup, repositions it and starts the show timer; the popup
        /// actually opens about 200 ms later in the timer handler.
        /// </summary>
        private void ShowPopUpWindow(Security security, FrameworkElement control, bool isByParentWindow, Window parentWindow)
        {
            if (isByParentWindow)
            {
                ParentWindow = parentWindow;
            }
            else
            {
                ParentWindow = null;
            }
            // A null anchor stops here, after ParentWindow has already been replaced, and the
            // popup stays as it was.
            if (control == null) return;
            (miniFuturesCandleChartGroup as ISecuritySettable).security = security;
            (miniTrendChartGroup as ISecuritySettable).security = security;

            ReloadPeriodCmb(security);


            // Stopping the pending show and closing first means repeated calls within 200 ms
            // restart the delay and open only once, at the last position.
            timerShowPopup.Stop();
            timerClosePopup.Stop();
            mini_trend_pop.IsOpen = false;

            if (isByParentWindow)
            {
                // The control's top-left corner is translated into window coordinates and used as
                // the vertical offset: for a row whose top sits 150 px below the window's top, the
                // popup opens left of the window with its top 150 px down.
                var p = control.TranslatePoint(new Point(0, 0), ParentWindow);
                mini_trend_pop.VerticalOffset = p.Y;
                mini_trend_pop.PlacementTarget = ParentWindow;
                mini_trend_pop.Placement = PlacementMode.Left;
            }
            else

            {
                mini_trend_pop.PlacementTarget = control;
                mini_trend_pop.VerticalOffset = 0;
                mini_trend_pop.Placement = PlacementMode.Right;
            }

            // The stored setting is read as text and applied to the border only when it parses as
            // a double; otherwise the child keeps its current opacity.
            string opacity = SmallWindowConfig.Instance.GetValue(ConfigureKeys.Opacity,"true");
            double opacityValue = 0;
            if (double.TryParse(opacity, out opacityValue))
            {
                mini_trend_pop.Child.Opacity = opacityValue;
            }

            timerShowPopup.Start();

        }
        /// <summary>
        /// Does nothing when the popup is neither open nor waiting to open; otherwise the close
        /// timer gives the mouse 300 ms to come back over the popup.
        /// </summary>
        public void ClosePopup()
        {
            if (!IsPopupOpened() && // 弹窗没有显示
                !timerShowPopup.Enabled) // 也没有在等待显示
            {
                return;
            }
            // 接受到关闭信号，待延迟后如果没被取消，则关闭
            timerClosePopup.Start();

        }

        /// <summary>
        /// Setting IsOpen to false raises the popup's Closed event and, through it, PopupClosed.
        /// </summary>
        private void HideAllPopups()
        {

            if (mini_trend_pop != null)
            {
                if (mini_trend_pop.IsOpen)
                {
                    mini_trend_pop.IsOpen = false;

                }
            }
        }



        private void PeriodMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The final SetComboBoxPeriod in ReloadPeriodCmb runs after the flag is cleared, so
            // that selection does reach this handler and switches the visible group.
            if (isLoadPeriodCmb) return;
            var combox = sender as ComboBox;

            Period period = (combox.SelectedItem as ComboBoxItem).Tag as Period;
            // Both groups share one grid cell, so exactly one is made visible; a non-intraday
            // period is also passed on as the candle group's module_period, so picking another
            // candle period keeps the candle group shown and only changes its period.
            if (period == Periods.trend)
            {
                miniTrendChartGroup.Visibility = Visibility.Visible;
                miniFuturesCandleChartGroup.Visibility = Visibility.Collapsed;
            }
            else
            {
                miniTrendChartGroup.Visibility = Visibility.Collapsed;
                miniFuturesCandleChartGroup.Visibility = Visibility.Visible;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).module_period = period;
            }
        }

        /// <summary>
        /// Once the drop-down closes, hands keyboard focus to the chart group matching the
        /// selection, so focus leaves the combo box.
        /// </summary>
        private void PeriodMenu_DropDownClosed(object sender, EventArgs e)
        {
            var combox = sender as ComboBox;

            Period period = (combox.SelectedItem as ComboBoxItem).Tag as Period;
            if (period == Periods.trend)
            {
                (miniTrendChartGroup as Widget).Focus();
            }
            else
            {
                (miniFuturesCandleChartGroup as Widget).Focus();
            }
        }
        private void BindEvent()
        {
            // Subscribed once for the lifetime of the single instance; the handler only stores the
            // flag that OnPopUpMouseLeave reads.
            Jalsavan.Sdk.ConsoleEvents.ScalableDockContextMenuOpenStatus += (bool e) =>
            {
                popUpStayOpen = e;
            };
            // The close timer stops itself first and then leaves the popup open if the mouse is
            // over it, so moving back onto the popup within 300 ms cancels the close.
            timerClosePopup.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                mini_trend_pop.Dispatcher.Invoke(() =>
                {

                    timerClosePopup.Stop();
                    if (mini_trend_pop != null && mini_trend_pop.IsMouseOver) return;

                    HideAllPopups();

                });
            };

            // Stops itself before opening; when a parent window is set but not active, the popup
            // is not opened and stays closed until the next show request.
            timerShowPopup.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                this.mini_trend_pop.Dispatcher.Invoke(() =>
                {
                    timerShowPopup.Stop();
                    if (ParentWindow != null && ParentWindow.IsActive == false) return;
                    mini_trend_pop.IsOpen = true;
                });
            };

        }

        private void InitPopup()
        {
            // The chart groups and periodMenu must exist before the grid is built, because all
            // three are added as children below; initTrendCandleChartGroup also creates the combo
            // box through InitCombox.
            if (miniTrendChartGroup == null|| miniFuturesCandleChartGroup==null)
            {
                initTrendCandleChartGroup();
            }
            if (mini_trend_pop == null)
            {
                mini_trend_pop = new Popup() { AllowsTransparency = true };
                mini_trend_pop.Width = 400;
                mini_trend_pop.Height = 293;
                // All three children share row 0, column 0 and so overlay each other; the z-index
                // of 100 keeps the combo above whichever chart is visible, at the top-left where
                // both groups reserve title space of the same width.
                var myGrid = new Grid();
                myGrid.AddChild(miniTrendChartGroup as Widget, 0, 0);
                myGrid.AddChild(miniFuturesCandleChartGroup as Widget, 0, 0);
                myGrid.AddChild(periodMenu,0,0);
                Panel.SetZIndex(periodMenu, 100);
                var border = new Border();
                border.SetBackgroundKey(Privotec.UI.BrushKeys.F1);
                border.SetBorderBrushKey(Privotec.UI.BrushKeys.Blue4);
                border.BorderThickness = new Thickness(1);
                border.Child = myGrid;

                mini_trend_pop.Child = border;

                mini_trend_pop.Placement = PlacementMode.Left;

                mini_trend_pop.MouseLeave += OnPopUpMouseLeave;
                mini_trend_pop.Closed += (object sender, EventArgs e) => 
                {
                    PopupClosed?.Invoke();
                };
            }
        }

        private void initTrendCandleChartGroup()
        {
            if (this.miniTrendChartGroup == null)
            {
                // The intraday group allows five indicators but shows only volume at first, hides
                // the main-chart and indicator buttons, and reserves _periodCmbWidth in its title
                // for the overlaid combo box.
                IChartGroupAgent cga = ModuleHost.CreateObject(WidgetKeys.RefactoryChartGroup, null) as IChartGroupAgent;
                miniTrendChartGroup = cga.MakeChartGroup(ChartFamily.Trend) as Widget;
                miniTrendChartGroup.CastGroup = WidgetGroups.InLayout;
                (miniTrendChartGroup as IRefactoryChartGroup).IsShowMainChartBtn = false;
                (miniTrendChartGroup as IRefactoryChartGroup).IsShowIndicatorListBtn = false;
                (miniTrendChartGroup as IRefactoryChartGroup).IsShowIndicatorSetBtn = false;
                (miniTrendChartGroup as IRefactoryChartGroup).AllIndicatorKeys = new HashSet<string> { IndicatorIds.TrendVolumeIndicatorId, IndicatorIds.TrendFutureQZXVolumeIndicatorId,
                                                                         IndicatorIds.TrendMacdIndicatorId, IndicatorIds.TrendKdjIndicatorId,IndicatorIds.TrendRsiIndicatorId,  };
                (miniTrendChartGroup as IRefactoryChartGroup).is_have_cross_line = true;
                (miniTrendChartGroup as IRefactoryChartGroup).InitializeLayout(); //启动指标布局
                (miniTrendChartGroup as IRefactoryChartGroup).ShowIndicatorKeys = new HashSet<string> { IndicatorIds.TrendVolumeIndicatorId };
                (miniTrendChartGroup as IChartGroupForMultiChart).SetTitleEmptyWidth(_periodCmbWidth);
                (miniTrendChartGroup as IChartGroupForMultiChart).ShowSimpleTrendTitle = true;
                (miniTrendChartGroup as IRefactoryChartGroup).IsLoadIndicatorsBySecurity = true;
                (miniTrendChartGroup as ITrendChartGroupSettable).IsSupportMultipleTrend = false;
                // An empty resident list is passed for the trend family; the functions returned
                // through trendFunctions are then registered on the group.
                List<ComponentType> trendResidentFunctions = new List<ComponentType>();
                List<IChartFunction> trendFunctions = new List<IChartFunction>();
                IComponentAgent ct = ModuleHost.CreateObject(WidgetKeys.RefactoryComponent, null) as Privotec.Interface.IComponentAgent;
                ct.InitFunctionByComponentType(ChartFamily.Trend, trendResidentFunctions, ref trendFunctions, false);
                ct.RegisterFunctionByComponentType(miniTrendChartGroup as IChartRegisterable, trendFunctions);
                listAllWidget.Add(miniTrendChartGroup);
            }
            if (this.miniFuturesCandleChartGroup == null)
            {
                // The candle group allows only the candle indicator with no extra ones shown,
                // disables main-indicator settings and indicator management, and starts on the
                // 60-minute period while collapsed, so a first show displays the intraday view.
                IChartGroupAgent cga = ModuleHost.CreateObject(WidgetKeys.RefactoryChartGroup, null) as IChartGroupAgent;
                miniFuturesCandleChartGroup = cga.MakeChartGroup(ChartFamily.FutureCandle) as Widget;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).is_have_cross_line = true;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).IsMainIndicatorSettingEnable = false;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).InitializeLayout();
                miniFuturesCandleChartGroup.CastGroup = WidgetGroups.InLayout;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).IsShowMainChartBtn = false;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).IsShowIndicatorListBtn = false;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).IsShowIndicatorSetBtn = false;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).AllIndicatorKeys = new HashSet<string> { IndicatorIds.CandleIndicatorId };
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).ShowIndicatorKeys = new HashSet<string> { };
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).IsShowIndicatorManage = false;



                (miniFuturesCandleChartGroup as IChartGroupForMultiChart).SetTitleEmptyWidth(_periodCmbWidth);//加上宽度以便于隐藏周期标签、成交量标签
                (miniFuturesCandleChartGroup as IChartGroupForMultiChart).ShowSimpleCandleTitle = true;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).module_period = Periods.sixty_min;
                (miniFuturesCandleChartGroup as IRefactoryChartGroup).IsLoadIndicatorsBySecurity = true;
                miniFuturesCandleChartGroup.Visibility = Visibility.Collapsed;//目前先设置为默认


                IComponentAgent ct = ModuleHost.CreateObject(WidgetKeys.RefactoryComponent, null) as Privotec.Interface.IComponentAgent;
                List<IChartFunction> ifs = new List<IChartFunction>();
                // These four second-candle component types are initialised for the candle family
                // and registered on the candle group.
                List<ComponentType> list = new List<ComponentType>() {
                                                                    ComponentType.FutureSecondCandleAuction, ComponentType.FutureSecondCandleMainMoney,
                                                                    ComponentType.FutureSecondCandleRetail, ComponentType.FutureSecondCandleQZXVolume,
                                                                    };

                ct.InitFunctionByComponentType(ChartFamily.FutureCandle, list, ref ifs,false);
                ct.RegisterFunctionByComponentType(this.miniFuturesCandleChartGroup as IChartRegisterable, ifs);

                listAllWidget.Add(miniFuturesCandleChartGroup);
            }
            if (periodMenu == null)
            {
                InitCombox();
            }
        }
        private void OnParentWindowMouseLeave(object sender, MouseEventArgs e)
        {
            ClosePopup();
        }

        private void OnPopUpMouseLeave(object sender, MouseEventArgs e)
        {
            // While the dock context menu is open, leaving the popup keeps it open.
            if (popUpStayOpen) return;

            //判断鼠标是不是还停留在ParentWindow

            if (ParentWindow != null && ParentWindow.IsMouseOver)
                return;

            // Reached only when the mouse left the popup for somewhere other than the parent
            // window; when it moves onto the parent window instead, the parent's own MouseLeave
            // later calls ClosePopup.
            ClosePopup();
        }

        public bool IsPopupOpened()
        {
            if (mini_trend_pop != null && mini_trend_pop.IsOpen) return true;
            return false;
        }
        private void InitCombox()
        {
            // Width equals the title space reserved in both chart groups and height equals the
            // chart title bar height, so the combo fits over the title bars; it has no items until
            // ReloadPeriodCmb fills it.
            periodMenu = new ComboBox();
            periodMenu.VerticalAlignment = VerticalAlignment.Top;
            periodMenu.HorizontalAlignment = HorizontalAlignment.Left;
            periodMenu.Width = _periodCmbWidth;
            periodMenu.Height = ChartHelpers.TitleBarHeight;
            periodMenu.SetFontSizeKey("FontSize.Smaller");
            periodMenu.VerticalContentAlignment = VerticalAlignment.Center;
            periodMenu.SelectionChanged += PeriodMenu_SelectionChanged;
            periodMenu.DropDownClosed += PeriodMenu_DropDownClosed;


        }

        public void ReloadPeriodCmb(Security security)
        {
            // The previous selection is kept if the new security can show it: a non-second period
            // always survives, and a second period survives only when the market has second
            // periods. For example, a second-based selection followed by a security without second
            // periods falls back to intraday.
            isLoadPeriodCmb = true;
            LoadPeriods();
            var hasSecond = security.Market.IsHasSecondPeriodChinaFutures();
            Period period = Periods.trend;
            if (periodMenu.SelectedItem != null)
            {
                var p = (periodMenu.SelectedItem as ComboBoxItem).Tag as Period;
                if (p.IsSecond == false ||  (hasSecond==true&&p.IsSecond==true))
                {
                    period = p;
                }
            }

            periodMenu.Items.Clear();

            InitComboBoxItem(security);
            isLoadPeriodCmb = false;

            // Runs after the flag is cleared so that the selection change updates the visible
            // chart group.
            SetComboBoxPeriod(period);
        }


        private void SetComboBoxPeriod(Period period)
        {
            // Matches by the Period stored in Tag; if no item carries the period, the selection
            // stays empty after the clear.
            foreach (ComboBoxItem item in periodMenu.Items)
            {
                if ((item as ComboBoxItem).Tag as Period == period)
                {
                    periodMenu.SelectedItem = item;
                }
            }

        }

        private void LoadPeriods()
        {
            // The list comes from the SDK's period helper, with tick removed, and is then sorted;
            // intraday is put first only if the helper did not include it.
            List<Period> periodList = Sdk.Helpers.GetAllPeiods(true, true);
            periodList.Remove(Periods.tick);
            _periodList = Privotec.Sdk.Helpers.SortListPeriod(periodList);
            if (_periodList.IndexOf(Periods.trend) < 0)
            {
                _periodList.Insert(0, Periods.trend);
            }
        }

        private void InitComboBoxItem(Security security)
        {
            // Second periods are skipped for markets without them, the same test ReloadPeriodCmb
            // uses to keep or drop the previous selection, so the two always agree.
            bool hasSecond = security.Market.IsHasSecondPeriodChinaFutures();
            foreach (var item in _periodList)
            {
                if (hasSecond == false && item.IsSecond) continue;
                // The intraday entry gets a fixed label instead of Period.ToString(); every item
                // carries its Period in Tag, which the selection handlers read back.
                if (item == Periods.trend)
                {
                    ComboBoxItem it = new ComboBoxItem();
                    it.Tag = item;
                    it.Content = "分时";
                    it.Focusable = false;
                    it.IsTabStop = false;
                    periodMenu.Items.Add(it);
                    continue;
                }
                ComboBoxItem i = new ComboBoxItem();
                i.Tag = item;
                i.Content = item.ToString();
                i.Focusable = false;
                i.IsTabStop = false;
                periodMenu.Items.Add(i);
            }

        }
    }
}
