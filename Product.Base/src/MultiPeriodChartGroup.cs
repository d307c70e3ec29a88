/*
 * Arranges up to sixteen chart cells in a 4x4 grid. Each cell holds a period combo box over two
 * lazily built chart groups, a trend chart and a candle chart, and the combo selection decides
 * which one is visible. The layout shape and each cell's period and indicator choices are read
 * from and written to a per-user, per-page INI file. LoadParamter parses the stored "row-col"
 * shape, SetRowColVisibility reveals that many cells and queues their construction at idle time,
 * SetDefaultConfig restores each cell, and SaveParamter writes everything back when the grid hides
 * or the window save command runs. Parallel lists indexed by cell number (row*4+col) tie borders,
 * combo boxes, containers and chart groups together, and mouse or arrow-key moves sync cross lines
 * across cells.
 */
using Privotec.CompositeControl;
using Privotec.CompositeControl.Chart;
using Privotec.CompositeControl.Configuration;
using Privotec.CompositeControl.Controls;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.Theming;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Jalsavan.Sdk;
using Privotec.Sdk.Internals;
using ModuleModel = Privotec.Sdk.ModuleModel;

namespace Product.Base
{
    /// <summary>
    /// Cell index i maps to grid row i/4 and column i%4. Every per-cell list below gets its sixteen
    /// slots in MultiPeriodChartGroup_Loaded and must be indexed the same way.
    /// </summary>
    public class MultiPeriodChartGroup : Widget, IMultiPeriodChartGroup
    {
        Widget _parentWidget;
        /// <summary>
        /// Component types handed to the component agent when chart functions are registered for
        /// trend groups and candle groups respectively.
        /// </summary>
        List<ComponentType> _trendTypeList, _candleTypeList;
        Grid _mainGrid { get; } = null;
        /// <summary>
        /// Default period for each of the sixteen cells in row-major order, used when the INI gives
        /// none. Entry 0 is trend, and, for example, cell 4 (row 1, column 0) defaults to
        /// sixty_min.
        /// </summary>
        List<Period> _periodsList = null;
        /// <summary>
        /// Guards Loaded so the sixteen borders and list slots are created only once, even if the
        /// control is loaded again.
        /// </summary>
        bool is_first_init = true;
        /// <summary>
        /// One entry per cell, null until MakeChartGroup builds that cell. SetRowColVisibility
        /// treats a null here as a cell that still needs building.
        /// </summary>
        List<MultiPeriodChartContainer> _trendContainerList = new List<MultiPeriodChartContainer>();
        List<MultiPeriodChartContainer> _candleContainerList = new List<MultiPeriodChartContainer>();
        /// <summary>
        /// The trend and candle lists hold the group built for a cell at that cell's index and stay
        /// null until the container's factory runs. _allWidgetList holds every built group in
        /// creation order, without nulls.
        /// </summary>
        List<Widget> _trendList = new List<Widget>();
        List<Widget> _candleList = new List<Widget>();
        List<Widget> _allWidgetList = new List<Widget>();
        List<Border> _borderList = new List<Border>();
        /// <summary>
        /// Periods offered in every combo box, rebuilt by LoadPeriods.
        /// </summary>
        List<Period> _periodList = new List<Period>();
        List<ComboBox> _periodCmbList = new List<ComboBox>();
        double _periodCmbWidth = 60d;
        /// <summary>
        /// While true, PeriodMenu_SelectionChanged ignores changes, so clearing and refilling combo
        /// items does not switch charts.
        /// </summary>
        bool isLoadPeriodCmb = false;//标志是否是Load数据
        /// <summary>
        /// Index of the highlighted cell. It starts at 0 to match the L3 border given to cell 0 in
        /// MultiPeriodChartGroup_Loaded.
        /// </summary>
        int _lastSelIndex = 0;
        int _trendShowIndex = -1;//分时显示的那个ChartGroup下标索引，如果没有则为-1
        /// <summary>
        /// Read by InitComboBoxItem and ReloadPeriodCmb to decide whether second-based periods are
        /// offered. The chart groups take their security from the parent widget instead.
        /// </summary>
        Security _security = Security.BadSecurity;
        public string _pageName;
        /// <summary>
        /// Sentinel default for the SelectIndex keys, so that an absent key can be told apart from
        /// a key stored with an empty value.
        /// </summary>
        const string DefaultSectionVal = "DEFAULTSECTIONNULL";
        /// <summary>
        /// Setting this rebuilds every existing period combo box through ReloadPeriodCmb, which can
        /// force a second-based selection back to day.
        /// </summary>
        public Security security
        {
            set
            {
                _security = value;
                ReloadPeriodCmb();
            }
            get
            {
                return _security;
            }
        }

        /// <summary>
        /// Returns the first built chart group that is both visible and focused, or null when there
        /// is none. The hidden group of a cell is skipped even if it still holds focus.
        /// </summary>
        public Widget FocusedWidget
        {
            get
            {
                Widget focusedWidget = null;
                foreach (Widget chartGroup in _allWidgetList)
                {
                    if (chartGroup.IsVisible && chartGroup.IsFocused)
                    {
                        focusedWidget = chartGroup;
                        break;
                    }
                }
                return focusedWidget;
            }
        }

        LayoutWindow _ownWindow;
        /// <summary>
        /// Recomputed on every read from the current account, the window's config directory name
        /// and _pageName. As a side effect it creates the directory and, when the file is missing,
        /// seeds Config/MutilCount with "1-1", which LoadParamter reads as a 2x2 layout.
        /// </summary>
        private string _filePath
        {
            get
            {
                // 用于区分不同用户数据路径
                string localAccount = NewProtocol.CurrentToken.Info.Account;
                string dirPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"users/{localAccount}/MultiScreen/{_ownWindow.MutilPeriodConfigInstance.ConfigDirectoryName}/MutilPeriod/");
                string path = dirPath + _pageName + ".ini";
                if (!System.IO.Directory.Exists(dirPath))
                {
                    System.IO.Directory.CreateDirectory(dirPath);
                }
                if (!System.IO.File.Exists(path))
                {
                    WinApi.WritePrivateProfileString("Config", "MutilCount", "1-1", path);
                }
                return path;
            }
        }

        /// <summary>
        /// Builds the 4x4 grid with every row and column at zero size, so nothing shows until
        /// SetRowColVisibility sizes a sub-grid. The cell contents come later, from
        /// MultiPeriodChartGroup_Loaded and the idle-time builds.
        /// </summary>
        public MultiPeriodChartGroup(Widget parentWidget, LayoutWindow ownWindow, string pageName)
        {
            _mainGrid = new Grid();
            _periodsList = new List<Period>() { Periods.trend, Periods.day, Periods.day, Periods.day, Periods.sixty_min, Periods.thirty_min ,
                                                          Periods.fifteen_min, Periods.day, Periods.five_min, Periods.three_min, Periods.one_min, Periods.day ,Periods.week, Periods.month, Periods.season, Periods.year };
            _trendTypeList = new List<ComponentType>()
            {
                ComponentType.Volume,ComponentType.None, ComponentType.MaCross,ComponentType.MacdCross,ComponentType.RoundTopCross, ComponentType.MorningCross,
                ComponentType.Dmi, ComponentType.Sar,ComponentType.BollingerBands,ComponentType.MomentumIndex,ComponentType.Combination
            };
            _candleTypeList = new List<ComponentType>()
            {
                ComponentType.Volume,ComponentType.RoundTopCross, ComponentType.MacdCross,ComponentType.MorningCross,ComponentType.None, ComponentType.Macd,
                ComponentType.MaCross, ComponentType.Sar,ComponentType.Dmi,ComponentType.SteamCandlestick,ComponentType.Candlestic,
                ComponentType.LineCandlestic,ComponentType.BollingerBands, ComponentType.HollowCandlestic,ComponentType.AmericanLine,ComponentType.Trix, ComponentType.Kdj
            };
            _pageName = pageName;
            Visibility = Visibility.Hidden;
            // Subscribes to the window's save command so cell settings are flushed when it runs.
            // Dispose removes this handler from the same window, so _ownWindow must keep pointing
            // to it.
            ConsoleCommands.MSSaveInSingleWindow.GetCommandBinding(ownWindow).Executed += ConsoleEvents_BeforeMakeWindow;
            // save the members
            _ownWindow = ownWindow;
            _parentWidget = parentWidget;
            // Creates 4 rows and 4 columns. The loops that follow zero them, so Layout reports no
            // visible row until parameters are loaded.
            controls_helper.set_grid_column_row(_mainGrid, 4, 4, true);
            foreach (RowDefinition rowDef in _mainGrid.RowDefinitions)
            {
                rowDef.Height = new GridLength(0d);
            }
            foreach (ColumnDefinition colDef in _mainGrid.ColumnDefinitions)
            {
                colDef.Width = new GridLength(0d);
            }
            this.Child = _mainGrid;
            // Hiding and showing the grid drive saving and reloading of the parameters.
            _mainGrid.IsVisibleChanged += Gird_IsVisibleChanged;
            this.Loaded += MultiPeriodChartGroup_Loaded;
            MouseMove += MultiPeriodChartGroup_MouseMove;
            // Registered with handledEventsToo set to true, so arrow keys still update the linked
            // cross lines after a chart group has already handled the key.
            AddHandler(PreviewKeyDownEvent, new KeyEventHandler(MultiPeriodChartGroupHotKeyHandle), true);
        }
        
        /// <summary>
        /// Runs when the window save command executes and writes the current cell settings to the
        /// INI file.
        /// </summary>
        private void ConsoleEvents_BeforeMakeWindow(object sender, ExecutedRoutedEventArgs e)
        {
            SaveParamter();
        }

        /// <summary>
        /// Creates the 16 borders in row-major order and grows each per-cell list by a null slot at
        /// the same step, so index i refers to the same cell in every list. LoadParamter runs last
        /// because it returns early while _borderList is still empty.
        /// </summary>
        void MultiPeriodChartGroup_Loaded(object sender, RoutedEventArgs e)
        {
            if (!is_first_init)//如果不是第一次加载就返回
            {
                return;
            }
            is_first_init = false;
            LoadPeriods();
            for (int rowIndex = 0; rowIndex < 4; rowIndex++)
            {
                for (int colIndex = 0; colIndex < 4; colIndex++)
                {
                    Border border = new Border();
                    border.SetBorderBrushKey(BrushKeys.L1);
                    // Cell 0 starts highlighted with L3, matching _lastSelIndex = 0.
                    // ChartGroup_IsVisibleChanged finds the active cell by looking for this brush.
                    if (rowIndex == 0 && colIndex == 0)
                    {
                        border.SetBorderBrushKey(BrushKeys.L3);
                    }

                    border.Margin = new Thickness(2d);
                    border.BorderThickness = new Thickness(1d);//设置边界宽度为1
                    _borderList.Add(border);
                    _periodCmbList.Add(null);
                    _trendList.Add(null);
                    _candleList.Add(null);
                    _trendContainerList.Add(null);
                    _candleContainerList.Add(null);
                    _mainGrid.Children.Add(border);
                    Grid.SetRow(border, rowIndex);
                    Grid.SetColumn(border, colIndex);
                }
            }

            //加载个参数
            LoadParamter();
        }

        /// <summary>
        /// Finds the active cell by looking for the border whose brush is L3, then takes that
        /// cell's trend or candle group according to the sender's module_period. Only when the
        /// sender is that group does it become focusable and take focus, so switching the period in
        /// the active cell moves keyboard focus to the newly shown chart.
        /// </summary>
        private void ChartGroup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Widget chartGroup = sender as Widget;           
            Border border = _borderList.FirstOrDefault(a => a.BorderBrush == Theme.Brushes[BrushKeys.L3]);
            int  index = _borderList.IndexOf(border);
            Widget currentChartGroup;
            if ((chartGroup as IRefactoryChartGroup).module_period == Periods.trend)
            {
                currentChartGroup = _trendList[index];
            }
            else
            {
                currentChartGroup = _candleList[index];
            }
            if (sender == currentChartGroup)
            {
                currentChartGroup.Focusable = true;
                currentChartGroup.Focus();
            }
            
        }

        /// <summary>
        /// A mouse press on a chart group makes its cell the active one. The cell index is looked
        /// up in the list matching the group's period kind, then every border is repainted: L3 for
        /// the chosen cell and L1 for the rest. A group missing from its list is ignored, and
        /// pressing in the cell that is already active changes nothing.
        /// </summary>
        private void ChartGroup_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Widget chartGroup = sender as Widget;
            int selIndex = 0;
            if ((chartGroup as IRefactoryChartGroup).module_period == Periods.trend)
            {
                selIndex = _trendList.IndexOf(chartGroup);
            }
            else
            {
                selIndex = _candleList.IndexOf(chartGroup);
            }
            if (selIndex < 0)
            {
                return;
            }
            if (_lastSelIndex != selIndex)
            {

                int tempIndex = 0;
                foreach (var border in _borderList)
                {
                    if (tempIndex == selIndex)
                    {
                        border.SetBorderBrushKey(BrushKeys.L3);
                    }
                    else
                    {
                        border.SetBorderBrushKey(BrushKeys.L1);
                    }

                    tempIndex++;
                }
                _lastSelIndex = selIndex;
            }
        }

        /// <summary>
        /// Switches a cell between its trend and candle charts. Choosing trend builds the trend
        /// container's widget on first use, shows it over the hidden candle container and records
        /// the cell in _trendShowIndex. Any other period clears that record if it pointed at this
        /// cell, builds the candle widget if needed, shows it and sets its module_period to the
        /// chosen period.
        /// </summary>
        void PeriodMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoadPeriodCmb)
                return;
            ComboBox comboBox = sender as ComboBox;
            int index = _periodCmbList.IndexOf(comboBox);
            if (index < 0)
            {
                return;
            }
            // The item's Tag holds the Period assigned in InitComboBoxItem.
            Period period = ((comboBox.SelectedItem as ComboBoxItem).Tag as Period);

            if (period == Periods.trend)
            {
                if (!_trendContainerList[index].IsExsistChartGroup)
                {
                    _trendContainerList[index].MakeWidget();
                }

                _trendContainerList[index].Visibility = Visibility.Visible;
                _candleContainerList[index].Visibility = Visibility.Hidden;
                _trendShowIndex = index;
            }
            else
            {
                // Clearing only when this cell held the trend leaves another cell's trend record
                // intact.
                if (_trendShowIndex == index)
                {
                    _trendShowIndex = -1;
                }

                if (!_candleContainerList[index].IsExsistChartGroup)
                {
                    _candleContainerList[index].MakeWidget();
                }
                _trendContainerList[index].Visibility = Visibility.Hidden;
                _candleContainerList[index].Visibility = Visibility.Visible;
                (_candleContainerList[index].ChartGroup as IRefactoryChartGroup).module_period = period;
            }
        }

        /// <summary>
        /// When the drop-down closes, focus goes back to the chart group in the same cell that
        /// matches the selected period. Nothing happens when no item is selected.
        /// </summary>
        void PeriodMenu_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            int index = _periodCmbList.IndexOf(comboBox);
            if (index < 0)
                return;

            if (comboBox.SelectedItem == null)
                return;
            Period period = ((comboBox.SelectedItem as ComboBoxItem).Tag as Period);
            if (period == Periods.trend)
            {
                _trendList[index].Focus();
            }
            else
            {
                _candleList[index].Focus();
            }
        }

        /// <summary>
        /// Hiding the grid saves the parameters. Showing it reapplies the page's candle indicators
        /// to the groups already built and then reloads the layout. On a first show before Loaded
        /// has run, LoadParamter does nothing because no borders exist yet.
        /// </summary>
        void Gird_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false)
            {//消失就保存参数
                SaveParamter();
            }
            else
            {//显示就加载参数
                this.SetCandleIndicators();
                LoadParamter();
            }
        }

        /// <summary>
        /// Mouse moves here, and the left and right arrow keys in the next handler, refresh the
        /// cross line and shadow in the other cells through SetShadow.
        /// </summary>
        private void MultiPeriodChartGroup_MouseMove(object sender, MouseEventArgs e)
        {
            SetShadow();
        }
        private void MultiPeriodChartGroupHotKeyHandle(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                SetShadow();
            }
        }

        /// <summary>
        /// When set before trend groups are built, this becomes their full indicator key set. When
        /// it is null, MakeTrendChartGroup falls back to the trend volume indicator alone.
        /// </summary>
        public HashSet<string> TrendIndicatorKeys { get; set; }
        /// <summary>
        /// Returns the zero-based index of the last visible row and of the last visible column, the
        /// same form stored in MutilCount. It finds the first row or column sized zero and
        /// subtracts one: after SetRowColVisibility(1, 2), row 2 and column 3 are the first zero
        /// ones, giving {1, 2}. If no row is zero the default 3 stands, and if row 0 is zero the
        /// result is -1, which SaveParamter does not write.
        /// </summary>
        public int[] Layout
        {
            get
            {
                int rowCount = 3;
                int colCount = 3;
                for (int i = 0; i < _mainGrid.RowDefinitions.Count; i++)
                {
                    if (_mainGrid.RowDefinitions[i].Height == new GridLength(0d))
                    {
                        rowCount = i - 1;
                        break;
                    }
                }
                for (int i = 0; i < _mainGrid.ColumnDefinitions.Count; i++)
                {
                    if (_mainGrid.ColumnDefinitions[i].Width == new GridLength(0d))
                    {
                        colCount = i - 1;
                        break;
                    }
                }
                return new int[] { rowCount, colCount };
            }
        }

        /// <summary>
        /// Takes the periods from the helper with both flags true, drops tick and sorts the rest.
        /// Trend is inserted at the front only when the sorted list lacks it. Existing combo boxes
        /// are not touched here.
        /// </summary>
        void LoadPeriods()
        {
            List<Period> periods = Helpers.GetAllPeiods(true, true);
            periods.Remove(Periods.tick);
            _periodList = Helpers.SortListPeriod(periods);
            if (_periodList.IndexOf(Periods.trend) < 0)
            {
                _periodList.Insert(0, Periods.trend);
            }
        }

        /// <summary>
        /// Creates a cell's period combo box sized to _periodCmbWidth and the chart title bar
        /// height and anchored top-left. It wires the selection and drop-down handlers and fills
        /// the items from _periodList.
        /// </summary>
        private ComboBox InitCombox()
        {
            var comboBox = new ComboBox();
            comboBox.VerticalAlignment = VerticalAlignment.Top;
            comboBox.HorizontalAlignment = HorizontalAlignment.Left;
            comboBox.Width = _periodCmbWidth;
            comboBox.Height = ChartHelpers.TitleBarHeight;
            comboBox.SetFontSizeKey("FontSize.Smaller");

            comboBox.VerticalContentAlignment = VerticalAlignment.Center;
            comboBox.SelectionChanged += new SelectionChangedEventHandler(this.PeriodMenu_SelectionChanged);
            comboBox.DropDownClosed += PeriodMenu_DropDownClosed;
            comboBox.DropDownOpened += PeriodMenu_DropDownOpened;
            InitComboBoxItem(comboBox);
            return comboBox;
        }

        /// <summary>
        /// Restricts the trend item to one cell. It scans the visible chart groups for a trend
        /// group; if one belongs to another cell, the trend item is hidden in this combo box. The
        /// item stays visible when no trend chart is showing or when this combo box belongs to the
        /// cell that shows it. Hidden is used rather than Collapsed, so the item keeps its slot in
        /// the list.
        /// </summary>
        void PeriodMenu_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                ComboBox visibleTrendChartComboBox = null;
                int index = 0;
                for (int i = 0; i < _allWidgetList.Count; i++)
                {
                    if (!_allWidgetList[i].IsVisible)
                        continue;
                    if (_trendList.Contains(_allWidgetList[i]))
                    {
                        visibleTrendChartComboBox = _periodCmbList[_trendList.IndexOf(_allWidgetList[i])];
                    }
                    index++;
                }

                foreach (ComboBoxItem comboBoxItem in comboBox.Items)
                {
                    Period filterPeriod = comboBoxItem.Tag as Period;
                    if (filterPeriod != null && filterPeriod == Periods.trend)
                    {
                        if (visibleTrendChartComboBox == null || visibleTrendChartComboBox == comboBox)
                        {
                            comboBoxItem.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            comboBoxItem.Visibility = Visibility.Hidden;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one item per entry of _periodList, skipping second-based periods when the market
        /// of this control's security lacks them. The trend item gets a fixed text label, while the
        /// other items show period.ToString(). Every item is made non-focusable and is not a tab
        /// stop.
        /// </summary>
        private void InitComboBoxItem(ComboBox periodMenu)
        {
            bool isHasSecondPeriodChinaFutures = security.Market.IsHasSecondPeriodChinaFutures();
            foreach (var period in this._periodList)
            {
                if (!isHasSecondPeriodChinaFutures && period.IsSecond)
                {
                    continue;
                }
                if (period == Periods.trend)
                {
                    var periodItem = new ComboBoxItem()
                    {
                        Tag = period,
                        Content = "分时",
                        Focusable = false,
                        IsTabStop = false
                    };
                    periodMenu.Items.Add(periodItem);
                }
                else
                {
                    var periodItem = new ComboBoxItem()
                    {
                        Tag = period,
                        Content = period.ToString(),
                        Focusable = false,
                        IsTabStop = false
                    };

                    periodMenu.Items.Add(periodItem);
                }

            }
        }

        /// <summary>
        /// Selects the first item whose Tag equals the period. This raises SelectionChanged and so
        /// switches the cell's chart unless isLoadPeriodCmb is set. When no item matches and
        /// nothing was selected, it falls back to index 1, the second item; when a selection
        /// already exists, it is kept.
        /// </summary>
        private void SetComboBoxPeriod(ComboBox periodMenu, Period period)
        {
            foreach (var item in periodMenu.Items)
            {
                var perV = (item as ComboBoxItem).Tag as Period;
                if (perV == period)
                {
                    periodMenu.SelectedItem = item;
                    return;
                }
            }
            if (periodMenu.SelectedIndex == -1)
                periodMenu.SelectedIndex = 1;
        }

        /// <summary>
        /// When the indicator configuration has an entry for _pageName, each built candle group
        /// restores its default indicators from that key set. Cells not yet built are skipped; they
        /// pick up the same set in MakeCandleChartGroup.
        /// </summary>
        private void SetCandleIndicators()
        {

            HashSet<string> indicatorKeys;

            if (IndicatorConfig.Instance.PageNameToCandleIndicatorIdsDic.TryGetValue(_pageName, out indicatorKeys))
            {
                foreach (var chartGroup in _candleList)
                {
                    if (chartGroup == null)
                        continue;
                    (chartGroup as IIndicatorManage).RestoreDefaultIndicators(indicatorKeys);
                }
            }
        }

        /// <summary>
        /// For every built chart group, writes to section MutilPeriod_{cell index}. Trend groups
        /// store the selected indicator name and size, the main and vice shortcut indicators, and
        /// IsShowTrend. Candle groups store their module_period name plus the candle counterparts.
        /// A cell's trend and candle groups share one section but use different keys. Finally
        /// MutilCount is updated from Layout. Any exception is logged, so a partially written file
        /// can remain.
        /// </summary>
        public void SaveParamter()
        {
            try
            {

                foreach (Widget widget in _allWidgetList)
                {

                    int index = -1;
                    if (_trendList.Contains(widget))
                    {
                        index = _trendList.IndexOf(widget);
                        string sectionName = "MutilPeriod_" + index.ToString();
                        WinApi.WritePrivateProfileString(
                           sectionName, "TrendSelectIndex", (widget as IChartGroupForMultiChart).SelectIndicatorName, _filePath);
                        WinApi.WritePrivateProfileString(
                          sectionName, "TrendSelectSize", (widget as IChartGroupForMultiChart).SelectIndicatorSize, _filePath);
                        WinApi.WritePrivateProfileString(
                          sectionName, "trend_main_indicator_last_visible", (widget as IChartGroupForMultiChart).TrendMainShortCutKeyIndicators, _filePath);
                        WinApi.WritePrivateProfileString(
                          sectionName, "trend_vice_indicator_last_visible", (widget as IChartGroupForMultiChart).TrendViceShortCutKeyIndicators, _filePath);
                        // IsShowTrend is "True" only for the cell recorded in _trendShowIndex, so
                        // at most one cell is saved as showing the trend.
                        if (_trendShowIndex == index)
                        {
                            WinApi.WritePrivateProfileString(sectionName, "IsShowTrend", "True", _filePath);
                        }
                        else
                        {
                            WinApi.WritePrivateProfileString(sectionName, "IsShowTrend", "False", _filePath);
                        }
                    }
                    else if (_candleList.Contains(widget))
                    {
                        index = _candleList.IndexOf(widget);
                        string sectionName = "MutilPeriod_" + index.ToString();
                        WinApi.WritePrivateProfileString(sectionName, "CandlePeriod",
                               ((widget as IRefactoryChartGroup).module_period).ToString(), _filePath);
                        WinApi.WritePrivateProfileString(sectionName, "CandleSelectIndex", (widget as IChartGroupForMultiChart).SelectIndicatorName, _filePath);
                        WinApi.WritePrivateProfileString(sectionName, "CandleSelectSize", (widget as IChartGroupForMultiChart).SelectIndicatorSize, _filePath);
                        WinApi.WritePrivateProfileString(
                          sectionName, "candle_main_indicator_last_visible", (widget as IChartGroupForMultiChart).CandleMainShortCutKeyIndicators, _filePath);
                        WinApi.WritePrivateProfileString(
                          sectionName, "candle_vice_indicator_last_visible", (widget as IChartGroupForMultiChart).CandleViceShortCutKeyIndicators, _filePath);
                    }

                }
                // Layout is recomputed on each access; a -1 in either part means no row or column
                // is visible, and the stored shape is then left as it was.
                if (Layout[0] >= 0 && Layout[1] >= 0)
                {
                    WinApi.WritePrivateProfileString("Config", "MutilCount", Layout[0].ToString() + "-" + Layout[1].ToString(), _filePath);
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "MultiPeriodChartGroup.SaveParamter", "");
            }
        }

        /// <summary>
        /// Reads MutilCount and applies it through SetRowColVisibility. The normal value is
        /// "row-col" with zero-based last indices, so "1-2" gives 2 rows by 3 columns. A value
        /// without a dash is an older format: CopySection first moves sections 2 and 3 to 4 and 5,
        /// then "2" gives one row of two cells, "1_2" gives two rows of one cell, and anything else
        /// gives a 2x2 grid.
        /// </summary>
        public void LoadParamter()
        {
            try
            {
                if (_borderList.Count == 0)
                    return;
                var fileParamDic = PrivotecHelper.ParseIniFile(_filePath, ParseIniFlag.Trim);
                var rowColStr = ini_file.GetPrivateProfileString(fileParamDic, "Config", "MutilCount", "1-1");

                if (!rowColStr.Contains("-"))
                {
                    CopySection();
                    fileParamDic = PrivotecHelper.ParseIniFile(_filePath, ParseIniFlag.Trim);
                }
                if (rowColStr.Contains("-"))
                {
                    int rowCount = 0;
                    // int.TryParse leaves 0 on failure, so a malformed part yields a single row or
                    // column.
                    int.TryParse(rowColStr.Split('-')[0], out rowCount);

                    int colCount = 0;
                    int.TryParse(rowColStr.Split('-')[1], out colCount);

                    SetRowColVisibility(rowCount, colCount);
                }
                else if (rowColStr == "2")
                {
                    SetRowColVisibility(0, 1);
                }
                else if (rowColStr == "1_2")
                {
                    SetRowColVisibility(1, 0);
                }
                else
                {
                    SetRowColVisibility(1, 1);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Quote.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Factory given to a cell's trend container. It creates a trend-family chart group through
        /// the module host, marks it as a multi-period group bound to this page's indicator group,
        /// hides the main-chart switch button and sets its indicator keys. It then registers the
        /// context menu and the chart functions from _trendTypeList, copies the parent widget's
        /// security and subscribes the visibility, period-change and mouse-down handlers. Finally
        /// it stores the group at _trendList[index] and in _allWidgetList.
        /// </summary>
        Widget MakeTrendChartGroup(string sectionName, int index)
        {

            // 创建Chart组件的代理对象
            IChartGroupAgent agent = ModuleHost.CreateObject(ModuleModel.WidgetKeys.RefactoryChartGroup, this.GetOwnerWindow()) as IChartGroupAgent;
            IComponentAgent componentAgent = ModuleHost.CreateObject(ModuleModel.WidgetKeys.RefactoryComponent) as IComponentAgent;
            Widget trendChartGroup = agent.MakeChartGroup(ChartFamily.Trend) as Widget;
            trendChartGroup.CastGroup = WidgetGroups.InLayout;
            (trendChartGroup as IRefactoryChartGroup).ChartGroupType = ChartGroupBusType.MultiPeriod;
            (trendChartGroup as IRefactoryChartGroup).IndicatorGroupName = _pageName;
            //隐藏一主 一副切换按钮
            (trendChartGroup as IRefactoryChartGroup).IsShowMainChartBtn = false;
            (trendChartGroup as IindictorKeysSettable).OuterSetIndicatorPanelVisible(ChartConfigManager.ChartShowConfig.IsShowIndicatorPanel, true);
            // The full key set is chosen before InitializeLayout. The shown set below then starts
            // with the trend volume indicator only.
            if (TrendIndicatorKeys != null)
            {
                (trendChartGroup as IindictorKeysSettable).AllIndicatorKeys = TrendIndicatorKeys;
            }
            else
            {
                (trendChartGroup as IindictorKeysSettable).AllIndicatorKeys = new HashSet<string>() { IndicatorIds.TrendVolumeIndicatorId };
            }
            (trendChartGroup as IRefactoryChartGroup).is_have_cross_line = true;
            (trendChartGroup as IRefactoryChartGroup).InitializeLayout();
            (trendChartGroup as IindictorKeysSettable).ShowIndicatorKeys = new HashSet<string>() { IndicatorIds.TrendVolumeIndicatorId };
            (trendChartGroup as IChartGroupForMultiChart).SetTitleEmptyWidth(_periodCmbWidth, true);
            (trendChartGroup as IChartGroupForMultiChart).ShowSimpleTrendTitle = true;

            trendChartGroup.IsVisibleChanged += ChartGroup_IsVisibleChanged;
            (trendChartGroup as IChartChangePeriodEvent).ChartChangePeriodEventHandler += MultiPeriodChartGroup_ChartChangePeriodEventHandler;
            List<IChartFunction> chartFunctionList = new List<IChartFunction>();
            // The function list is passed by ref through all three calls: the context menu from
            // BaseMenuList adds to it, InitFunctionByComponentType adds the component functions,
            // and the whole list is then registered on the group.
            componentAgent.BindChartGroupContextMenu(trendChartGroup as IRefactoryChartGroup, FuturesPageHelper.BaseMenuList, ref chartFunctionList);
            componentAgent.InitFunctionByComponentType(ChartFamily.Trend, _trendTypeList, ref chartFunctionList, is_register: true, is_use_minimap: false);
            componentAgent.RegisterFunctionByComponentType(trendChartGroup as IChartRegisterable, chartFunctionList);

            (trendChartGroup as ISecuritySettable).security = (_parentWidget as ISecuritySettable).security;
            trendChartGroup.PreviewMouseLeftButtonDown += ChartGroup_PreviewMouseLeftButtonDown;
            
            _trendList[index] = trendChartGroup;
            _allWidgetList.Add(trendChartGroup);
            return trendChartGroup;
        }

        /// <summary>
        /// Candle counterpart of the trend factory. It uses the page's candle indicator ids from
        /// IndicatorConfig when present, or else candle plus candle volume. It shows volume and MA
        /// at the start, hides indicator management, uses MultiPeriodMenuList for the context menu
        /// and keeps the zoom state per chart group. Like the trend factory, it copies the parent's
        /// security, subscribes the same handlers and stores the group at _candleList[index] and in
        /// _allWidgetList.
        /// </summary>
        Widget MakeCandleChartGroup(string sectionName, int index)
        {
            IChartGroupAgent agent = ModuleHost.CreateObject(ModuleModel.WidgetKeys.RefactoryChartGroup, this.GetOwnerWindow()) as IChartGroupAgent;
            IComponentAgent componentAgent = ModuleHost.CreateObject(ModuleModel.WidgetKeys.RefactoryComponent) as IComponentAgent;
            Widget candleChartGroup = agent.MakeChartGroup(ChartFamily.Candle) as Widget;
            (candleChartGroup as IRefactoryChartGroup).is_have_cross_line = true;
            (candleChartGroup as IRefactoryChartGroup).ChartGroupType = ChartGroupBusType.MultiPeriod;
            (candleChartGroup as IRefactoryChartGroup).InitializeLayout();
            candleChartGroup.CastGroup = WidgetGroups.InLayout;
            //设置主图指标组名
            (candleChartGroup as IRefactoryChartGroup).IndicatorGroupName = _pageName;
            //隐藏一主 一副切换按钮
            (candleChartGroup as IRefactoryChartGroup).IsShowMainChartBtn = false;
            (candleChartGroup as IindictorKeysSettable).OuterSetIndicatorPanelVisible(ChartConfigManager.ChartShowConfig.IsShowIndicatorPanel, true);
            HashSet<string> indicatorKeys;
            if (IndicatorConfig.Instance.PageNameToCandleIndicatorIdsDic.TryGetValue(_pageName, out indicatorKeys))
            {
                (candleChartGroup as IindictorKeysSettable).AllIndicatorKeys = indicatorKeys;
            }
            else
            {
                (candleChartGroup as IindictorKeysSettable).AllIndicatorKeys = new HashSet<string>() { IndicatorIds.CandleIndicatorId, IndicatorIds.CandleVolumeIndicatorId };
            }

            (candleChartGroup as IindictorKeysSettable).ShowIndicatorKeys = new HashSet<string>() { IndicatorIds.CandleVolumeIndicatorId, IndicatorIds.CandleMaIndicatorId };
            (candleChartGroup as IindictorKeysSettable).IsShowIndicatorManage = false;

            (candleChartGroup as IChartGroupForMultiChart).SetTitleEmptyWidth(_periodCmbWidth, true);
            (candleChartGroup as IChartGroupForMultiChart).ShowSimpleCandleTitle = true;
            (candleChartGroup as ICandleChartGroupSettable).ZoomIndexMemoryType = ZoomIndexMemoryTypes.ChartGroup;

            List<IChartFunction> chartFunctionList = new List<IChartFunction>();
            componentAgent.BindChartGroupContextMenu(candleChartGroup as IRefactoryChartGroup, FuturesPageHelper.MultiPeriodMenuList, ref chartFunctionList);
            componentAgent.InitFunctionByComponentType(ChartFamily.Candle, _candleTypeList, ref chartFunctionList, is_register: true, is_use_minimap: false);
            componentAgent.RegisterFunctionByComponentType(candleChartGroup as IChartRegisterable, chartFunctionList);

            candleChartGroup.IsVisibleChanged += ChartGroup_IsVisibleChanged;
            (candleChartGroup as IChartChangePeriodEvent).ChartChangePeriodEventHandler += MultiPeriodChartGroup_ChartChangePeriodEventHandler;
            (candleChartGroup as ISecuritySettable).security = (_parentWidget as ISecuritySettable).security;
            candleChartGroup.PreviewMouseLeftButtonDown += ChartGroup_PreviewMouseLeftButtonDown;

            _candleList[index] = candleChartGroup;
            _allWidgetList.Add(candleChartGroup);
            return candleChartGroup;
        }

        /// <summary>
        /// Builds a cell's contents: a new period combo box and two containers, trend and candle,
        /// each given the section name, the cell index and its factory method. All three share one
        /// Grid that becomes the border's child. The chart groups themselves are created later,
        /// when PeriodMenu_SelectionChanged calls MakeWidget on a container.
        /// </summary>
        void MakeChartGroup(int index)
        {
            // 创建Chart组件的代理对象
            IChartGroupAgent agent = ModuleHost.CreateObject(ModuleModel.WidgetKeys.RefactoryChartGroup, this.GetOwnerWindow()) as IChartGroupAgent;
            IComponentAgent componentAgent = ModuleHost.CreateObject(ModuleModel.WidgetKeys.RefactoryComponent) as IComponentAgent;
            ComboBox periodMenu = InitCombox();

            _periodCmbList[index] = periodMenu;
            string sectionName = "MutilPeriod_" + index.ToString();
            MultiPeriodChartContainer trendChartContainer = new MultiPeriodChartContainer(sectionName, index, MakeTrendChartGroup);
            MultiPeriodChartContainer candleChartContainer = new MultiPeriodChartContainer(sectionName, index, MakeCandleChartGroup);

            _trendContainerList[index] = trendChartContainer;
            _candleContainerList[index] = candleChartContainer;
            Grid grid = new Grid();
            grid.Children.Add(trendChartContainer);
            grid.Children.Add(candleChartContainer);
            grid.Children.Add(periodMenu);
            // A ZIndex of 100 keeps the combo box above whichever container is visible in the
            // shared grid.
            Panel.SetZIndex(periodMenu as UIElement, 100);
            _borderList[index].Child = grid;
        }

        /// <summary>
        /// Handles a chart group changing its own period. It finds the cell through either list,
        /// looks the period up in _periodList by name and selects it in that cell's combo box. That
        /// selection runs PeriodMenu_SelectionChanged, which shows the matching chart. Unknown
        /// groups or period names are ignored.
        /// </summary>
        void MultiPeriodChartGroup_ChartChangePeriodEventHandler(object sender, string periodName, int periodID)
        {
            var chartGroup = sender as Widget;
            if (chartGroup == null)
            {
                return;
            }
            //寻找被切换的ChartGroup所在位置
            int index = _trendList.FindIndex(x => x == chartGroup);
            if (index == -1)
            {
                index = _candleList.FindIndex(x => x == chartGroup);
            }
            if (index == -1)
            {
                return;
            }
            int newIndex = _periodList.FindIndex(x => x.name == periodName);
            if (newIndex < 0)
            {
                return;
            }
            SetComboBoxPeriod(_periodCmbList[index], _periodList[newIndex]);
        }

        /// <summary>
        /// Migration step for old-format files. It moves the stored contents of MutilPeriod_2 to
        /// MutilPeriod_4 and of MutilPeriod_3 to MutilPeriod_5 where those sections exist. With
        /// neither section present, it returns without writing.
        /// </summary>
        private void CopySection()
        {
            var fileParamDic = PrivotecHelper.ParseIniFile(_filePath, ParseIniFlag.Trim);
            if (!fileParamDic.ContainsKey("MutilPeriod_2") && !fileParamDic.ContainsKey("MutilPeriod_3"))
            {
                return;
            }
            if (fileParamDic.ContainsKey("MutilPeriod_2"))
            {
                SaveMultiPeriodConfig("MutilPeriod_2", "MutilPeriod_4", fileParamDic);
            }

            if (fileParamDic.ContainsKey("MutilPeriod_3"))
            {
                SaveMultiPeriodConfig("MutilPeriod_3", "MutilPeriod_5", fileParamDic);
            }
        }

        /// <summary>
        /// Copies the ten known keys from sourcePeriod to targetPeriod, writing a missing key as an
        /// empty string. Values come from the dictionary parsed by the caller, not from the file as
        /// it is being rewritten.
        /// </summary>
        private void SaveMultiPeriodConfig(string sourcePeriod, string targetPeriod, IniDictionary dic)
        {
            var trendSelectIndex = ini_file.GetPrivateProfileString(dic, sourcePeriod, "TrendSelectIndex", "");
            var trendSelectSize = ini_file.GetPrivateProfileString(dic, sourcePeriod, "TrendSelectSize", "");
            var isShowTrend = ini_file.GetPrivateProfileString(dic, sourcePeriod, "IsShowTrend", "");
            var candlePeriod = ini_file.GetPrivateProfileString(dic, sourcePeriod, "CandlePeriod", "");
            var candleSelectIndex = ini_file.GetPrivateProfileString(dic, sourcePeriod, "CandleSelectIndex", "");
            var candleSelectSize = ini_file.GetPrivateProfileString(dic, sourcePeriod, "CandleSelectSize", "");


            var trendMainIndicatorLastVisible = ini_file.GetPrivateProfileString(dic, sourcePeriod, "trend_main_indicator_last_visible", "");
            var trendViceIndicatorLastVisiblelast = ini_file.GetPrivateProfileString(dic, sourcePeriod, "trend_vice_indicator_last_visible", "");
            var candleMainIndicatorLastVisible = ini_file.GetPrivateProfileString(dic, sourcePeriod, "candle_main_indicator_last_visible", "");
            var candleViceIndicatorLastVisiblelast = ini_file.GetPrivateProfileString(dic, sourcePeriod, "candle_vice_indicator_last_visible", "");

            WinApi.WritePrivateProfileString(targetPeriod, "TrendSelectIndex", trendSelectIndex, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "TrendSelectSize", trendSelectSize, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "IsShowTrend", isShowTrend, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "CandlePeriod", candlePeriod, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "CandleSelectIndex", candleSelectIndex, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "CandleSelectSize", candleSelectSize, _filePath);

            WinApi.WritePrivateProfileString(targetPeriod, "trend_main_indicator_last_visible", trendMainIndicatorLastVisible, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "trend_vice_indicator_last_visible", trendViceIndicatorLastVisiblelast, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "candle_main_indicator_last_visible", candleMainIndicatorLastVisible, _filePath);
            WinApi.WritePrivateProfileString(targetPeriod, "candle_vice_indicator_last_visible", candleViceIndicatorLastVisiblelast, _filePath);

            // A null key and value passed to the Win32 WritePrivateProfileString call delete the
            // whole section, so the source section disappears after the copy.
            WinApi.WritePrivateProfileString(sourcePeriod, null, null, _filePath);
        }

        /// <summary>
        /// The source is the first visible chart group under the mouse that shows its cross line;
        /// without one, nothing changes. Every other visible group with a nonzero size that is not
        /// under the mouse is then updated. It hides its cross line and shadow when the source has
        /// no cross time or that time is outside the plot range. Otherwise it turns its cross line
        /// on and moves to the source's time and period.
        /// </summary>
        private void SetShadow()
        {
            Widget widget = null;
            foreach (Widget tempChart in _allWidgetList)
            {
                if (tempChart.IsVisible && tempChart.IsMouseOver && ((tempChart as IRefactoryChartGroup).menu_is_show_cross_line))
                {
                    widget = tempChart;
                    break;
                }
            }
            if (widget == null)
            {
                return;
            }
            foreach (Widget tempChart in _allWidgetList)
            {
                if (!tempChart.IsVisible || tempChart.ActualWidth <= 0 || tempChart.ActualHeight <= 0 || tempChart.IsMouseOver)
                {
                    continue;
                }
                DateTime etime = (widget as IChartGroupForMultiChart).GetCrossDateTime();
                // default(DateTime) has Year 1, so a cross time in year 1 is treated as the source
                // having no cross position.
                if (etime.Year == 1)
                {
                    (tempChart as IChartGroupForMultiChart).SetShadowEnable(false);
                    (tempChart as IChartGroupForMultiChart).HideCrossLines();
                    continue;
                }
                if ((widget as IChartGroupForMultiChart).IsOutPlotRange())
                {
                    (tempChart as IChartGroupForMultiChart).SetShadowEnable(false);
                    (tempChart as IChartGroupForMultiChart).HideCrossLines();
                    continue;
                }
                DateTime period_datetime = (widget as IChartGroupForMultiChart).GetPreDateTime(etime);
                var period = (widget as IRefactoryChartGroup).module_period;
                // A trend source supplies its trade-day date through GetTradeDayDateTime; for any
                // other source, etime also serves as the trade date.
                DateTime trade_datetime = etime;
                ITrendChartGroupGettable trendController = widget as ITrendChartGroupGettable;
                if (trendController != null)
                {
                    trade_datetime = trendController.GetTradeDayDateTime(etime);
                }
                (tempChart as IRefactoryChartGroup).menu_is_show_cross_line = true;
                (tempChart as IChartGroupForMultiChart).MoveToDate(
                        period_datetime,
                        etime,
                        period,
                        trade_datetime,
                        false, true);
            }
        }

        /// <summary>
        /// Takes the zero-based last row and last column indices. It zeroes every row and column
        /// and hides every border, then shows the top-left (rowCount+1) by (colCount+1) cells with
        /// star sizes. For example, (1, 2) shows cells 0, 1, 2, 4, 5 and 6.
        /// </summary>
        void SetRowColVisibility(int rowCount, int colCount)
        {
            if (_borderList.Count == 0)
            {
                return;
            }
            foreach (RowDefinition rowDef in _mainGrid.RowDefinitions)
            {
                rowDef.Height = new GridLength(0d);
            }
            foreach (ColumnDefinition colDef in _mainGrid.ColumnDefinitions)
            {
                colDef.Width = new GridLength(0d);
            }
            foreach (var border in _borderList)
            {
                border.Visibility = Visibility.Hidden;
            }
            for (int rowIndex = 0; rowIndex < rowCount + 1; rowIndex++)
            {
                for (int colIndex = 0; colIndex < colCount + 1; colIndex++)
                {
                    _borderList[rowIndex * 4 + colIndex].Visibility = Visibility.Visible;

                    _mainGrid.ColumnDefinitions[colIndex].Width = new GridLength(1d, GridUnitType.Star);

                }
                _mainGrid.RowDefinitions[rowIndex].Height = new GridLength(1d, GridUnitType.Star);
            }


            // Parsed once; every build queued below shares this snapshot.
            var fileParamDic = PrivotecHelper.ParseIniFile(_filePath, ParseIniFlag.Trim);
            int rowIndexTemp = 0;
            int colIndexTemp = 0;
            // Walks the 16 cells in row-major order. Cells past the column limit are skipped, and
            // the first row past the row limit ends the loop. Each visible cell without a
            // container gets its build queued at ApplicationIdle priority, which runs after work
            // queued at higher dispatcher priorities.
            for (int cycleIndex = 0; cycleIndex < 16; cycleIndex++)
            {
                // A C# for-loop variable is shared across iterations, so the lambda must capture
                // this per-iteration copy; otherwise every queued build would see the loop's final
                // value.
                int index = cycleIndex;
                rowIndexTemp = cycleIndex / 4;
                colIndexTemp = cycleIndex % 4;
                if (rowIndexTemp >= rowCount + 1)
                {
                    break;
                }
                if (colIndexTemp >= colCount + 1)
                {
                    continue;
                }
                if (_candleContainerList[index] == null)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                    {
                        // A second SetRowColVisibility call before idle time queues the same cell
                        // twice. This check makes the later run return once the container exists.
                        if (_candleContainerList[index] != null)
                        {
                            return;
                        }
                        MakeChartGroup(index);
                        SetDefaultConfig(index, fileParamDic);
                    }));
                }
            }
        }

        /// <summary>
        /// Restores a freshly built cell from the INI snapshot. With no sections at all, it only
        /// selects _periodsList[index]. Otherwise the cell shows trend when IsShowTrend is "True",
        /// or when it is cell 0 and MutilPeriod_0 is absent, and shows candle in every other case.
        /// The period is selected first because that selection builds the chart group through the
        /// container; only then are the indicator settings applied to _trendList or _candleList.
        /// </summary>
        private void SetDefaultConfig(int index, IniDictionary fileParamDic)
        {
            if (fileParamDic == null || fileParamDic.Keys.Count == 0)
            {
                SetComboBoxPeriod(_periodCmbList[index], _periodsList[index]);
            }
            else
            {
                string sectionName = "MutilPeriod_" + index.ToString();
                var isShowTrend = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "IsShowTrend", "");
                if (isShowTrend == "True" || (index == 0 && !fileParamDic.ContainsKey("MutilPeriod_0")))
                {
                    SetComboBoxPeriod(_periodCmbList[index], Periods.trend);

                    Widget tempChartGroup = _trendList[index];

                    var trendSelectIndex = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "TrendSelectIndex", DefaultSectionVal);
                    if (!trendSelectIndex.Equals(DefaultSectionVal))
                    {
                        (tempChartGroup as IChartGroupForMultiChart).SelectIndicatorName = trendSelectIndex.ToString();
                    }
                    var trendSelectSize = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "TrendSelectSize", "");
                    if (!string.IsNullOrEmpty(trendSelectSize))
                    {
                        (tempChartGroup as IChartGroupForMultiChart).SelectIndicatorSize = trendSelectSize.ToString();
                    }
                    var trendMainShortCutKeyLastVisibleIndicators = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "trend_main_indicator_last_visible", "");
                    if (!string.IsNullOrEmpty(trendMainShortCutKeyLastVisibleIndicators))
                    {
                        (tempChartGroup as IChartGroupForMultiChart).TrendMainShortCutKeyIndicators = trendMainShortCutKeyLastVisibleIndicators;
                    }
                    var trendViceShortCutKeyLastVisibleIndicators = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "trend_vice_indicator_last_visible", "");
                    if (!string.IsNullOrEmpty(trendViceShortCutKeyLastVisibleIndicators))
                    {
                        (tempChartGroup as IChartGroupForMultiChart).TrendViceShortCutKeyIndicators = trendViceShortCutKeyLastVisibleIndicators;
                    }
                }
                else
                {
                    // The stored name is matched against _periodList. An unmatched name keeps day,
                    // and a second-based match falls back to day when the parent widget's market
                    // lacks second periods. A missing key uses the cell's default instead, so cell
                    // 8 gets five_min.
                    var candlePeriodName = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "CandlePeriod", "");
                    Period candlePeriod = Periods.day;
                    if (!string.IsNullOrEmpty(candlePeriodName))
                    {
                        foreach (var period in _periodList)
                        {
                            if (period.name.ToString() == candlePeriodName)
                            {
                                if (period.IsSecond
                                    && !(_parentWidget as ISecuritySettable).security.Market.IsHasSecondPeriodChinaFutures())
                                {
                                    candlePeriod = Periods.day;
                                    break;
                                }
                                candlePeriod = period;
                                break;
                            }
                        }
                    }
                    else
                    {
                        candlePeriod = _periodsList[index];
                    }
                    SetComboBoxPeriod(_periodCmbList[index], candlePeriod);

                    var tempCandleChart = _candleList[index];
                    // Getting DefaultSectionVal back means the key is absent; a present but empty
                    // value is still applied as-is.
                    var candleSelectIndex = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "CandleSelectIndex", DefaultSectionVal);
                    if (!candleSelectIndex.Equals(DefaultSectionVal))
                    {
                        (tempCandleChart as IChartGroupForMultiChart).SelectIndicatorName = candleSelectIndex.ToString();
                    }
                    else
                    {
                        //选中默认"副图成交量和K线均线"
                        HashSet<string> indicatorKeys = (tempCandleChart as IindictorKeysSettable).ShowIndicatorKeys;
                        // Without a stored selection, this builds a comma-terminated list of the
                        // names of the group's shown indicator keys, so two named keys give
                        // "NameA,NameB,". Keys without a name are skipped, and an empty key set
                        // leaves SelectIndicatorName unchanged.
                        candleSelectIndex = string.Empty;
                        if (indicatorKeys.Count > 0)
                        {
                            foreach (var indicatorKey in indicatorKeys)
                            {
                                string indicatorName = IndicatorConfig.GetIndicatorName(indicatorKey);
                                if (!string.IsNullOrEmpty(indicatorName))
                                {
                                    candleSelectIndex += indicatorName + ",";
                                }
                            }
                            (tempCandleChart as IChartGroupForMultiChart).SelectIndicatorName = candleSelectIndex.ToString();
                        }
                    }

                    var candleSelectSize = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "CandleSelectSize", "");
                    if (!string.IsNullOrEmpty(candleSelectSize))
                    {
                        (tempCandleChart as IChartGroupForMultiChart).SelectIndicatorSize = candleSelectSize.ToString();
                    }

                    var candleMainShortCutKeyLastVisibleIndicators = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "candle_main_indicator_last_visible", "");
                    if (!string.IsNullOrEmpty(candleMainShortCutKeyLastVisibleIndicators))
                    {
                        (tempCandleChart as IChartGroupForMultiChart).CandleMainShortCutKeyIndicators = candleMainShortCutKeyLastVisibleIndicators;
                    }
                    var candleViceShortCutKeyLastVisibleIndicators = ini_file.GetPrivateProfileString(fileParamDic, sectionName, "candle_vice_indicator_last_visible", "");
                    if (!string.IsNullOrEmpty(candleViceShortCutKeyLastVisibleIndicators))
                    {
                        (tempCandleChart as IChartGroupForMultiChart).CandleViceShortCutKeyIndicators = candleViceShortCutKeyLastVisibleIndicators;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the zero-based indices back to counts and reports the layout as an action
        /// carrying a mode label and an orientation label. Shapes that are transposes of each other
        /// differ only in orientation, and the square shapes 2x2, 3x3 and 4x4 pass null. For
        /// example, rowCount 1 and colCount 2 become 2 rows by 3 columns. Shapes not listed, such
        /// as 1x1, send nothing.
        /// </summary>
        private void SendActionAboutMultiPeriod(int rowCount, int colCount)
        {
            rowCount++;
            colCount++;
            if (rowCount == 1 && colCount == 3)
            {
                SendAction("三图模式", "左右");
            }
            else if (rowCount == 3 && colCount == 1)
            {
                SendAction("三图模式", "上下");
            }
            else if (rowCount == 2 && colCount == 3)
            {
                SendAction("六图模式", "左右");
            }
            else if (rowCount == 3 && colCount == 2)
            {
                SendAction("六图模式", "上下");
            }
            else if (rowCount == 3 && colCount == 3)
            {
                SendAction("九图模式", null);
            }
            else if (rowCount == 4 && colCount == 1)
            {
                SendAction("四图模式", "上下");
            }
            else if (rowCount == 1 && colCount == 4)
            {
                SendAction("四图模式", "左右");
            }
            else if (rowCount == 2 && colCount == 4)
            {
                SendAction("八图模式", "左右");
            }
            else if (rowCount == 4 && colCount == 2)
            {
                SendAction("八图模式", "上下");
            }
            else if (rowCount == 4 && colCount == 3)
            {
                SendAction("十二图模式", "上下");
            }
            else if (rowCount == 3 && colCount == 4)
            {
                SendAction("十二图模式", "左右");
            }
            else if (rowCount == 4 && colCount == 4)
            {
                SendAction("十六图模式", null);
            }
            else if (colCount == 2 && rowCount == 1)
            {
                SendAction("二图模式", "左右");
            }
            else if (colCount == 1 && rowCount == 2)
            {
                SendAction("二图模式", "上下");
            }
            else if (colCount == 2 && rowCount == 2)
            {
                SendAction("四图模式", null);
            }

        }

        /// <summary>
        /// Sends a fixed action id for the favourites page with left-button-down input. The
        /// parameter array holds a fixed category label followed by the two given labels.
        /// </summary>
        private void SendAction(string param1, string param2)
        {
            CbasControl.SendActionAnywhere(25109, PageNames.FavouritesPage, Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.LeftButtonDown, Privotec.Cbas.CbasBurying.OpenSecurityPage, param: new string[] { "多周期图", param1, param2 });
        }

        /// <summary>
        /// Public entry that takes 1-based row and column counts. It converts them to the
        /// zero-based form, stores that as MutilCount, applies it and reports it; for example, (2,
        /// 3) writes "1-2". The upload registration is guarded, so a failure there is only logged
        /// and the layout change stands.
        /// </summary>
        public void SetColumnRow(int rowCount, int colCount)
        {
            rowCount--;
            colCount--;
            WinApi.WritePrivateProfileString("Config", "MutilCount", rowCount.ToString() + "-" + colCount.ToString(), _filePath);
            SetRowColVisibility(rowCount, colCount);

            SendActionAboutMultiPeriod(rowCount, colCount);
            try
            {
                UsersDirectoryManager.instance.uploadfiles += @"index_setting\MutilPeriod.ini";
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "MultiPeriodChartGroup.SetColumnRow", "");
            }
        }

        /// <summary>
        /// Rebuilds every existing combo box for the current security. Each box keeps its
        /// selection, or trend when it had none, falling back to day when a second-based period is
        /// no longer offered. Items are cleared and refilled while isLoadPeriodCmb is true. The
        /// flag is dropped only around SetComboBoxPeriod, so the reselection still updates the
        /// cell, for example by reapplying module_period to the candle group.
        /// </summary>
        public void ReloadPeriodCmb()
        {
            isLoadPeriodCmb = true;
            bool isHasSecondPeriodChinaFutures = security.Market.IsHasSecondPeriodChinaFutures();
            LoadPeriods();
            foreach (var periodItem in _periodCmbList)
            {
                if (periodItem == null)
                    continue;
                Period selPeriod = Periods.trend;
                if (periodItem.SelectedItem != null)
                {
                    Period temporiginSelPeriod = ((periodItem.SelectedItem as ComboBoxItem).Tag as Period);
                    if (!temporiginSelPeriod.IsSecond || (isHasSecondPeriodChinaFutures && temporiginSelPeriod.IsSecond))
                    {
                        selPeriod = temporiginSelPeriod;
                    }
                    else
                    {
                        selPeriod = Periods.day;
                    }
                }
                // Clearing the items drops the selection, and the SelectionChanged raised by that
                // is ignored because the flag is set.
                periodItem.Items.Clear();
                InitComboBoxItem(periodItem);
                isLoadPeriodCmb = false;
                SetComboBoxPeriod(periodItem, selPeriod);
                isLoadPeriodCmb = true;
            }
            isLoadPeriodCmb = false;
        }

        /// <summary>
        /// Sets DrawlineControlVisibleChanged to true on every built group that implements
        /// IRefactoryChartGroup and leaves any other group untouched.
        /// </summary>
        public void SetChartGroupDrawlineVisibleChanged()
        {
            foreach (Widget tempWidget in _allWidgetList)
            {
                if (!(tempWidget is IRefactoryChartGroup))
                {
                    continue;
                }
                (tempWidget as IRefactoryChartGroup).DrawlineControlVisibleChanged = true;
            }
        }

        #region 数据消息恢复
        public override void MarketChanged(string market)
        {
            // 目前Chart组件是依靠本身的Security关联来实现的刷新，不需要额外的代码刷新
            // no code here
        }

        public override void StartDataFeed()
        {
            // no code here
        }

        public override void StopDataFeed()
        {
            // no code here
        }

        /// <summary>
        /// 支持逻辑密封控件
        /// </summary>
        public override bool isLogicSealMember
        {
            get;
            set;
        }
        #endregion

        #region IDispose members

        /// <summary>
        /// Release resources.
        /// </summary>
        public override void Dispose()
        {
            // Detaches the save command handler that the constructor attached to the owning
            // window, so that window's command binding no longer calls into this control.
            base.Dispose();
            ConsoleCommands.MSSaveInSingleWindow.GetCommandBinding(_ownWindow).Executed -= ConsoleEvents_BeforeMakeWindow;
        }
        #endregion
    }
}
