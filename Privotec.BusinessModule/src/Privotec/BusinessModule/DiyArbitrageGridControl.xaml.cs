/*
 * Hosts a grid of the user's custom arbitrage securities, an add button, and a one-time guide tip
 * pointing at that button. The constructor starts grid setup, which builds a security grid widget
 * with its components and context menu and then loads the list from DiyArbitrageContractManager.
 * Later list-change events refresh the grid and the add button on the UI thread. A row selection
 * is forwarded to SelectionChanged and ConsoleEvents. Dispose must be called to detach from the
 * static list-changed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Privotec.Cbas;
using Privotec.ChartComponentAgent;
using Privotec.Core;
using Privotec.CompositeControl;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using Privotec.UI;
using Privotec.UI.Controls;
using Jalsavan.Sdk;
using Jalsavan.Sdk.DiyArbitrage;

namespace Privotec.BusinessModule
{
    public partial class DiyArbitrageGridControl : ContentControl, IDisposable
    {
        /// <summary>
        /// Raised with the first selected security only.
        /// </summary>
        public event Action<Security> SelectionChanged;

        Widget _securityGrid;
        /// <summary>
        /// Decides whether the GoToQuanationPage grid component is added during setup.
        /// </summary>
        bool _isNeedGotoQuotationPage;
        /// <summary>
        /// Built lazily by ShowGuideTip and null until then, so CloseGuideTip does nothing before
        /// it exists.
        /// </summary>
        Grid _gridGuide;

        public DiyArbitrageGridControl(bool isNeedGotoQuotationPage = true)
        {
            _isNeedGotoQuotationPage = isNeedGotoQuotationPage;

            InitializeComponent();

            // InitSecurityGrid runs synchronously up to its first await. The grid widget is
            // therefore created and placed before the constructor returns, but its securities
            // arrive later.
            StartInitSecurityGrid();

            IsVisibleChanged += DiyArbitrageGridControl_IsVisibleChanged;
            Loaded += DiyArbitrageGridControl_Loaded;

            // This static event keeps a reference to the control until Dispose removes the
            // handler.
            DiyArbitrageContractManager.DiyArbitrageListChanged += DiyArbitrageManager_DiyArbitrageListChanged;
        }

        private void DiyArbitrageGridControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Whether the tip appears depends on the add icon's visibility at load time, which may
            // come before the securities list has been loaded.
            ShowGuideTip();
        }

        void DiyArbitrageGridControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the control closes the tip, and closing also records the tip as shown.
            if (!IsVisible)
            {
                CloseGuideTip();
            }
        }

        /// <summary>
        /// An async void wrapper lets the constructor start the asynchronous setup. Exceptions are
        /// raised on the synchronization context, not thrown from the constructor.
        /// </summary>
        private async void StartInitSecurityGrid()
        {
            await InitSecurityGrid();
        }

        async Task InitSecurityGrid()
        {
            // The agent turns component types into function objects in funcs. These are later
            // registered on the grid together with the menu functions.
            var paintGridAgent = ModuleHost.CreateObject(WidgetKeys.PaintGridComponent) as Privotec.Interface.PaintGridInterface.IPaintGridComponentAgent;
            List<Privotec.Interface.PaintGridInterface.PaintGridComponentType> componentTypes = new List<Privotec.Interface.PaintGridInterface.PaintGridComponentType>();
            componentTypes.Add(Privotec.Interface.PaintGridInterface.PaintGridComponentType.MaxMinValue);
            // Only this component depends on the flag. Its parameter entry below is added either
            // way.
            if (_isNeedGotoQuotationPage)
                componentTypes.Add(Privotec.Interface.PaintGridInterface.PaintGridComponentType.GoToQuanationPage);
            componentTypes.Add(Privotec.Interface.PaintGridInterface.PaintGridComponentType.SyncCursor);
            componentTypes.Add(Privotec.Interface.PaintGridInterface.PaintGridComponentType.LinkageCursorAndQuote);
            componentTypes.Add(Privotec.Interface.PaintGridInterface.PaintGridComponentType.CopyData);
            var funcs = new List<Privotec.Interface.PaintGridInterface.IPaintGridFunction>();
            Privotec.Interface.PaintGridInterface.GoToQuatationPageParam gotoQuaotationParam = new Privotec.Interface.PaintGridInterface.GoToQuatationPageParam();
            var componentParam = new Dictionary<Privotec.Interface.PaintGridInterface.PaintGridComponentType, Privotec.Interface.PaintGridInterface.GridComponentBaseParams>();
            componentParam.Add(Privotec.Interface.PaintGridInterface.PaintGridComponentType.GoToQuanationPage, gotoQuaotationParam);
            // funcs is filled through ref and then extended at the context-menu step.
            paintGridAgent.InitFunctionByComponentType(componentTypes, componentParam, ref funcs);

            // The widget is configured through several interface casts, each of which assumes it
            // implements that interface.
            _securityGrid = ModuleHost.CreateWidget(WidgetKeys.SecurityPaintBaseGrid);

            //设置porperty
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGrid).GridBlock = new Block(-9, "自定义套利");
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGrid).GridMarket = Markets.UUAM;
            //是否可以滚动冻结列
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGridViewInterface).FrozenColumnCount = 4;
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGridViewInterface).ColumnWidthChangeable = true;
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGridScrollBar).VerticalScrollbarIsVisible = true;
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGridScrollBar).HorizontalScrollbarIsVisible = true;
            (_securityGrid as IBoardTypeSettable).SetBoardType(board_type.expression);
            ((Privotec.Interface.IGroupable)_securityGrid).CastGroup = Privotec.Interface.WidgetGroups.InLayout;

            //选择变化时事件            
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGridSelectionInterface).SecuritySelectionChanged += DiyArbitrageGridControl_SecuritySelectionChanged;
            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGrid).DisplayName = "自定义套利";

            //菜单
            List<Privotec.Interface.PaintGridInterface.PaintGridMenuType> menus = new List<Privotec.Interface.PaintGridInterface.PaintGridMenuType>();
            // The horizontal-compare menu entry is offered only when arbitrage trading is enabled.
            if (DiyArbitrageHelper.IsArbitrageTradeEnable())
            {
                menus.Add(Privotec.Interface.PaintGridInterface.PaintGridMenuType.HorizontalCompare);
            }
            menus.Add(Privotec.Interface.PaintGridInterface.PaintGridMenuType.UpdateVideoLink);
            menus.Add(Privotec.Interface.PaintGridInterface.PaintGridMenuType.WatchVideoOnLine);
            menus.Add(Privotec.Interface.PaintGridInterface.PaintGridMenuType.CopyData);
            menus.Add(Privotec.Interface.PaintGridInterface.PaintGridMenuType.SyncCursor);
            menus.Add(Privotec.Interface.PaintGridInterface.PaintGridMenuType.LinkageCursorAndQuote);
            menus.Add(Privotec.Interface.PaintGridInterface.PaintGridMenuType.MaxMinValue);
            // Binding the menu before registering means the functions it adds to funcs are
            // registered together with the component functions.
            paintGridAgent.BindChartGroupContextMenu(_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGrid, menus, ref funcs);
            paintGridAgent.RegisterFunctionByComponentType(_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGrid, funcs);

            // The grid is placed in the border before any data arrives.
            _borderGrid.Child = _securityGrid;

            //设置证券
            var securities = await DiyArbitrageContractManager.GetDiyArbitrageList();

            (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGrid).LocalSecurities = securities;
            // The add icon's visibility follows the loaded count, exactly as it does for later
            // list changes.
            UpdateAddIconVisibility(securities);
        }

        /// <summary>
        /// The event may arrive off the UI thread, so both updates are posted to the dispatcher.
        /// </summary>
        void DiyArbitrageManager_DiyArbitrageListChanged(List<Security> securities)
        {
            this.Dispatcher.InvokeAsync(() =>
            {
                // The icon is updated before the grid, so a list that grows past the limit hides
                // the icon and closes the tip.
                UpdateAddIconVisibility(securities);
                (_securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGrid).LocalSecurities = securities;
            });
        }

        private void _iconAdd_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            CbasControl.SendActionInPage(25147, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, new string[] { "自定义套利", "新建" });
            // Closing the tip here also stores the flag, so the tip does not return after the user
            // has used the button.
            CloseGuideTip();
            // Opens the editor in Add mode, owned by the window that contains this control.
            DiyArbitrageEditControl.ShowDiyArbitrageEditWindow(Window.GetWindow(this), DiyArbitrageOperation.Add);
        }

        private void DiyArbitrageGridControl_SecuritySelectionChanged(object sender, EventArgs e)
        {
            var grid = _securityGrid as Privotec.Interface.PaintGridInterface.ISecurityGridSelectionInterface;
            if (grid == null)
                return;

            // An empty selection produces no event.
            if (grid.SelectedSecurities == null || grid.SelectedSecurities.Count == 0)
                return;

            // Only index 0 is forwarded; further selected rows are ignored.
            var security = grid.SelectedSecurities[0];
            this.SelectionChanged?.Invoke(security);
            ConsoleEvents.InvokeDiyArbitrageSecurityChanged(security);
        }

        void UpdateAddIconVisibility(List<Security> securities)
        {
            // The icon is visible when the list is null or has at most four entries. For example,
            // 4 securities keep it visible and 5 hide it.
            _iconAdd.Visibility = (securities == null || securities.Count <= 4) ? Visibility.Visible : Visibility.Hidden;

            // IsVisible also reflects ancestor visibility, so an icon that is not on screen closes
            // an existing tip as well.
            if (!_iconAdd.IsVisible)
            {
                CloseGuideTip();
            }
        }

        void ShowGuideTip()
        {
            if (!_iconAdd.IsVisible)
                return;

            // The flag is stored as a string, and only a case-insensitive "True" suppresses the
            // tip.
            var userConfigValue = TitleBarUserConfigManagement.instance.GetValue(TitleBarUserConfigManagement.ShowedAddDiyArbitrageTip);
            if (userConfigValue.Equals("True", StringComparison.OrdinalIgnoreCase))
                return;

            // The tip is built only once. Later calls neither rebuild it nor make it visible again
            // after CloseGuideTip has hidden it.
            if (_gridGuide == null)
            {
                StackPanel spTip = new StackPanel() { Orientation = Orientation.Horizontal };
                TextBlock txtTip = new TextBlock() { Text = "立即新建自定义套利" };
                txtTip.SetForegroundKey(BrushKeys.Gray9);
                txtTip.SetFontSizeKey(FontKeys.Small);

                PrivotecIcon iconClose = new PrivotecIcon("DrawingGroup.CloseBtn")
                {
                    SizePattern = IconSizePattern.Normal12,
                    Cursor = Cursors.Hand,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                iconClose.MouseDown += Close_MouseDown;

                spTip.Children.Add(txtTip);
                spTip.Children.Add(iconClose);

                _gridGuide = new HornTipContainer(spTip, 168, new Thickness(25, 0, 0, 0));
                _gridMain.Children.Add(_gridGuide);

                // Places the tip just below the add icon, using the icon's position within
                // _gridMain. For example, an icon at (300, 10) with height 20 gives a left margin
                // of 300 and a top margin of 30.
                var pt = _iconAdd.TranslatePoint(new Point(0, 0), _gridMain);
                _gridGuide.Margin = new Thickness(pt.X, pt.Y + _iconAdd.ActualHeight, 0, 0);
            }

            
        }

        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CloseGuideTip();
        }

        /// <summary>
        /// Hides the tip rather than removing it, and persists the flag so later loads skip
        /// ShowGuideTip's build.
        /// </summary>
        void CloseGuideTip()
        {
            if (_gridGuide != null)
            {
                _gridGuide.Visibility = Visibility.Hidden;

                TitleBarUserConfigManagement.instance.SetValue(TitleBarUserConfigManagement.ShowedAddDiyArbitrageTip, "True");
            }
        }

        /// <summary>
        /// Only unsubscribes from the static list-changed event. Without this call the manager
        /// keeps the control alive.
        /// </summary>
        public void Dispose()
        {
            DiyArbitrageContractManager.DiyArbitrageListChanged -= DiyArbitrageManager_DiyArbitrageListChanged;
        }
    }
}
