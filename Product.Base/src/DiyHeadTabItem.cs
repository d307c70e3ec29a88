/*
 * A tab in a customizable workspace whose body is either a template picker or a free-form canvas
 * of draggable widget containers. Choosing a blank, system or user template fills the canvas
 * through LoadNewTemplateItem or InitLayout. Widgets then come from the tools window by click or
 * drag, and mouse handlers move, snap, merge, tear out and resize containers, all in _mainGrid
 * coordinates with positions held in each container's Margin. A static template list is shared by
 * every tab's picker, and its user entries are written to disk whenever they change. Each tab
 * keeps its own widget counts and, per container group, the security, trade account and product
 * class. Lock state flows from the tab to all its containers and, for the selected tab, on to the
 * parent tab control.
 */
using Flight.API;
using Flight.Base;
using Flight.BusinessModule;
using Flight.TradeCenter;
using Privotec.CompositeControl;
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.Chart.MainChart;
using Privotec.UI.StandardWindows;
using Privotec.Util;
using Privotec.BusinessModule;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Product.Base
{
    public partial class DiyHeadTabItem : DragTabItem, INewThemeColorChangedInterface
    {
        /// <summary>
        /// Body shown as Content once a layout is chosen; OpenToolsWindow adds the tools window
        /// into it, and the widget-limit tip and focus resets also target it.
        /// </summary>
        Grid gridTabItemContent;

        ScrollViewer scrollViewerMainGrid;

        public bool Inited { get; set; }

        /// <summary>
        /// Canvas holding the DiyWidgetContainer children. Every hit test, z-order, snap and
        /// placement here uses this grid's coordinates, and a container's position is its
        /// Margin.Left and Margin.Top inside it.
        /// </summary>
        private Grid _mainGrid;

        /// <summary>
        /// Owner handed to dialogs, new containers and some widgets.
        /// </summary>
        private LayoutWindow _ownerWindow;

        /// <summary>
        /// Kept as fields so MoreMouseLeftButtonDown can hide or show them per tab; they are
        /// created once, when MakeExpandMenu first runs.
        /// </summary>
        MenuItem renameMenu;
        MenuItem saveMenu;
        MenuItem menuCopy;
        MenuItem menuLock;
        MenuItem menuClear;
        Separator separator;
        /// <summary>
        /// Items placed at the top of the expand menu. MakeMSContextMenu copies this list into the
        /// menu only when the menu is first built, so items must be added before the first click.
        /// Items implementing IDiyMenuItem are notified each time the menu opens.
        /// </summary>
        public List<MenuItem> ExtraMenuItems { get; set; } = new List<MenuItem>();

        /// <summary>
        /// True while the tab shows the template picker. InitLayout sets it from its isTemplate
        /// argument and LoadNewTemplateItem clears it. While it is true the expand menu keeps only
        /// the close commands visible.
        /// </summary>
        public bool IsTempalteSelectItem = false;

        /// <summary>
        /// Set by LoadTemplateMouseLeftButtonDown when the chosen template has TemplateType 0.
        /// </summary>
        public bool IsSystemTemplateLayout = false;
        Grid templateSelectGrid;


        /// <summary>
        /// Filtered user-template copies handed out by ChangeTemplateSource.
        /// OnTemplateCollectionChanged copies each single-item add or remove on the shared list
        /// into every one of them, so an open user view follows later saves and deletes.
        /// </summary>
        private static List<ObservableCollection<DiyTemplateItem>> _listMyTemplates = new List<ObservableCollection<DiyTemplateItem>>();

        /// <summary>
        /// One list for all tabs, holding the blank entry, system templates and user templates,
        /// marked by TemplateType -1, 0 and 1. Its changes raise OnTemplateCollectionChanged.
        /// </summary>
        public static ObservableCollection<DiyTemplateItem> TemplateItemsCollection { get; set; } = new ObservableCollection<DiyTemplateItem>();

        public static readonly DependencyProperty LockStatusProperty;

        /// <summary>
        /// Key under which SaveLayoutConfig writes this tab's layout file. SaveAsTemplate assigns a
        /// new 14-digit yyyyMMddHHmmss value before each save.
        /// </summary>
        public string LayoutID;
        /// <summary>
        /// Runs once, before the type is first used. LoadTemplate runs before the CollectionChanged
        /// handler is attached, so the initial fill is not mirrored into _listMyTemplates, which is
        /// empty at that point anyway.
        /// </summary>
        static DiyHeadTabItem()
        {
            LockStatusProperty = DependencyProperty.Register("LockStatus", typeof(bool),
                 typeof(DiyHeadTabItem), new PropertyMetadata(false));
            LoadTemplate();

            TemplateItemsCollection.CollectionChanged += OnTemplateCollectionChanged;
        }

        /// <summary>
        /// Fills the shared list in a fixed order: the blank entry, then system templates, then
        /// user templates, so the picker always starts with the blank page. Each JSON source is
        /// skipped when it is empty, deserializes to null or has no data entries.
        /// </summary>
        static void LoadTemplate()
        {
            // TemplateType -1 marks the blank page, which LoadTemplateMouseLeftButtonDown sends to
            // LoadNewTemplateItem.
            TemplateItemsCollection.Add(new DiyTemplateItem("-1", "空白页", -1, ""));
            string systemStr = FuturesDiyTemplateManager.GetInstance().GetSystemTemplateJson();
            if (!string.IsNullOrEmpty(systemStr))
            {
                var JsonStr = JsonParser.Instanse.DeserializeToStr<FuturesDiyTemplateJson>(systemStr);
                if (JsonStr != null && JsonStr.data != null && JsonStr.data.Count > 0)
                {
                    foreach (var jsonData in JsonStr.data)
                    {
                        // Two system templates are filtered by product: one named entry is left
                        // out for ProductType.OptionDirect and another for
                        // ProductType.FuturesDirect. All others are always listed.
                        if (jsonData.Name == "日常盯盘" && ApiController.Instance.ProductType == ProductType.OptionDirect)
                            continue;
                        else if (jsonData.Name == "普通交易" && ApiController.Instance.ProductType == ProductType.FuturesDirect)
                            continue;
                        var coverImageDict = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"res\FutureDiy\SystemTemplate\CoverImage");
                        // Type 0 marks a system template. Its JSON Url is a file name, resolved
                        // against the cover-image folder under the application's base directory.
                        TemplateItemsCollection.Add(new DiyTemplateItem(jsonData.LayoutID, jsonData.Name, 0, System.IO.Path.Combine(coverImageDict, jsonData.Url)));
                    }
                }
            }
            // User templates come from a separate file and get type 1. They are the only entries
            // SaveTemplateConfig writes back.
            string jsonString = FuturesDiyTemplateManager.GetInstance().ReadJson();
            if (!string.IsNullOrEmpty(jsonString))
            {
                var jsonObject = JsonParser.Instanse.DeserializeToStr<FuturesDiyTemplateJson>(jsonString);
                if (jsonObject != null && jsonObject.data != null && jsonObject.data.Count > 0)
                {
                    foreach (var jsonData in jsonObject.data)
                    {
                        TemplateItemsCollection.Add(new DiyTemplateItem(jsonData.LayoutID, jsonData.Name, 1, jsonData.Url));
                    }
                }
            }
        }

        /// <summary>
        /// Passes the cover URL of every entry now in the shared list to the template manager;
        /// which files it then treats as unused is decided there.
        /// </summary>
        void DeleteUselessCoverImages()
        {
            FuturesDiyTemplateManager.GetInstance().DeleteTemplateCoverImage(TemplateItemsCollection.Select(r => r.TemplateUrl));
        }


        /// <summary>
        /// Handles a click on the more icon in a tab's template, and acts only when the icon's
        /// templated parent is a DiyHeadTabItem. The menu is built on the first click and reused
        /// afterwards. Before it opens, the editing items are collapsed for a template-picker tab
        /// and shown for a layout tab. Marking the event handled keeps parent elements from
        /// processing the same click.
        /// </summary>
        public void MoreMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((sender as PrivotecIcon)?.TemplatedParent is DiyHeadTabItem diyHeadTabItem)
            {
                if (ExpandMenu == null)
                {
                    ExpandMenu = MakeExpandMenu();
                    ExpandMenu.Opened += OnExpandMenuOpened;
                }
                if (diyHeadTabItem.IsTempalteSelectItem)
                {
                    renameMenu.Visibility = Visibility.Collapsed;
                    saveMenu.Visibility = Visibility.Collapsed;
                    menuCopy.Visibility = Visibility.Collapsed;
                    menuLock.Visibility = Visibility.Collapsed;
                    menuClear.Visibility = Visibility.Collapsed;
                    separator.Visibility = Visibility.Collapsed;
                    ExtraMenuItems.ForEach(r => r.Visibility = Visibility.Collapsed);

                }
                else
                {
                    renameMenu.Visibility = Visibility.Visible;
                    saveMenu.Visibility = Visibility.Visible;
                    menuCopy.Visibility = Visibility.Visible;
                    menuLock.Visibility = Visibility.Visible;
                    menuClear.Visibility = Visibility.Visible;
                    separator.Visibility = Visibility.Visible;
                    ExtraMenuItems.ForEach(r => r.Visibility = Visibility.Visible);
                }
                // Right-aligns the menu under the tab: offset equals tab width minus menu width.
                // ActualWidth is 0 until the menu has been shown once, so the 166 set in
                // MakeExpandMenu stands in for it then. For example, a 200-wide tab gives an
                // offset of 34.
                ExpandMenu.HorizontalOffset = diyHeadTabItem.ActualWidth - (ExpandMenu.ActualWidth == 0 ? 166 : ExpandMenu.ActualWidth);
                ExpandMenu.PlacementTarget = diyHeadTabItem;
                ExpandMenu.Placement = PlacementMode.Bottom;
                ExpandMenu.IsOpen = true;

                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets each extra menu item that implements IDiyMenuItem update itself for the parent tab
        /// control and this tab just as the menu opens.
        /// </summary>
        void OnExpandMenuOpened(object sender, RoutedEventArgs e)
        {
            foreach (MenuItem menuItem in ExtraMenuItems)
            {
                if (menuItem is IDiyMenuItem diyMenuItem)
                {
                    diyMenuItem.OnNotifyContextMenuOpening(Parent as DiyHeadTabControl, this);
                }
            }
        }
        /// <summary>
        /// Builds the menu in display order: extra items, copy, lock, clear, a separator, then
        /// rename, save as template, close and close all. MoreMouseLeftButtonDown hides all but the
        /// last two on a template-picker tab.
        /// </summary>
        ContextMenu MakeExpandMenu()
        {
            ContextMenu menu = new ContextMenu()
            {
                Width = 166
            };
            MakeMSContextMenu(menu);
            renameMenu = MakeMoreMenuItem("重命名");
            // Finds the tab to rename through the menu's PlacementTarget rather than this, so it
            // acts on the tab the menu was last placed under. ReNameTemplateTip leaves rename
            // empty on cancel, which keeps the old header.
            renameMenu.Click += (sender, e) =>
            {
                if (sender is MenuItem menuItem)
                {
                    if (menuItem.Parent is ContextMenu contextMenu)
                    {
                        if (contextMenu.PlacementTarget is DiyHeadTabItem diyHeadTabItem)
                        {
                            if (diyHeadTabItem.Parent is DiyHeadTabControl diyHeadTabControl)
                            {
                                var rename = "";
                                ReNameTemplateTip(diyHeadTabItem.Header.ToString(), "FuturesTemplateCtrl.LayputTipInputBlockName", ref rename);
                                if (!string.IsNullOrEmpty(rename))
                                {
                                    diyHeadTabItem.Header = rename;
                                }
                            }
                        }
                    }
                }
            };
            menu.Items.Add(renameMenu);
            saveMenu = MakeMoreMenuItem("保存为模板");
            saveMenu.Click += (sender, e) =>
            {
                SaveAsTemplate();
            };
            menu.Items.Add(saveMenu);
            MenuItem menuClose = MakeMoreMenuItem("关闭布局");
            menuClose.SetForegroundKey(BrushKeys.Red6);
            // The steps must stay in this order. First confirm, then ask every container whether
            // it may be removed, then move the selection off this tab, and only then dispose the
            // widgets and remove the tab. A veto from any container leaves the tab and its widgets
            // untouched.
            menuClose.Click += (sender, e) =>
            {
                var parent = this.Parent as DiyHeadTabControl;
                var isConfirmed = ConfirmDeleteLayout();
                if (!isConfirmed)
                {
                    return;
                }
                if (!IsCanClearContainers(_mainGrid))
                {
                    return;
                }
                if (parent.SelectedItem == this)
                {
                    // The parent control picks the tab to select next. Selection moves before
                    // Items.Remove so the closing tab is no longer selected when it leaves the
                    // control.
                    var diTabItem = parent.CurrentNextItem();
                    parent.SelectedItem = diTabItem;
                }
                ClearContainer();
                parent.Items.Remove(this);
            };
            menu.Items.Add(menuClose);
            MenuItem menuCloseAll = MakeMoreMenuItem("关闭所有布局");
            menuCloseAll.SetForegroundKey(BrushKeys.Red6);
            // Walks the tabs from last to first so removing one does not shift the indexes still
            // to visit. It stops at the first tab whose containers veto removal. Tabs with higher
            // indexes are already closed by then, and that tab and the earlier ones stay open.
            menuCloseAll.Click += (sender, e) =>
            {
                var isConfirmed = ConfirmDeleteAllLayout();
                if (!isConfirmed)
                {
                    return;
                }
                if (this.Parent is DiyHeadTabControl parent)
                {
                    for (int i = parent.Items.Count - 1; i >= 0; i--)
                    {
                        if (parent.Items[i] is DiyHeadTabItem diItem)
                        {
                            if (!DiyHeadTabItem.IsCanClearContainers(diItem._mainGrid))
                            {
                                return;
                            }
                            diItem.ClearContainer();
                            parent.Items.Remove(diItem);
                        }
                    }
                }
            };
            menu.Items.Add(menuCloseAll);
            return menu;
        }

        /// <summary>
        /// Adds the items that exist on both kinds of tab. ExtraMenuItems go first and keep their
        /// list order.
        /// </summary>
        void MakeMSContextMenu(ContextMenu menu)
        {
            foreach (var menuItem in ExtraMenuItems)
            {
                menu.Items.Add(menuItem);
            }
            menuCopy = MakeMoreMenuItem("复制");
            menuCopy.Click += OnCopyTabItem;
            menu.Items.Add(menuCopy);
            // The header of this item follows LockStatus, so one item serves as both lock and
            // unlock; OnLock toggles the state.
            menuLock = MakeLockUnlockItem();
            menuLock.Click += OnLock;
            menu.Items.Add(menuLock);
            menuClear = MakeMoreMenuItem("清空组件");
            menuClear.Click += OnClearContainer;
            menu.Items.Add(menuClear);

            // The 1-pixel separator divides layout-editing items from the tab-level commands below
            // it.
            separator = new Separator
            {
                Height = 1,
                Margin = new Thickness(0, 4, 4, 3)
            };
            separator.SetBackgroundKey(BrushKeys.L2);
            separator.HorizontalAlignment = HorizontalAlignment.Stretch;
            menu.Items.Add(separator);
        }
        /// <summary>
        /// Each item made here also passes its header text to CbasControl.SendActionAnywhere on
        /// click. This handler is attached before the caller's, so it runs first.
        /// </summary>
        MenuItem MakeMoreMenuItem(string header)
        {
            MenuItem item = new MenuItem
            {
                Header = header,
            };
            item.Click += (object sender, RoutedEventArgs e) =>
            {
                var menuItem = sender as MenuItem;
                CbasControl.SendActionAnywhere(25031, PageNames.FuturesDiyPage, Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.LeftButtonDown, Privotec.Cbas.CbasBurying.None, null, new string[] { "标签页", menuItem.Header.ToString() });
            };
            return item;
        }

        /// <summary>
        /// The header is bound to this tab's LockStatus through EnumsConverter, with a parameter
        /// that pairs the value true with one label and supplies another. The text therefore
        /// changes as the lock state changes. The reporting handler is attached before OnLock, so
        /// it sends the label shown before the toggle.
        /// </summary>
        MenuItem MakeLockUnlockItem()
        {
            MenuItem item = new MenuItem();
            item.SetBinding(HeaderedItemsControl.HeaderProperty, new Binding
            {
                Path = new PropertyPath("LockStatus"),
                Source = this,
                Converter = new EnumsConverter(),
                ConverterParameter = "true:解锁组件|锁定组件"
            });
            item.Click += (object sender, RoutedEventArgs e) =>
            {
                var menuItem = sender as MenuItem;
                CbasControl.SendActionAnywhere(25031, PageNames.FuturesDiyPage, Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.LeftButtonDown, Privotec.Cbas.CbasBurying.None, null, new string[] { "标签页", menuItem.Header.ToString() });
            };
            return item;
        }

        /// <summary>
        /// Copying is done by the parent DiyHeadTabControl, so this tab must be inside one.
        /// </summary>
        void OnCopyTabItem(object sender, RoutedEventArgs e)
        {
            var diyTabControl = this.Parent as DiyHeadTabControl;
            diyTabControl.CopyTabItem(this);
        }
        void OnLock(object sender, RoutedEventArgs e)
        {
            // Goes through the LockStatus setter so that every container and, for the selected
            // tab, the parent control follow.
            LockStatus = !LockStatus;
        }

        /// <summary>
        /// Clears the canvas after a confirmation dialog. Unlike closing, it does not ask
        /// containers through IsCanClearContainers first.
        /// </summary>
        void OnClearContainer(object sender, RoutedEventArgs e)
        {
            FuturesTemplateCtrl ctrl = new FuturesTemplateCtrl(_ownerWindow, "确认", "", FuturesTemplateCtrlType.Clear);
            ctrl.Win.ContentText = "确认清空组件？";
            ctrl.Win.Title = "清空组件";
            if (ctrl.Win.ShowDialog() == StandardDialogResult.Ok)
            {
                ClearContainer();
            }
        }

        /// <summary>
        /// Builds the picker. It has a 32-pixel gutter column and a wide column that holds, one per
        /// row, a title (51-pixel row), three filter tabs (38-pixel row) and a scrolling wrap panel
        /// of template cards drawn with the DiyTemplate resource. Each call creates a new grid and
        /// replaces _templateItemsControl, which ChangeTemplateSource then drives.
        /// </summary>
        public Grid CreateTemplateSelectGrid()
        {
            templateSelectGrid = new Grid();
            templateSelectGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(32, GridUnitType.Pixel) });
            templateSelectGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            templateSelectGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(51, GridUnitType.Pixel) });
            templateSelectGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(38, GridUnitType.Pixel) });
            templateSelectGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });


            TabControl tabControl = new TabControl
            {
                VerticalAlignment = VerticalAlignment.Bottom,
                BorderThickness = new Thickness(0),
                Margin = new Thickness(0, 0, 0, -4),
            };
            tabControl.SetValue(StyleProperty, null);
            tabControl.SetBackgroundKey(BrushKeys.Transparent);

            TabItem myTabItem = new TabItem()
            {
                Header = "全部",
            };
            myTabItem.SetValue(StyleProperty, Application.Current.Resources["DiyTemplateTabItemStyle"]);
            tabControl.Items.Add(myTabItem);


            TabItem myTabItem2 = new TabItem()
            {
                Header = "系统",

            };
            myTabItem2.SetValue(StyleProperty, Application.Current.Resources["DiyTemplateTabItemStyle"]);
            tabControl.Items.Add(myTabItem2);


            TabItem myTabItem3 = new TabItem()
            {
                Header = "我的",

            };
            myTabItem3.SetValue(StyleProperty, Application.Current.Resources["DiyTemplateTabItemStyle"]);
            tabControl.Items.Add(myTabItem3);
            // Tab order fixes the indexes 0, 1 and 2 that ChangeTemplateSource maps to all, system
            // and user templates.
            tabControl.SelectionChanged += (sender, e) =>
            {
                ChangeTemplateSource((sender as TabControl).SelectedIndex);
            };

            // Starts on the full shared list, matching the first filter tab, which is selected by
            // default.
            _templateItemsControl = new ItemsControl();
            _templateItemsControl.ItemsSource = TemplateItemsCollection;
            var template = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            _templateItemsControl.ItemsPanel = template;
            _templateItemsControl.SetValue(ItemsControl.ItemTemplateProperty, Application.Current.Resources["DiyTemplate"]);

            ScrollViewer scrollViewer = new ScrollViewer();
            scrollViewer.Content = _templateItemsControl;

            var textBlock = new TextBlock() { Text = "选择模板", HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Bottom };
            textBlock.SetForegroundKey(BrushKeys.C1);
            textBlock.SetFontSizeKey(FontKeys.Normal);

            templateSelectGrid.AddChild(textBlock, 1, 0);
            templateSelectGrid.AddChild(tabControl, 1, 1);
            templateSelectGrid.AddChild(scrollViewer, 1, 2);

            return templateSelectGrid;
        }
        /// <summary>
        /// Index 2 shows user templates (type 1), index 1 shows system templates (type 0), and any
        /// other index shows the shared list itself. Filtered views are snapshot collections. The
        /// user snapshot is registered in _listMyTemplates so later adds and removes reach it. The
        /// system snapshot is not registered, so changes to the shared list after the switch do not
        /// show in it.
        /// </summary>
        private void ChangeTemplateSource(int selectIndex)
        {
            if (selectIndex == 2)
            {
                var templateItems = TemplateItemsCollection
                    .Where(r => r.TemplateType == 1);
                ObservableCollection<DiyTemplateItem> templateItems1 = new
                    ObservableCollection<DiyTemplateItem>(templateItems);
                if (!_listMyTemplates.Contains(templateItems1))
                {
                    _listMyTemplates.Add(templateItems1);
                }

                _templateItemsControl.ItemsSource = templateItems1;
            }
            else if (selectIndex == 1)
            {
                var templateItems = TemplateItemsCollection
                    .Where(r => r.TemplateType == 0);
                ObservableCollection<DiyTemplateItem> templateItems1 = new
                    ObservableCollection<DiyTemplateItem>(templateItems);

                _templateItemsControl.ItemsSource = templateItems1;
            }
            else
            {
                _templateItemsControl.ItemsSource = TemplateItemsCollection;
            }

        }

        /// <summary>
        /// 判断Container能否清空
        /// </summary>
        /// <param name="mainGrid"></param>
        /// <returns></returns>
        public static bool IsCanClearContainers(Panel mainGrid)
        {
            if (mainGrid == null || mainGrid.Children == null)
            {
                return true;
            }
            foreach (DiyWidgetContainer diyWidgetContainer in mainGrid.Children)
            {
                CancelEventArgs args = new CancelEventArgs();
                diyWidgetContainer.InvokeRemoving(args);
                if (args.Cancel)
                {
                    return false;
                }
            }
            return true;
        }


        #region 工具

        private FuturesToolsClass futuresToolsClass;

        /// <summary>
        /// The first call creates the tools window through FuturesToolsClass and adds it to the
        /// content grid. Later calls toggle it between collapsed and visible. The 18-pixel top and
        /// right margin is reapplied on every call.
        /// </summary>
        public void OpenToolsWindow()
        {
            if (toolsWindow == null)
            {
                futuresToolsClass = new FuturesToolsClass();
                toolsWindow = futuresToolsClass.GetToolsWindow();
            }

            if (!gridTabItemContent.Children.Contains(toolsWindow))
            {
                gridTabItemContent.AddChild(toolsWindow, 0, 0);
            }
            else
            {
                toolsWindow.Visibility = toolsWindow.IsVisible ? Visibility.Collapsed : Visibility.Visible;
            }
            toolsWindow.Margin = new Thickness(0, 18, 18, 0);
        }

        #endregion
        #region 锁定
        /// <summary>
        /// Propagation happens in this setter, not in the dependency property, so code must assign
        /// LockStatus rather than call SetValue on LockStatusProperty.
        /// </summary>
        public bool LockStatus
        {
            get { return (bool)GetValue(LockStatusProperty); }
            set
            {
                SetValue(LockStatusProperty, value);
                // Requires _mainGrid to exist. Every container's IsLocked follows the tab, and
                // containers created later read LockStatus in GetWidgetContainer.
                foreach (var children in _mainGrid.Children)
                {
                    if (children is DiyWidgetContainer diyWidgetContainer)
                    {
                        diyWidgetContainer.IsLocked = value;
                    }

                }
                // Only the selected tab drives the parent control's lock state.
                if (IsSelected && Parent is DiyHeadTabControl diyHeadTabControl)
                {
                    diyHeadTabControl.LockStatus = value;
                }
            }
        }
        #endregion
        #region 组件增删，更新同组合约
        /// <summary>
        /// Last spawn point per widget name, used by ToolsMouseLeftButtonUp when there is no room
        /// to the right. The first spawn is centred and each later one moves 100 right and 100
        /// down, for example (400,250) then (500,350).
        /// </summary>
        private Dictionary<string, Point> dicWidgetInitLocation = new Dictionary<string, Point>();
        /// <summary>
        /// Live widget count per widget key on this tab. CreateRealWidget increments it, the
        /// container removal handler decrements it, ClearContainer resets it, and IsCanAddWidget
        /// reads it to cap new widgets.
        /// </summary>
        private Dictionary<string, int> dicWidgetCount = new Dictionary<string, int>();

        /// <summary>
        /// Drops a group's shared security, trade account and product class once no container on
        /// this tab belongs to the group. A group reused later then starts from the values of the
        /// first container that joins it, through DiyWidgetContainer_GroupChanged. Empty or null
        /// group names are ignored, and the scan stops at the first member found.
        /// </summary>
        private void ClearGroupSecurityDic(string Group)
        {
            if (!string.IsNullOrEmpty(Group))
            {
                int contains = 0;

                foreach (var containerChildren in _mainGrid.Children)
                {
                    if (containerChildren is DiyWidgetContainer diyWidgetContainer)
                    {
                        if (diyWidgetContainer.Group == Group)
                        {
                            contains++;
                            break;
                        }
                    }
                }
                if (contains == 0)
                {
                    if (GroupSecurityDic.ContainsKey(Group))
                    {
                        GroupSecurityDic.Remove(Group);
                    }
                    if (GroupTradeAccountDic.ContainsKey(Group))
                    {
                        GroupTradeAccountDic.Remove(Group);
                    }
                    if (GroupProductClassDic.ContainsKey(Group))
                    {
                        GroupProductClassDic.Remove(Group);
                    }
                }
            }
        }

        /// <summary>
        /// The container leaves the grid before the group check. Otherwise the container being
        /// removed would still count as a member, and its group data would survive.
        /// </summary>
        void RemoveContainer(DiyWidgetContainer container)
        {
            if (container != null)
            {

                _mainGrid.Children.Remove(container);
                container.Dispose();
                ClearGroupSecurityDic(container.Group);
            }
        }

        /// <summary>
        /// Records the latest security of a group; containers that join the group later adopt it in
        /// DiyWidgetContainer_GroupChanged. Containers without a group are not tracked.
        /// </summary>
        void UpdateSameGroupSecurity(string Group, Privotec.Core.Security security)
        {
            if (!string.IsNullOrEmpty(Group))
            {
                GroupSecurityDic[Group] = security;
            }
        }
        #endregion
        private void ShowLockTip()
        {
            if (this.Parent is DiyHeadTabControl diyHeadTabControl)
            {
                diyHeadTabControl.ShowLockTip();
            }
        }
        bool _isShowSaveTip;
        /// <summary>
        /// Called after every container move and widget add, but it forwards to the parent control
        /// only once per tab. The flag is set on the first call and later calls return at once.
        /// </summary>
        private void ShowSaveTip()
        {
            if (_isShowSaveTip)
            {
                return;
            }
            _isShowSaveTip = true;
            if (this.Parent is DiyHeadTabControl diyHeadTabControl)
            {
                diyHeadTabControl.ShowSaveTip();
            }
        }


        #region 自定义模板

        /// <summary>
        /// Handles a click on a template card. The card Border's DataContext is the chosen
        /// DiyTemplateItem, and its TemplateType selects blank, system or user loading. Inited is
        /// set after the blank and system paths even when loading reported a problem, but not when
        /// LoadUserTemplateItem rethrows.
        /// </summary>
        public void LoadTemplateMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var templateItem = (sender as Border).DataContext as DiyTemplateItem;
            if (templateItem.TemplateType == -1)
            {
                LoadNewTemplateItem();
            }
            else if (templateItem.TemplateType == 0)
            {
                IsSystemTemplateLayout = true;
                LoadSystemTemplateItem(templateItem.Name, templateItem.TemplateID);
            }
            else if (templateItem.TemplateType == 1)
            {
                LoadUserTemplateItem(templateItem.Name, templateItem.TemplateID);
            }
            Inited = true;
        }

        /// <summary>
        /// Saves the current canvas as a user template. The dialog is given the user names as the
        /// repeat list and the system names separately, and only on OK does anything change: a new
        /// LayoutID, a 222 by 116 cover snapshot, an updated template list, then the layout file
        /// and the template file are written.
        /// </summary>
        public void SaveAsTemplate()
        {
            FuturesTemplateCtrl control = new FuturesTemplateCtrl(_ownerWindow, "保存为模板", Header.ToString(), FuturesTemplateCtrlType.Add);
            control.TipMessageKey = "FuturesTemplateCtrl.TemplateTipInputBlockName";
            control.RepeatTextList = TemplateItemsCollection.Where(r => r.TemplateType == 1).Select(dr => dr.Name).ToList();
            control.SystemTemplateNameList = TemplateItemsCollection.Where(r => r.TemplateType == 0).Select(dr => dr.Name).ToList();
            var result = control.Win.ShowDialog();
            if (result == StandardDialogResult.Ok)
            {
                LayoutID = DateTime.Now.ToString("yyyyMMddHHmmss");
                string imageUrl = FuturesDiyTemplateManager.GetInstance().GetCoverImageUrl(LayoutID);
                ConvertToPng(_mainGrid, imageUrl);
                // When the dialog reports a name already taken, the first template with that name
                // is pointed at the new ID and cover, and its old layout file is deleted. The
                // template therefore keeps its place in the list rather than being appended.
                if (control.RepeatOrNot)
                {
                    string oldLayoutID = TemplateItemsCollection.Where(dr => dr.Name == control.Win.TbReName.Text).Select(dr => dr.TemplateID).ToList()[0];
                    UpdateDiyTemplateItem(oldLayoutID, LayoutID, imageUrl);
                    this.DeleteLayoutConfig(oldLayoutID);
                }
                else
                {
                    AddNewUserTemplateItem(new DiyTemplateItem(LayoutID, control.Win.TbReName.Text, 1, imageUrl));
                }
                // The layout file is written under the new LayoutID before the user-template list
                // that refers to it.
                this.SaveLayoutConfig();
                this.SaveTemplateConfig();

            }
        }
        /// <summary>
        /// Returns true only when the confirmation dialog, which names this tab's header, ends with
        /// OK.
        /// </summary>
        bool ConfirmDeleteLayout()
        {
            FuturesTemplateCtrl ctrl = new FuturesTemplateCtrl(_ownerWindow, "确认", Header.ToString(), FuturesTemplateCtrlType.Delete);
            ctrl.Win.ContentText = "确认删除布局\"" + Header.ToString() + "\"?";
            ctrl.Win.Title = "删除布局";
            return ctrl.Win.ShowDialog() == StandardDialogResult.Ok;
        }

        bool ConfirmDeleteAllLayout()
        {
            FuturesTemplateCtrl ctrl = new FuturesTemplateCtrl(_ownerWindow, "确认", Header.ToString(), FuturesTemplateCtrlType.Delete);
            ctrl.Win.ContentText = "确认删除全部布局?";
            ctrl.Win.Title = "删除全部布局";
            return ctrl.Win.ShowDialog() == StandardDialogResult.Ok;
        }

        /// <summary>
        /// Renders the grid at the screen's DPI into a bitmap and encodes it as PNG in memory. The
        /// PNG is read back into a System.Drawing bitmap, scaled to 222 by 116 by
        /// ScreenCutHelper.ZoomBitMap and saved to imageUrl. Any exception is logged and reported
        /// as false.
        /// </summary>
        private bool ConvertToPng(Grid element, string imageUrl)
        {
            try
            {
                // A Graphics for the desktop window supplies DpiX and DpiY and is disposed once
                // they have been read.
                Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
                RenderTargetBitmap targetBitmap =
                  new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight,
                  graphics.DpiX, graphics.DpiY, PixelFormats.Default);
                graphics.Dispose();
                targetBitmap.Render(element);
                PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
                pngEncoder.Frames.Add(BitmapFrame.Create(targetBitmap));
                // 将图片保存到磁盘中
                using (MemoryStream stream = new MemoryStream())
                {
                    pngEncoder.Save(stream);
                    using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
                    using (Bitmap bmp = new Bitmap(image))
                    {
                        Bitmap newPic = Privotec.Sdk.ScreenCutHelper.ZoomBitMap(bmp, 222, 116);
                        newPic.Save(imageUrl);
                        newPic.Dispose();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "DiyHeadTabItem.ConvertToPng", "");
                return false;
            }
        }

        /// <summary>
        /// Serializes this tab, including its containers, through FuturesDiyLayoutJson and writes
        /// the file keyed by LayoutID.
        /// </summary>
        private void SaveLayoutConfig()
        {
            string layoutJson = JsonParser.Instanse.Serialize(new FuturesDiyLayoutJson(this));
            FuturesDiyLayoutManager.GetInstance().WriteJson(layoutJson, LayoutID);
        }

        private void DeleteLayoutConfig(string layoutID)
        {
            FuturesDiyLayoutManager.GetInstance().DeleteLayoutFile(layoutID);
        }

        /// <summary>
        /// Only type 1 entries are written. The blank entry and system templates are rebuilt by
        /// LoadTemplate at startup.
        /// </summary>
        private void SaveTemplateConfig()
        {
            string templateJson = JsonParser.Instanse.Serialize(new FuturesDiyTemplateJson(TemplateItemsCollection.Where(dr => dr.TemplateType == 1).ToList()));
            FuturesDiyTemplateManager.GetInstance().WriteJson(templateJson);
        }

        /// <summary>
        /// The clicked icon's DataContext is the template to rename. Nothing happens on cancel or
        /// when the name is unchanged. Otherwise the parent control renames the template and the
        /// user-template file is rewritten.
        /// </summary>
        public void EditTemplateMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string rename = "";
            var image = sender as PrivotecIcon;
            var templateItem = image.DataContext as DiyTemplateItem;
            ReNameTemplateTip(templateItem.Name, "FuturesTemplateCtrl.TemplateTipInputBlockName", ref rename);
            if (!string.IsNullOrEmpty(rename) && templateItem.Name != rename)
            {
                if (this.Parent is DiyHeadTabControl diyHeadTabControl)
                {
                    diyHeadTabControl.RenameDiyTemplate(templateItem.TemplateID, rename);
                }
                SaveTemplateConfig();
            }
        }
        /// <summary>
        /// After confirmation the parent control removes the template, then the list file is
        /// rewritten and the template's layout file is deleted. Removing it from the shared list
        /// also removes it from every registered user view.
        /// </summary>
        public void DelTemplateMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var image = sender as PrivotecIcon;
            var templateItem = image.DataContext as DiyTemplateItem;
            FuturesTemplateCtrl ctrl = new FuturesTemplateCtrl(_ownerWindow, "确认", templateItem.Name, FuturesTemplateCtrlType.Delete);
            ctrl.Win.ContentText = "确认删除模板\"" + templateItem.Name + "\"?";
            ctrl.Win.Title = "删除模板";
            if (ctrl.Win.ShowDialog() == StandardDialogResult.Ok)
            {
                if (this.Parent is DiyHeadTabControl diyHeadTabControl)
                {
                    diyHeadTabControl.RemoveDiyTemplate(templateItem.TemplateID);
                }
                SaveTemplateConfig();
                DeleteLayoutConfig(templateItem.TemplateID);
            }
        }

        /// <summary>
        /// 重命名模板
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tipKey"></param>
        /// <param name="rename"></param>
        public void ReNameTemplateTip(string name, string tipKey, ref string rename)
        {
            var tabControl = this.Parent as TabControl;
            var nameList = tabControl.Items.Cast<TabItem>().Select(r => r.Header.ToString()).ToList();
            nameList.Remove(Header.ToString());

            FuturesTemplateCtrl control =
                new FuturesTemplateCtrl(_ownerWindow, "重命名", name, FuturesTemplateCtrlType.Rename);
            control.TipMessageKey = tipKey;
            control.RepeatTextList = nameList;
            control.IsAllowRepeat = false;

            control.SystemTemplateNameList =
                TemplateItemsCollection.Where(dr => dr.TemplateType == 0).Select(dr => dr.Name).ToList();
            control.IsTemplateSave = false;
            var result = control.Win.ShowDialog();
            if (result == StandardDialogResult.Ok)
            {
                rename = control.Win.TbReName.Text;
            }
        }

        #region TemplateItemsCollection操作
        /// <summary>
        /// If another template already holds the new name, that entry is removed first, so renaming
        /// onto an existing name replaces it. Then the first item with TemplateID gets the name.
        /// For example, renaming ID A to X while ID B is named X removes B and leaves only A named
        /// X. Only the first item holding the name is checked.
        /// </summary>
        public void RenameDiyTemplateItem(string TemplateID, string name)
        {
            DiyTemplateItem diyTemplateItem = TemplateItemsCollection.FirstOrDefault(r => r.Name == name);
            if (diyTemplateItem != null)
            {
                if (diyTemplateItem.TemplateID != TemplateID)
                {
                    TemplateItemsCollection.Remove(diyTemplateItem);
                }
            }
            for (int i = 0; i < TemplateItemsCollection.Count; i++)
            {
                if (TemplateItemsCollection[i].TemplateID == TemplateID)
                {
                    TemplateItemsCollection[i].Name = name;
                    break;
                }
            }
        }

        public static void AddNewUserTemplateItem(DiyTemplateItem item)
        {
            TemplateItemsCollection.Add(item);
        }
        /// <summary>
        /// Repoints the first entry whose ID is coverLayoutID at a new layout ID and cover image.
        /// The name and the position in the list are kept.
        /// </summary>
        public static void UpdateDiyTemplateItem(string coverLayoutID, string layoutID, string imageUrl)
        {
            for (int i = 0; i < TemplateItemsCollection.Count; i++)
            {
                if (TemplateItemsCollection[i].TemplateID == coverLayoutID)
                {
                    TemplateItemsCollection[i].TemplateID = layoutID;
                    TemplateItemsCollection[i].TemplateUrl = imageUrl;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes only the first entry with the ID; the removal is mirrored into registered user
        /// views.
        /// </summary>
        public void RemoveDiyTemplateItem(string TemplateID)
        {
            for (int i = 0; i < TemplateItemsCollection.Count; i++)
            {
                if (TemplateItemsCollection[i].TemplateID == TemplateID)
                {
                    TemplateItemsCollection.RemoveAt(i);
                    break;
                }
            }
        }
        #endregion
        #endregion
        #region 加载布局
        /// <summary>
        /// Starts an empty layout: it clears the canvas, leaves picker mode, takes a unique header
        /// from the parent control, shows the content grid and opens the tools window. The tab must
        /// already be inside a DiyHeadTabControl.
        /// </summary>
        public void LoadNewTemplateItem()
        {
            _mainGrid.Children.Clear();
            IsTempalteSelectItem = false;
            Header = (Parent as DiyHeadTabControl).GetUniqueHeader("新布局", false);
            Content = gridTabItemContent;
            OpenToolsWindow();
        }

        /// <summary>
        /// Reads the system layout for the template ID and builds it with GetDefaultSecurity passed
        /// in, so every container gets the default contract instead of the security stored in the
        /// layout. The header is made unique among the tabs before loading. Empty JSON shows a
        /// damaged-template message. JSON without data changes nothing. Exceptions are logged and
        /// not rethrown.
        /// </summary>
        public void LoadSystemTemplateItem(string header, string layoutID)
        {
            try
            {
                string templateName = header;
                header = (Parent as DiyHeadTabControl).GetUniqueHeader(header, true);
                string jsonString = FuturesDiyLayoutManager.GetInstance().ReadSystemLayoutJson(layoutID);
                if (!string.IsNullOrEmpty(jsonString))
                {
                    var jsonObject = JsonParser.Instanse.DeserializeToStr<FuturesDiyLayoutJson>(jsonString);
                    if (jsonObject != null && jsonObject.data != null)
                    {
                        Header = header;
                        var defaultSecurity = GetDefaultSecurity();
                        InitLayout(jsonObject, defaultSecurity, false);
                        // Passes the new tab's header to CbasControl.SendActionAnywhere after a
                        // system template has been laid out.
                        CbasControl.SendActionAnywhere(25040, PageNames.FuturesDiyPage, Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.LeftButtonDown, Privotec.Cbas.CbasBurying.None, null, new string[] { "新增系统模板布局", header });
                    }
                }
                else
                {
                    MessageBox.Show("模板\"" + templateName + "\"已损坏，无法加载");
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "DiyHeadTabItem.LoadSystemTemplateItem", "");
            }
        }

        /// <summary>
        /// Reads a user layout and keeps each container's stored security, because InitLayout gets
        /// no default. Otherwise it behaves like LoadSystemTemplateItem, except that exceptions are
        /// rethrown after logging.
        /// </summary>
        public void LoadUserTemplateItem(string header, string layoutID)
        {
            try
            {
                string templateName = header;
                header = (Parent as DiyHeadTabControl).GetUniqueHeader(header, true);
                string jsonString = FuturesDiyLayoutManager.GetInstance().ReadJson(layoutID);
                if (!string.IsNullOrEmpty(jsonString))
                {
                    var jsonObject = JsonParser.Instanse.DeserializeToStr<FuturesDiyLayoutJson>(jsonString);
                    if (jsonObject != null && jsonObject.data != null)
                    {
                        Header = header;
                        InitLayout(jsonObject);
                    }
                }
                else
                {
                    MessageBox.Show("模板\"" + templateName + "\"已损坏，无法加载");
                }
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "DiyHeadTabItem.LoadUserTemplateItem", "");
                throw ex;
            }
        }
        /// <summary>
        /// 布局 组件
        /// </summary>
        /// <param name="LayoutJson"></param>
        /// <param name="defaultSecurity">有非默认股票代码，就是布局文件中的合约，否则为默认的合约代码</param>
        /// <param name="isTemplate"></param>
        public void InitLayout(FuturesDiyLayoutJson LayoutJson, Security defaultSecurity = null, bool isTemplate = false)
        {
            if (LayoutJson == null || LayoutJson.data == null) return;
            _mainGrid.Children.Clear();
            IsTempalteSelectItem = isTemplate;
            if (!IsTempalteSelectItem)
            {
                if (LayoutJson.data.Containers != null)
                {
                    foreach (var contain in LayoutJson.data.Containers)
                    {

                        // Each container is built in its own callback, so a parse or creation
                        // error is logged and the other containers are still built.
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                List<FrameworkElement> diyWidgets = new List<FrameworkElement>();

                                // Starts at MaxValue so the first widget's minimum always wins. A
                                // later widget replaces it only when both its width and height are
                                // smaller. For example, (200,100) followed by (150,120) keeps
                                // (200,100), while (150,80) would replace it.
                                Size weightMinSize = new Size(double.MaxValue, double.MaxValue);
                                for (int index = 0; index < contain.WidgetList.Count; index++)
                                {
                                    var widgetData = contain.WidgetList[index];
                                    // Widget names have the form name_key_isTrade_needContact, as
                                    // CreateRealWidget writes them; the last two parts must parse
                                    // as bool.
                                    var name = widgetData.Name.Split('_')[0];
                                    var widgetKey = widgetData.Name.Split('_')[1];
                                    var IsTradeWidget = bool.Parse(widgetData.Name.Split('_')[2]);
                                    var IsNeedContact = bool.Parse(widgetData.Name.Split('_')[3]);
                                    var widgetConfig = widgetData.Config;
                                    diyWidgets.Add(CreateRealWidget(name, widgetKey, IsTradeWidget, IsNeedContact, widgetConfig));

                                    Size widgetMinSize;
                                    FuturesToolsClass.TryGetWidgetMinSizeByKey(widgetKey, out widgetMinSize);
                                    if (widgetMinSize.Width < weightMinSize.Width && widgetMinSize.Height < weightMinSize.Height)
                                    {
                                        weightMinSize = widgetMinSize;
                                    }
                                }
                                // The stored security is split on '|' and its two parts are passed
                                // to the Security constructor in reverse order. A non-null
                                // defaultSecurity overrides it for every container.
                                Privotec.Core.Security realSecurity = defaultSecurity == null ? new Privotec.Core.Security(contain.Security.Split('|')[1], contain.Security.Split('|')[0]) : defaultSecurity;

                                // needChangeMargin is false, so stored positions are used exactly
                                // without snapping, and loaded containers always allow security
                                // changes.
                                GetWidgetContainer(double.Parse(contain.Width),
                                    double.Parse(contain.ContentHeight),
                                    weightMinSize.Width,
                                    weightMinSize.Height,
                                    diyWidgets,
                                    new Thickness(
                                        double.Parse(contain.Left),
                                        double.Parse(contain.Top),
                                        0, 0),
                                    false,
                                    bool.Parse(contain.NeedSearch),
                                    contain.Group,
                                    realSecurity,
                                    true,
                                    contain.ShowSecurityName);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.Quote.LogError("Diy InitLayout error, msg:" + ex.ToString());
                            }
                        }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                    }
                }
                Content = gridTabItemContent;
            }
            else
            {
                Content = CreateTemplateSelectGrid();
            }
            LockStatus = true;

            Inited = true;
        }
        #endregion
        #region 鼠标悬浮和失去焦点
        public void ToolsMouseEnter(object sender, MouseEventArgs e)
        {
        }
        public void ToolsMouseLeave(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 拖动相关
        /// <summary>
        /// Snap distance in pixels: an edge within 100 of a grid border or a neighbour's edge snaps
        /// to it. It also widens the tear-out band in IsPointInContrainerMoveOutHotArea.
        /// </summary>
        private readonly int DISTANCE = 100;

        private Border toolsWindow;
        /// <summary>
        /// Popup showing the drag preview. toolsPopupInside is the 80 by 60 image shown while the
        /// cursor is over the tools window; toolsPopupOutside is the full-size outline shown over
        /// the canvas.
        /// </summary>
        Popup moveImagePopup;
        Border toolsPopupInside;
        Border toolsPopupOutside;

        /// <summary>
        /// Height of a container's tab strip. Merge hit tests only look at this top band, and
        /// preview outlines add it to the content height.
        /// </summary>
        const double TAB_ITEM_HEIGHT = 24;


        /// <summary>
        /// Grab point. For tool drags it is the cursor offset inside the tool's Border; for tab
        /// drags it is the cursor position in the grid at mouse down or at the last tear-out.
        /// </summary>
        private Point oldPoint;
        /// <summary>
        /// Cursor offset from the dragged container's top-left corner, stored as a width and height
        /// pair. It keeps the container from jumping to the cursor when a move starts.
        /// </summary>
        Size sizeMouseContainer = new Size();

        /// <summary>
        /// 组件之间的距离
        /// </summary>
        private readonly int ContainGap = 5;

        /// <summary>
        /// The container being dragged and the tab pressed in it. Both are cleared when the button
        /// is released over a container.
        /// </summary>
        DiyWidgetContainer dragDiyWidgetContainer = null;
        TabItem mouseDownTabItem = null;

        /// <summary>
        /// Height added to the outline preview for widgets that need the search panel.
        /// </summary>
        private int OLDSEARCHPANELHEIGHT = 32;
        /// <summary>
        /// 获取鼠标移动之后悬浮的组件，如果dragDiyWidgetContainer没有移动到另一个组件上，就返回null
        /// </summary>
        /// <param name="diyWidgetExcept"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private DiyWidgetContainer GetStayDiyWidget(DiyWidgetContainer diyWidgetExcept, Point point)
        {
            foreach (var children in _mainGrid.Children)
            {
                if (children is DiyWidgetContainer diyWidgetContainer)
                {
                    if (diyWidgetExcept == diyWidgetContainer)
                    {
                        continue;
                    }
                    if (IsPointStayRectangle(diyWidgetContainer.Margin.Left, diyWidgetContainer.Width, diyWidgetContainer.Margin.Top, TAB_ITEM_HEIGHT, point))
                    {
                        return diyWidgetContainer;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Container距离布局边框的距离，当Container靠近布局边框的时候
        /// </summary>
        /// <param name="beginX"></param>
        /// <param name="beginY"></param>
        /// <param name="diyWidgetSelf"></param>
        /// <returns></returns>
        private Dictionary<string, double> GetRealLeftAndTop(double beginX, double beginY, DiyWidgetContainer diyWidgetSelf)
        {
            Dictionary<string, double> dic = new Dictionary<string, double>();
            if (beginX <= DISTANCE)
            {
                dic["left"] = 0;
            }
            if (Math.Abs(_mainGrid.ActualHeight - beginY - diyWidgetSelf.ActualHeight) <= DISTANCE)
            {
                dic["top"] = _mainGrid.ActualHeight - diyWidgetSelf.ActualHeight;
            }
            // Top is checked after bottom, so in a grid too short to tell them apart the top
            // border wins; likewise the right-border check below wins over the left one.
            if (beginY <= DISTANCE)
            {
                dic["top"] = 0;
            }
            if (Math.Abs(_mainGrid.ActualWidth - beginX - diyWidgetSelf.ActualWidth) <= DISTANCE)
            {
                dic["left"] = _mainGrid.ActualWidth - diyWidgetSelf.ActualWidth;
            }
            foreach (var children in _mainGrid.Children)
            {
                if (!(children is DiyWidgetContainer diyWidgetContainer))
                {
                    continue;
                }
                if (diyWidgetSelf == diyWidgetContainer)
                {
                    continue;
                }
                // Horizontal snapping only considers neighbours whose vertical span comes within
                // DISTANCE of this container's. For example, a neighbour at top 0 with height 200
                // still counts for a container starting at y 300.
                if (!(beginY > diyWidgetContainer.Margin.Top + diyWidgetContainer.Height + DISTANCE || beginY + diyWidgetSelf.Height + DISTANCE < diyWidgetContainer.Margin.Top))
                {
                    // Aligns left edges, or places this container just right of the neighbour plus
                    // the 5-pixel gap. For example, with a neighbour at left 100 and width 400,
                    // beginX 560 is 60 from its right edge at 500, so left becomes 505.
                    if (Math.Abs(beginX - diyWidgetContainer.Margin.Left) <= DISTANCE)
                    {
                        dic["left"] = diyWidgetContainer.Margin.Left;
                    }
                    else if (Math.Abs(beginX - (diyWidgetContainer.Margin.Left + diyWidgetContainer.Width)) <= DISTANCE)
                    {
                        dic["left"] = diyWidgetContainer.Margin.Left + diyWidgetContainer.Width + ContainGap;
                    }
                    // Aligns this container's right edge to just before the neighbour's left edge,
                    // leaving the gap, or to the neighbour's right edge. The value returned is the
                    // left coordinate that achieves this.
                    if (Math.Abs(beginX + diyWidgetSelf.Width - diyWidgetContainer.Margin.Left) <= DISTANCE)
                    {
                        dic["right"] = diyWidgetContainer.Margin.Left - diyWidgetSelf.Width - ContainGap;
                    }
                    else if (Math.Abs(beginX + diyWidgetSelf.Width - (diyWidgetContainer.Margin.Left + diyWidgetContainer.Width)) <= DISTANCE)
                    {
                        dic["right"] = diyWidgetContainer.Margin.Left + diyWidgetContainer.Width - diyWidgetSelf.Width;
                    }
                }
                // The same rules along the vertical axis, applied to neighbours whose horizontal
                // span comes within DISTANCE of this container's.
                if (!(beginX > diyWidgetContainer.Margin.Left + diyWidgetContainer.Width + DISTANCE || beginX + diyWidgetSelf.Width + DISTANCE < diyWidgetContainer.Margin.Left))
                {
                    if (Math.Abs(beginY - diyWidgetContainer.Margin.Top) <= DISTANCE)
                    {
                        dic["top"] = diyWidgetContainer.Margin.Top;
                    }
                    else if (Math.Abs(beginY - (diyWidgetContainer.Margin.Top + diyWidgetContainer.Height)) <= DISTANCE)
                    {
                        dic["top"] = diyWidgetContainer.Margin.Top + diyWidgetContainer.Height + ContainGap;
                    }
                    if (Math.Abs(beginY + diyWidgetSelf.Height - diyWidgetContainer.Margin.Top) <= DISTANCE)
                    {
                        dic["bottom"] = diyWidgetContainer.Margin.Top - diyWidgetSelf.Height - ContainGap;
                    }
                    else if (Math.Abs(beginY + diyWidgetSelf.Height - (diyWidgetContainer.Margin.Top + diyWidgetContainer.Height)) <= DISTANCE)
                    {
                        dic["bottom"] = diyWidgetContainer.Margin.Top + diyWidgetContainer.Height - diyWidgetSelf.Height;
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// NaN and negative values become 0, so positions never fall past the top or left border.
        /// For example, a drop 30 pixels left of the border gives x 0.
        /// </summary>
        double CorrectDoubleValue(double value)
        {
            if (double.IsNaN(value) || value < 0)
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// Turns on the container's delayed resizing when the newly selected tab's content is a
        /// chart group, read from the key part of its name, and turns it off for any other widget.
        /// </summary>
        private void ContainerTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                DiyWidgetContainer diyWidgetContainer = sender as DiyWidgetContainer;
                if (diyWidgetContainer == null)
                {
                    return;
                }
                if (e.AddedItems == null || !(e.AddedItems.Count > 0))
                {
                    return;
                }
                TabItem tabItemSelected = e.AddedItems[0] as TabItem;
                if (tabItemSelected == null)
                {
                    return;
                }
                FrameworkElement frameworkElement = tabItemSelected.Content as FrameworkElement;
                if (frameworkElement == null)
                {
                    return;
                }
                if (frameworkElement.Name.Split('_')[1] == WidgetKeys.MainChartGroup)
                {
                    diyWidgetContainer.IsDelayResize = true;
                }
                else
                {
                    diyWidgetContainer.IsDelayResize = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ContainerDragElementMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DealElementMouseLeftButtonDown(sender, e, ClickSource.ContainerDrag);
        }
        private void ContainerMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DealElementMouseLeftButtonDown(sender, e, ClickSource.ContainerOwn);
        }

        private void ContainerMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            mouseDownTabItem = null;
            dragDiyWidgetContainer = null;
        }

        private void ContainerTabItemMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            mouseDownTabItem = Privotec.Sdk.Helpers.GetElementUnderMouse<TabItem>();
            DealElementMouseLeftButtonDown(sender, e, ClickSource.ContainerTabItem);
        }
        public void ToolsMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DealElementMouseLeftButtonDown(sender, e, ClickSource.ToolImage);
        }

        ClickSource clickSource = ClickSource.None;
        /// <summary>
        /// Records which gesture has started so that OnMouseMove and OnPreviewMouseLeftButtonUp
        /// know how to continue it. Each branch also requires the sender of the expected type.
        /// </summary>
        private void DealElementMouseLeftButtonDown(object sender, EventArgs e, ClickSource source)
        {
            clickSource = source;

            if (source == ClickSource.ContainerOwn && sender is DiyWidgetContainer diyWidgetContainer)
            {
                // Brings the clicked container to the front. For example, with z-indexes 3 and 5,
                // clicking the 3 gives it 6; the topmost container is left unchanged.
                var index = GetMaxZindex();
                //如果不是最高优先权，就改成最高优先权
                if (index > Panel.GetZIndex(diyWidgetContainer))
                {
                    Panel.SetZIndex(diyWidgetContainer, ++index);
                }
            }
            else if (source == ClickSource.ContainerDrag && sender is DiyWidgetContainer diyWidgetContainerDrag)
            {
                dragDiyWidgetContainer = diyWidgetContainerDrag;
                var currentPosition = (e as MouseButtonEventArgs).GetPosition(_mainGrid);

                sizeMouseContainer.Width = currentPosition.X - diyWidgetContainerDrag.Margin.Left;
                sizeMouseContainer.Height = currentPosition.Y - diyWidgetContainerDrag.Margin.Top;
                // Fixes the grid's size at its current actual size for the drag, so moving a
                // container by margin does not resize the grid. OnPreviewMouseLeftButtonUp sets
                // Width and Height back to NaN on drop.
                if (_mainGrid != null)
                {
                    _mainGrid.Height = _mainGrid.ActualHeight;
                    _mainGrid.Width = _mainGrid.ActualWidth;
                }
            }
            else if (source == ClickSource.ContainerTabItem && sender is DiyWidgetContainer diyWidgetContainerTabItem)
            {
                dragDiyWidgetContainer = diyWidgetContainerTabItem;
                oldPoint = (e as MouseButtonEventArgs).GetPosition(_mainGrid);
            }
            else if (source == ClickSource.ToolImage && sender is Border border)
            {
                if (border.DataContext is DiyToolWidgetItem widgetItem)
                {
                    // Builds a small image preview of the tool from its icon URL; it is shown in
                    // the popup once the pointer moves with the button held.
                    var imageBorder = new Border()
                    {
                        BorderThickness = new Thickness(1),
                        CornerRadius = new CornerRadius(2),
                        Child = new System.Windows.Controls.Image() { Source = new BitmapImage(new Uri(widgetItem.Url)), HorizontalAlignment = HorizontalAlignment.Center, Stretch = Stretch.Fill },
                    };
                    imageBorder.SetBackgroundKey(BrushKeys.Gray5);
                    imageBorder.SetBorderBrushKey(BrushKeys.L1);
                    toolsPopupInside = new Border()
                    {
                        Width = 80,
                        Height = 60,
                        Child = imageBorder,
                        DataContext = widgetItem
                    };
                    // Offset of the cursor inside the tool's Border, used later to keep the
                    // preview and the dropped widget under the point where the tool was grabbed.
                    oldPoint = (e as MouseButtonEventArgs).GetPosition(border);

                    moveImagePopup.Child = toolsPopupInside;
                }
            }

            SetContainerIntoHotStatus();
        }

        /// <summary>
        /// Continues the gesture chosen on mouse down; each branch acts only while the left button
        /// is still pressed.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Hit testing on the tools window is turned back on at every move and turned off only
            // during container drags.
            if (toolsWindow != null)
            {
                toolsWindow.IsHitTestVisible = true;
            }
            if (clickSource == ClickSource.ToolImage && e.LeftButton == MouseButtonState.Pressed)
            {
                if (toolsPopupInside != null)
                {
                    // Capturing on the grid keeps move and button-up events coming while the
                    // preview popup is over other elements.
                    if (!_mainGrid.IsMouseCaptured)
                    {
                        _mainGrid.CaptureMouse();
                    }
                    // Opened once per drag; the source tool item stays dimmed to 0.2 until the
                    // drop restores it.
                    if (!moveImagePopup.IsOpen)
                    {
                        moveImagePopup.IsOpen = true;
                        (toolsPopupInside.DataContext as DiyToolWidgetItem).Opacity = 0.2;
                    }
                    Point point = System.Windows.Input.Mouse.GetPosition(_mainGrid);
                    Point toolsGridLastPosition = toolsWindow.TranslatePoint(new Point(0, 0), _mainGrid);
                    // Over the tools window the small image follows the cursor. Over the canvas a
                    // full-size outline is shown, whose height adds 32 for the search panel when
                    // needed and 24 for the tab strip. For example, a 400 by 300 widget with
                    // search shows as 400 by 356.
                    if (IsPointStayRectangle(toolsGridLastPosition.X, toolsWindow.Width, toolsGridLastPosition.Y, toolsWindow.Height, point))
                    {
                        if (moveImagePopup.Child != toolsPopupInside)
                            moveImagePopup.Child = toolsPopupInside;
                    }
                    else
                    {
                        if (moveImagePopup.Child != toolsPopupOutside)
                        {
                            var toolsPopupInsideData = toolsPopupInside.DataContext as DiyToolWidgetItem;
                            toolsPopupOutside = new Border()
                            {
                                Width = toolsPopupInsideData.Width,
                                Height = toolsPopupInsideData.Height + (toolsPopupInsideData.NeedSearchContact ? OLDSEARCHPANELHEIGHT : 0) + TAB_ITEM_HEIGHT,
                                BorderThickness = new Thickness(1, 1, 1, 1),

                            };
                            toolsPopupOutside.SetBackgroundKey(BrushKeys.F2);
                            toolsPopupOutside.SetBorderBrushKey(BrushKeys.L3);
                            moveImagePopup.Child = toolsPopupOutside;
                        }
                    }
                    // Subtracting the grab offset keeps the preview under the cursor where the
                    // tool was picked up.
                    moveImagePopup.PlacementRectangle = new Rect(point.X - oldPoint.X, point.Y - oldPoint.Y, 0, 0);
                }
            }
            else if (clickSource == ClickSource.ContainerDrag && e.LeftButton == MouseButtonState.Pressed)
            {
                // A locked tab refuses the move: the lock tip is shown and the gesture is
                // cancelled until the next mouse down.
                if (LockStatus)
                {
                    ShowLockTip();
                    clickSource = ClickSource.None;
                    return;
                }
                if (toolsWindow != null)
                {
                    toolsWindow.IsHitTestVisible = false;
                }
                if (dragDiyWidgetContainer != null)
                {
                    Point point = e.GetPosition(_mainGrid);
                    double left = point.X - sizeMouseContainer.Width;
                    double top = point.Y - sizeMouseContainer.Height;
                    // Snap results are applied in order, so right overrides left and bottom
                    // overrides top when both are present.
                    Dictionary<string, double> value = GetRealLeftAndTop(left, top, dragDiyWidgetContainer);
                    double leftValue;
                    if (value.TryGetValue("left", out leftValue))
                    {
                        left = leftValue;
                    }
                    double rightvalue;
                    if (value.TryGetValue("right", out rightvalue))
                    {
                        left = rightvalue;
                    }
                    double topValue;
                    if (value.TryGetValue("top", out topValue))
                    {
                        top = topValue;
                    }
                    double bottomValue;
                    if (value.TryGetValue("bottom", out bottomValue))
                    {
                        top = bottomValue;
                    }
                    dragDiyWidgetContainer.Margin = new Thickness(left, top, 0, 0);
                    ShowSaveTip();
                }
            }
            else if (clickSource == ClickSource.ContainerTabItem && e.LeftButton == MouseButtonState.Pressed)
            {
                if (LockStatus)
                {
                    clickSource = ClickSource.None;
                    return;
                }
                // Tearing a tab out of a container into a new one requires an unlocked tab, a
                // recorded tab under the cursor and a container whose security may change.
                if (dragDiyWidgetContainer != null && mouseDownTabItem != null)
                {
                    if (!dragDiyWidgetContainer.IsSecurityChangeable)
                    {
                        return;
                    }

                    Point point = e.GetPosition(_mainGrid);
                    // Until the cursor leaves the header band (container width by 124 pixels), the
                    // tab stays in place.
                    if (IsPointInContrainerMoveOutHotArea(dragDiyWidgetContainer, point))
                    {
                        return;
                    }
                    // The widget leaves the old container before it becomes the sole item of a new
                    // one.
                    dragDiyWidgetContainer.RemoveMenuItem(mouseDownTabItem);

                    // The new container moves by the cursor's travel since mouse down, clamped at
                    // 0. For example, a container at (300,100) dragged from (350,110) to (420,300)
                    // is placed at (370,290).
                    var width = CorrectDoubleValue(dragDiyWidgetContainer.Margin.Left + point.X - oldPoint.X);
                    var height = CorrectDoubleValue(dragDiyWidgetContainer.Margin.Top + point.Y - oldPoint.Y);
                    FrameworkElement frameworkElement = mouseDownTabItem.Content as FrameworkElement;
                    string widgetType = frameworkElement.Name.Split('_')[1];
                    Size minSize = new Size();
                    minSize.Width = dragDiyWidgetContainer.MinWidth;
                    minSize.Height = dragDiyWidgetContainer.ContentMinHeight;
                    // The minimum size comes from the widget key. The out parameter replaces the
                    // two values assigned just above.
                    FuturesToolsClass.TryGetWidgetMinSizeByKey(widgetType, out minSize);

                    bool IsNeedContact = bool.Parse(frameworkElement.Name.Split('_')[3]);

                    DiyWidgetContainer newDiyWidgetContainer = GetWidgetContainer(
                    dragDiyWidgetContainer.Width,
                    dragDiyWidgetContainer.ContentHeight,
                    minSize.Width,
                    minSize.Height,
                    new List<FrameworkElement>() { frameworkElement },
                    new Thickness(width, height, 0, 0),
                    false, IsNeedContact,
                    dragDiyWidgetContainer.Group,
                    dragDiyWidgetContainer.SelectedSecurity,
                    dragDiyWidgetContainer.IsSecurityChangeable,
                    false);
                    // The new container becomes the dragged one and the gesture switches to
                    // ContainerDrag, so the remaining moves reposition it through the snapping
                    // branch above.
                    dragDiyWidgetContainer = newDiyWidgetContainer;
                    oldPoint = e.GetPosition(_mainGrid);
                    clickSource = ClickSource.ContainerDrag;
                }
            }

            SetContainerIntoHotStatus();
        }
        /// <summary>
        /// Ends whatever gesture is active. The finally block always resets clickSource and the
        /// hover highlight, including after early returns.
        /// </summary>
        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            try
            {
                if (_mainGrid.IsMouseCaptured)
                {
                    _mainGrid.ReleaseMouseCapture();
                }
                if (clickSource == ClickSource.ToolImage)
                {
                    if (moveImagePopup != null && moveImagePopup.IsOpen)
                    {
                        moveImagePopup.IsOpen = false;
                        (toolsPopupInside.DataContext as DiyToolWidgetItem).Opacity = 1;
                        Point point = System.Windows.Input.Mouse.GetPosition(_mainGrid);
                        Point toolsGridLastPosition = toolsWindow.TranslatePoint(new Point(0, 0), _mainGrid);
                        // A drop back onto the tools window cancels the add.
                        if (!IsPointStayRectangle(toolsGridLastPosition.X, toolsWindow.Width, toolsGridLastPosition.Y, toolsWindow.Height, point))
                        {
                            var widgetItem = toolsPopupInside.DataContext as DiyToolWidgetItem;
                            // At the per-key limit a tip is shown and nothing is created.
                            if (!IsCanAddWidget(widgetItem.WidgetKeys))
                            {
                                Privotec.Sdk.TippBox.Show("FuturesDiy.LimitWidgetCount", gridTabItemContent, PlacementMode.Center, 2);
                                return;
                            }
                            // Adding the mouse-order widget sets a guide flag and hides the tool's
                            // notice badge.
                            if (widgetItem.WidgetKeys == "MouseOrder")
                            {
                                FuncGuideConfigManager.instance.SetValue("IsShowDiyMouseOrderTips", "True");
                                widgetItem.NoticeVisibility = Visibility.Hidden;
                            }
                            // A drop on the tab strip of a container that allows security changes
                            // adds the widget as a new tab there. Anywhere else it creates a new
                            // container at the drop point minus the grab offset, clamped to the
                            // grid.
                            var diyWidgetContainer = GetStayDiyWidget(null, point);
                            if (diyWidgetContainer == null ||
                                !diyWidgetContainer.IsSecurityChangeable)
                            {
                                CreateWidget(widgetItem, CorrectDoubleValue(point.X - oldPoint.X), CorrectDoubleValue(point.Y - oldPoint.Y));
                            }
                            else
                            {
                                AddWidgetItemToDiyWidgetContainer(diyWidgetContainer, widgetItem);
                            }
                            ShowSaveTip();
                            Privotec.Sdk.CbasControl.SendActionAnywhere(25031, PageNames.FuturesDiyPage, Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.LeftButtonDown, Privotec.Cbas.CbasBurying.None, null, new string[] { "新增插件", widgetItem.Name });//新增插件
                        }
                        toolsPopupInside = null;
                    }
                }
                else if (clickSource == ClickSource.ContainerDrag)
                {
                    // Dropping a container onto another container's tab strip merges them when
                    // both allow security changes. The dragged container is removed and each of
                    // its widgets is added as a tab of the target.
                    if (dragDiyWidgetContainer != null)
                    {
                        if (dragDiyWidgetContainer.IsMouseCaptured)
                        {
                            dragDiyWidgetContainer.ReleaseMouseCapture();
                        }


                        if (!dragDiyWidgetContainer.IsSecurityChangeable)
                        {
                            return;
                        }

                        Point point = System.Windows.Input.Mouse.GetPosition(_mainGrid);
                        DiyWidgetContainer diyWidgetContainer = GetStayDiyWidget(dragDiyWidgetContainer, point);
                        if (diyWidgetContainer != null)
                        {
                            if (!diyWidgetContainer.IsSecurityChangeable)
                            {
                                return;
                            }

                            this.RemoveContainer(dragDiyWidgetContainer);

                            foreach (FrameworkElement frameworkElement in dragDiyWidgetContainer.MenuItemsSource)
                            {
                                AddWidgetToDiyWidgetContainer(diyWidgetContainer, frameworkElement);
                            }
                        }
                    }
                    // Restores automatic sizing of the grid after the drag.
                    _mainGrid.Height = double.NaN;
                    _mainGrid.Width = double.NaN;
                }
            }
            finally { clickSource = ClickSource.None; SetContainerIntoHotStatus(); }
        }
        private void OnLayoutGridMouseLeave(object sender, MouseEventArgs e)
        {
            SetContainerIntoHotStatus();
        }

        /// <summary>
        /// Clicking the canvas outside a text box moves focus from a focused text box to the
        /// content grid; clicks on a text box are left alone.
        /// </summary>
        private void OnLayOutGridMouseDown(object sender, MouseButtonEventArgs e)
        {
            var textBox = Privotec.Sdk.Helpers.GetElementUnderMouse<TextBox>();
            if (textBox != null)
            {
                return;
            }
            if (System.Windows.Input.Keyboard.FocusedElement is TextBox)
            {
                gridTabItemContent.Focus();
            }
        }

        /// <summary>
        /// 需要处理容器的大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContainerThumbResize(object sender, ThumbResizeRoutedEventArgs e)
        {
            DiyWidgetContainer diyWidgetContainer = e.ResizeContainer;
            double left = CorrectDoubleValue(diyWidgetContainer.Margin.Left);
            double top = CorrectDoubleValue(diyWidgetContainer.Margin.Top);
            DragDirection direction = e.DragDirection;
            Dictionary<string, double> value = GetRealLeftAndTop(left, top, diyWidgetContainer);
            double leftValue;
            if (value.TryGetValue("left", out leftValue))
            {
                if ((direction & DragDirection.left) == DragDirection.left)
                {
                    diyWidgetContainer.SetWidth(diyWidgetContainer.Width + (diyWidgetContainer.Margin.Left - leftValue));
                    diyWidgetContainer.Margin = new Thickness(leftValue, diyWidgetContainer.Margin.Top, 0, 0);
                }
            }
            double rightValue;
            if (value.TryGetValue("right", out rightValue))
            {
                if ((direction & DragDirection.right) == DragDirection.right)
                {
                    diyWidgetContainer.SetWidth(diyWidgetContainer.Width + (rightValue - diyWidgetContainer.Margin.Left));
                }
            }
            double topValue;
            if (value.TryGetValue("top", out topValue))
            {
                if ((direction & DragDirection.top) == DragDirection.top)
                {
                    diyWidgetContainer.SetHeight(diyWidgetContainer.Height + (diyWidgetContainer.Margin.Top - topValue));
                    diyWidgetContainer.Margin = new Thickness(diyWidgetContainer.Margin.Left, topValue, 0, 0);
                }
            }
            double bottomValue;
            if (value.TryGetValue("bottom", out bottomValue))
            {
                if ((direction & DragDirection.bottom) == DragDirection.bottom)
                {
                    diyWidgetContainer.SetHeight(diyWidgetContainer.Height + (bottomValue - diyWidgetContainer.Margin.Top));
                }
            }
        }


        #endregion
        #region 工具方法

        /// <summary>
        /// Copies each add or remove on the shared list into every registered user view, whatever
        /// the item's type. Only the first new or old item is used, and other actions such as Reset
        /// are not mirrored.
        /// </summary>
        static void OnTemplateCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_listMyTemplates == null || !_listMyTemplates.Any())
            {
                return;
            }
            foreach (var templateItems in _listMyTemplates)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    templateItems.Add(e.NewItems[0] as DiyTemplateItem);
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    templateItems.Remove(e.OldItems[0] as DiyTemplateItem);
                }
            }

        }

        /// <summary>
        /// Edges count as inside: the point must lie within [beginX, beginX+width] and [beginY,
        /// beginY+height].
        /// </summary>
        bool IsPointStayRectangle(double beginX, double width, double beginY, double height, Point point)
        {
            //container的子部件横坐标从X开始，左上角位置为(X,Y),右下角位置为(X+width,Y+height)
            if (point.X >= beginX && point.X <= beginX + width && point.Y >= beginY && point.Y <= beginY + height)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断鼠标是否在容器移动的热区外
        /// </summary>
        /// <returns></returns>
        private bool IsPointInContrainerMoveOutHotArea(DiyWidgetContainer container, Point point)
        {
            if (container == null)
            {
                return false;
            }

            var hotHeight = TAB_ITEM_HEIGHT + DISTANCE;

            Rectangle rectangle = new Rectangle((int)container.Margin.Left, (int)container.Margin.Top, (int)container.Width, (int)hotHeight);

            if (rectangle.Contains((int)point.X, (int)point.Y))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears every highlight, then highlights the dragged container and the one whose tab
        /// strip is under the cursor. This happens only while the tab is unlocked, the left button
        /// is pressed and both containers allow security changes, the condition a merge on drop
        /// requires.
        /// </summary>
        private void SetContainerIntoHotStatus()
        {
            foreach (var children in _mainGrid.Children)
            {
                if (children is DiyWidgetContainer container)
                {
                    container.IsHotStatus = false;
                }
            }

            if (LockStatus)
            {
                return;
            }

            if (dragDiyWidgetContainer == null)
            {
                return;
            }

            if (!dragDiyWidgetContainer.IsSecurityChangeable)
            {
                return;
            }

            if (!(System.Windows.Input.Mouse.LeftButton == MouseButtonState.Pressed))
            {
                return;
            }
            //处理拖拽合并同类组件鼠标悬浮背景色
            Point point = System.Windows.Input.Mouse.GetPosition(_mainGrid);
            DiyWidgetContainer diyWidgetContainer = GetStayDiyWidget(dragDiyWidgetContainer, point);
            if (diyWidgetContainer != null)
            {
                if (!diyWidgetContainer.IsSecurityChangeable)
                {
                    return;
                }

                diyWidgetContainer.IsHotStatus = true;
                dragDiyWidgetContainer.IsHotStatus = true;
            }
        }

        /// <summary>
        /// Adds a clicked tool widget without dragging. It goes 5 pixels right of the rightmost
        /// container at y 0. When that would pass the grid's right edge, it goes at the cascading
        /// point kept per widget name. needAttach is false, so no snapping is applied.
        /// </summary>
        public void ToolsMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            toolsPopupInside = null;
            var border = sender as Border;
            var widgetItem = border.DataContext as DiyToolWidgetItem;
            if (!IsCanAddWidget(widgetItem.WidgetKeys))
            {
                Privotec.Sdk.TippBox.Show("FuturesDiy.LimitWidgetCount", gridTabItemContent, PlacementMode.Center, 2);
                return;
            }
            if (widgetItem.WidgetKeys == "MouseOrder")
            {
                FuncGuideConfigManager.instance.SetValue("IsShowDiyMouseOrderTips", "True");
                widgetItem.NoticeVisibility = Visibility.Hidden;
            }
            double beginXPosition = GetMaxRight();
            double beginX = 0;
            double beginY = 0;

            // For example, with the rightmost edge at 600, a 400-wide widget and a 1200-wide grid,
            // 600 + 400 + 5 = 1005 fits, so the widget starts at x 605.
            if (beginXPosition + widgetItem.Width + ContainGap > _mainGrid.ActualWidth)
            {
                if (dicWidgetInitLocation.TryGetValue(widgetItem.Name, out var point))
                {
                    point.X += DISTANCE;
                    point.Y += DISTANCE;
                }
                else
                {
                    point = new Point(gridTabItemContent.ActualWidth / 2 - widgetItem.Width / 2, gridTabItemContent.ActualHeight / 2 - widgetItem.Height / 2);
                }

                dicWidgetInitLocation[widgetItem.Name] = point;

                beginX = dicWidgetInitLocation[widgetItem.Name].X;
                beginY = dicWidgetInitLocation[widgetItem.Name].Y;
            }
            else
            {
                beginX = beginXPosition + ContainGap;
            }
            CreateWidget(widgetItem, beginX, beginY, false);
            ShowSaveTip();
            Privotec.Sdk.CbasControl.SendActionAnywhere(25031, PageNames.FuturesDiyPage, Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.LeftButtonDown, Privotec.Cbas.CbasBurying.None, null, new string[] { "新增插件", widgetItem.Name });
        }

        /// <summary>
        /// Creates one widget and wraps it in a new container. needAttach, on by default, lets
        /// GetWidgetContainer snap the position.
        /// </summary>
        void CreateWidget(DiyToolWidgetItem item, double left, double top, bool needAttach = true)
        {
            var realWidget = CreateRealWidget(item.Name, item.WidgetKeys, item.IsTradeWidget, item.NeedSearchContact);
            GetWidgetContainer(
                item.Width, item.Height, item.MinWidth, item.MinHeight,
                new List<FrameworkElement>() { realWidget },
                new Thickness(left, top, 0, 0),
                needAttach, item.NeedSearchContact);
        }

        /// <summary>
        /// Chooses the trade or quote factory, stamps the widget key and encodes name, key and both
        /// flags into the element Name joined by '_'. InitLayout, the tear-out and the removal
        /// handler split that Name, so a name part containing '_' would shift the indexes they
        /// read. A null widget is returned without being counted.
        /// </summary>
        FrameworkElement CreateRealWidget(string name, string widgetKey, bool isTradeWidget, bool isNeedContract, string widgetConfig = null)
        {
            FrameworkElement w;
            if (!isTradeWidget)
            {
                w = GetQuotesWidget(widgetKey, widgetConfig);
            }
            else
            {
                w = GetTradeWidget(widgetKey, widgetConfig);
            }
            if (w == null)
            {
                return null;
            }
            if (w is Widget widget)
            {
                widget.WidgetKey = widgetKey;
            }
            w.Name = string.Join("_", new string[] { name, widgetKey, isTradeWidget.ToString(), isNeedContract.ToString() });
            UpdateWidgetCount(widgetKey, true);
            return w;
        }

        /// <summary>
        /// Creates a quote widget by key. Some keys pass the owner window, and saved config is
        /// applied when the widget supports it. The finally block then applies per-key setup to the
        /// same object before the caller receives it.
        /// </summary>
        FrameworkElement GetQuotesWidget(string key, string widgetConfig = null)
        {
            Widget widget = null;
            try
            {
                if (key == WidgetKeys.MainChartGroup)
                {
                    widget = new MainChartGroup(_ownerWindow);
                }
                else if (key == WidgetKeys.DiyCustomSecurityGridList)
                {
                    widget = ModuleHost.CreateWidget(key, _ownerWindow);
                }
                else if (key == WidgetKeys.DiySecurityBriefBoard)
                {
                    widget = ModuleHost.CreateWidget(key, null);
                    (widget as IDiyWidget).IsDiyWidget = true;
                }
                else
                {
                    widget = ModuleHost.CreateWidget(key, null);
                }
                if (widget is IDiyConfig widgetConfigable)
                {
                    if (!string.IsNullOrEmpty(widgetConfig))
                    {
                        widgetConfigable.SetConfig(widgetConfig);
                    }
                }
                if (widget is IDiyWidget diyWidget)
                {
                    diyWidget.IsDiyWidget = true;
                }
                return widget;
            }
            finally
            {
                if (key == WidgetKeys.FuturesSecurityRank)
                {
                    if (widget is IBlockSettable blockSettable)
                    {
                        blockSettable.block = Blocks.FuturesSummaryRank;
                    }
                    if (widget is ISmallWindowPopupConfig smallWindowPopupConfig)
                    {
                        smallWindowPopupConfig.IsShowTrendPopup = false;
                    }
                    if (widget is ISummaryRankAndWatchAssistConfigurable iSummaryRankAndWatchAssistConfigurable)
                    {
                        iSummaryRankAndWatchAssistConfigurable.set_border_thickness = true;
                    }
                    if (widget is IQuoteFieldsSettable quoteFieldsSettable)
                    {
                        // The rank widget gets a default field only when none has been set, so
                        // fields restored from config are kept.
                        if (quoteFieldsSettable.Fields == null)
                        {
                            quoteFieldsSettable.Fields = new QuoteField[] { QuoteFields.position_increase_daily };
                        }
                    }
                }
                else if (key == WidgetKeys.MainChartGroup)
                {
                    var trendIndicator = FuncComponentConfigManager.Instance.GetAllTrendComponents();
                    var candleIndicator = FuncComponentConfigManager.Instance.GetAllCandleComponents();
                    var tickIndicator = FuncComponentConfigManager.Instance.GetAllTickComponents();

                    // Chart groups get indicator lists, the layout group type and the workspace
                    // chart type, are initialised, and use this canvas as the dock for their
                    // floating windows.
                    widget.CastGroup = WidgetGroups.InLayout;
                    (widget as IMainChartGroupParamter).TrendIndicator = new HashSet<string>();
                    (widget as IMainChartGroupParamter).TickIndicator = new HashSet<string>() { IndicatorIds.TickIndicatorId };
                    (widget as IMainChartGroupParamter).TrendFuncList = trendIndicator;
                    (widget as IMainChartGroupParamter).CandleFuncList = candleIndicator;
                    (widget as IMainChartGroupParamter).TickFuncList = tickIndicator;
                    (widget as IMainChartGroupPageInteractive).ChartGroupType = ChartGroupBusType.DiyFutures;
                    (widget as IMainChartGroupPageInteractive).InitView("", true);
                    (widget as IMainChartGroupPageInteractive).SetFloatwindowDockgrid(_mainGrid);
                    (widget as IMainChartGroupPageInteractive).SetZoomIndexMemoryType(ZoomIndexMemoryTypes.NewAllStockAllPeriodMemoryType);
                }
                else if (key == WidgetKeys.FuturesWatchAssist)
                {
                    (widget as IFuturesWatchAssist).IfShowSmallWindowButton = false;
                    (widget as IFuturesWatchAssist).IfShowTitlePanel = false;
                }
            }

        }

        /// <summary>
        /// Maps a trade widget key to a created widget. TraditionalBoard reuses the ThreeKeyBoard
        /// widget with board type Two. Unknown keys return null, which CreateRealWidget passes on.
        /// </summary>
        FrameworkElement GetTradeWidget(string key, string widgetConfig = null)
        {
            FrameworkElement w = null;
            if (key == TradeWidgetKeys.ThreeKeyBoard)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.ThreeKeyBoard) as FrameworkElement;
                (w as IThreeKeyBoardCustomBoardSettable).boardType = TradeBoardType.One;
            }
            else if (key == TradeWidgetKeys.TraditionalBoard)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.ThreeKeyBoard) as FrameworkElement;
                (w as IThreeKeyBoardCustomBoardSettable).boardType = TradeBoardType.Two;
            }
            else if (key == TradeWidgetKeys.QryPositionInfo)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.QryPositionInfo) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.QryOrderInfo)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.QryOrderInfo) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.QryTradeInfo)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.QryTradeInfo) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.QryConditionOrder)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.QryConditionOrder) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.QryStopOrder)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.QryStopOrder) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.AssetControl)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.AssetControl) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.QryTradeLog)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.QryTradeLog) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.GridStrategyTrade)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.GridStrategyTrade) as FrameworkElement;
            }
            else if (key == TradeWidgetKeys.MouseOrder)
            {
                w = ModuleHost.CreatTradeWidget(TradeWidgetKeys.MouseOrder) as FrameworkElement;
            }
            if (w is IDiyConfig widgetConfigable)
            {
                if (!string.IsNullOrEmpty(widgetConfig))
                {
                    widgetConfigable.SetConfig(widgetConfig);
                }
            }
            return w;
        }

        /// <summary>
        /// 传入Diy组件，设置位置，属性
        /// </summary>
        /// <param name="width"></param>
        /// <param name="contentHeight"></param>
        /// <param name="MinWidth"></param>
        /// <param name="ContentMinHeight"></param>
        /// <param name="diyWidgets"></param>
        /// <param name="thickness"></param>
        DiyWidgetContainer GetWidgetContainer(double width, double contentHeight, double MinWidth, double ContentMinHeight, IEnumerable<FrameworkElement> diyWidgets, Thickness thickness, bool needChangeMargin, bool needSearch = false, string group = "", Privotec.Core.Security security = null, bool isSecurityChangeable = true, bool needShowSecurityName = false)
        {
            DiyWidgetContainer diyWidgetContainer = new DiyWidgetContainer(_ownerWindow)
            {
                Width = width,
                ContentHeight = contentHeight,
                MinWidth = MinWidth,
                ContentMinHeight = ContentMinHeight,
                MenuItemsSource = new ObservableCollection<FrameworkElement>(diyWidgets),
                NeedSearch = needSearch,
                Group = group,
                IsSecurityChangeable = isSecurityChangeable,
                ShowSecurityName = needShowSecurityName,
                IsLocked = LockStatus,
                DiyPageHashCode = this.GetHashCode()
            };

            if (needChangeMargin)
            {
                //因为宽高未生效，getRealsLeftAndTop还是按照原始的大小计算出来的
                Dictionary<string, double> value = GetRealLeftAndTop(thickness.Left, thickness.Top, diyWidgetContainer);
                double leftValue;
                if (value.TryGetValue("left", out leftValue))
                {
                    thickness.Left = leftValue;
                }
                double rightvalue;
                if (value.TryGetValue("right", out rightvalue))
                {
                    thickness.Left = rightvalue;
                }
                double topValue;
                if (value.TryGetValue("top", out topValue))
                {
                    thickness.Top = topValue;
                }
                double bottomValue;
                if (value.TryGetValue("bottom", out bottomValue))
                {
                    thickness.Top = bottomValue;
                }
            }
            diyWidgetContainer.Margin = thickness;
            // Removing a widget lowers its key's count, removes the container once its last widget
            // is gone, and unlocks the tab.
            diyWidgetContainer.RemoveItemClick += (sender, e) =>
            {
                object removedWidget = (e as WidgetRemovedEventArgs).RemovedWidget;
                string widgetType = (removedWidget as FrameworkElement).Name.Split('_')[1];
                UpdateWidgetCount(widgetType, false);
                if (diyWidgetContainer.WidgetItemsCount == 0)
                {
                    RemoveContainer(diyWidgetContainer);
                }
                LockStatus = false;
            };
            diyWidgetContainer.GroupChange += DiyWidgetContainer_GroupChanged;
            diyWidgetContainer.ClickChangeSecurity += DiyWidgetContainer_SercurityChanged;
            diyWidgetContainer.PreviewMouseLeftButtonDown += ContainerMouseLeftButtonDown;
            diyWidgetContainer.PreviewMouseLeftButtonUp += ContainerMouseLeftButtonUp;
            diyWidgetContainer.DragElementMouseLeftButtonDown += ContainerDragElementMouseLeftButtonDown;
            diyWidgetContainer.TabItemMouseLeftButtonDown += ContainerTabItemMouseLeftButtonDown;
            diyWidgetContainer.TabControlSelectionChanged += ContainerTabControlSelectionChanged;
            diyWidgetContainer.ThumbResize += ContainerThumbResize;
            // GetMaxZindex returns 0 on an empty canvas, so the first container gets z-index 1.
            Panel.SetZIndex(diyWidgetContainer, this.GetMaxZindex() + 1);
            _mainGrid.AddChild(diyWidgetContainer, 0, 0);

            // A null or bad security falls back to GetDefaultSecurity; it is assigned after the
            // container has joined the canvas.
            diyWidgetContainer.SelectedSecurity = (security == null ||
                                             security.Equals(Security.BadSecurity))
                                             ? this.GetDefaultSecurity()
                                             : security;
            return diyWidgetContainer;
        }

        /// <summary>
        /// Per-group state on this tab, shared by all containers of a group. ClearGroupSecurityDic
        /// drops a group's entries when its last member leaves.
        /// </summary>
        public Dictionary<string, Security> GroupSecurityDic = new Dictionary<string, Security>();
        public Dictionary<string, Tuple<BrokerAccount, string>> GroupTradeAccountDic = new Dictionary<string, Tuple<BrokerAccount, string>>();
        public Dictionary<string, ProductClass> GroupProductClassDic = new Dictionary<string, ProductClass>();
        /// <summary>
        /// Syncs a container that has just joined a group. For a usual group that already has
        /// stored values, the container adopts them. Otherwise, for an over-screen group, it adopts
        /// the values held by LinkageManager or publishes its own there, and then its values become
        /// the group's. The same steps run for security, trade account and product class. Last, the
        /// group the container left is cleared if it has no members left.
        /// </summary>
        private void DiyWidgetContainer_GroupChanged(object sender, EventArgs e)
        {
            DiyWidgetContainer diyWidgetContainer = sender as DiyWidgetContainer;
            if (diyWidgetContainer != null)
            {
                if (!DiyGroup.IsEmptyGroup(diyWidgetContainer.Group))
                {
                    bool isUsualGroup = DiyGroup.IsUsualGroup(diyWidgetContainer.Group);
                    if (GroupSecurityDic.ContainsKey(diyWidgetContainer.Group) && isUsualGroup)
                    {
                        diyWidgetContainer.SelectedSecurity = GroupSecurityDic[diyWidgetContainer.Group];
                    }
                    else
                    {
                        if (DiyGroup.IsOverScreenGroup(diyWidgetContainer.Group))
                        {
                            var dicAll = Privotec.Sdk.LinkageManager.GetInstance().GroupSecurityDic;
                            if (dicAll.ContainsKey(diyWidgetContainer.Group))
                            {
                                diyWidgetContainer.SelectedSecurity = dicAll[diyWidgetContainer.Group];
                            }
                            else
                            {
                                Privotec.Sdk.LinkageManager.GetInstance().GroupSecurityDic[diyWidgetContainer.Group] = diyWidgetContainer.SelectedSecurity;
                            }
                        }
                        GroupSecurityDic[diyWidgetContainer.Group] = diyWidgetContainer.SelectedSecurity;
                    }

                    if (GroupTradeAccountDic.ContainsKey(diyWidgetContainer.Group) && isUsualGroup)
                    {
                        diyWidgetContainer.SetTradeAccount(GroupTradeAccountDic[diyWidgetContainer.Group].Item1, GroupTradeAccountDic[diyWidgetContainer.Group].Item2);
                    }
                    else
                    {
                        if (DiyGroup.IsOverScreenGroup(diyWidgetContainer.Group))
                        {
                            var dicAll = Privotec.Sdk.LinkageManager.GetInstance().GroupTradeAccountDic;
                            if (dicAll.ContainsKey(diyWidgetContainer.Group))
                            {
                                diyWidgetContainer.SetTradeAccount(dicAll[diyWidgetContainer.Group].Item1, dicAll[diyWidgetContainer.Group].Item2);
                            }
                            else
                            {
                                Privotec.Sdk.LinkageManager.GetInstance().GroupTradeAccountDic[diyWidgetContainer.Group] = new Tuple<BrokerAccount, string>(diyWidgetContainer.SelectedTradeAccount, diyWidgetContainer.SelectedTradeGroup);
                            }
                        }
                        GroupTradeAccountDic[diyWidgetContainer.Group] = new Tuple<BrokerAccount, string>(diyWidgetContainer.SelectedTradeAccount, diyWidgetContainer.SelectedTradeGroup);
                    }

                    if (GroupProductClassDic.ContainsKey(diyWidgetContainer.Group) && isUsualGroup)
                    {
                        diyWidgetContainer.SetProductClass(GroupProductClassDic[diyWidgetContainer.Group]);
                    }
                    else
                    {
                        if (DiyGroup.IsOverScreenGroup(diyWidgetContainer.Group))
                        {
                            var dicAll = Privotec.Sdk.LinkageManager.GetInstance().GroupProductClassDic;
                            // A stored product class of None does not count as a value, so the
                            // container's own class is published instead.
                            if (dicAll.ContainsKey(diyWidgetContainer.Group) && dicAll[diyWidgetContainer.Group] != ProductClass.None)
                            {
                                diyWidgetContainer.SetProductClass(dicAll[diyWidgetContainer.Group]);
                            }
                            else
                            {
                                Privotec.Sdk.LinkageManager.GetInstance().GroupProductClassDic[diyWidgetContainer.Group] = diyWidgetContainer.ProductClassType;
                            }
                        }
                        GroupProductClassDic[diyWidgetContainer.Group] = diyWidgetContainer.ProductClassType;
                    }
                }
                ClearGroupSecurityDic(diyWidgetContainer.GroupCopy);
            }
        }

        /// <summary>
        /// Records the container's new security as its group's; other containers adopt it when they
        /// join the group.
        /// </summary>
        private void DiyWidgetContainer_SercurityChanged(object sender, EventArgs e)
        {
            DiyWidgetContainer diyWidgetContainer = sender as DiyWidgetContainer;
            if (diyWidgetContainer != null)
            {
                UpdateSameGroupSecurity(diyWidgetContainer.Group, diyWidgetContainer.SelectedSecurity);
            }
        }
        /// <summary>
        /// 获取默认合约
        /// </summary>
        /// <returns></returns>
        Security GetDefaultSecurity()
        {
            Security key = new Security(Markets.ShangHaiFutures, "rb");
            Security security = Jalsavan.Sdk.MainContractClass.Getinstance().GetMainSecurity(key);
            if (security == null || security.Equals(Security.BadSecurity))
            {
                return new Security(Markets.CommodityIndex, "850001");
            }
            else return security;

        }

        /// <summary>
        /// 获取布局Tabitme中Container的比较大的Zindex
        /// </summary>
        /// <returns></returns>
        int GetMaxZindex()
        {
            int index = 0;
            foreach (var children in _mainGrid.Children)
            {
                if (children is DiyWidgetContainer diyWidgetContainer)
                {
                    if (Panel.GetZIndex(diyWidgetContainer) > index)
                    {
                        index = Panel.GetZIndex(diyWidgetContainer);
                    }
                }
            }
            return index;
        }
        /// <summary>
        /// 新增组件进去
        /// </summary>
        /// <param name="diyWidgetContainer"></param>
        /// <param name="widget"></param>
        void AddWidgetToDiyWidgetContainer(DiyWidgetContainer diyWidgetContainer, FrameworkElement widget)
        {
            diyWidgetContainer.MenuItemsSource.Add(widget);
            diyWidgetContainer.SetMainTabControlSelectedItem(widget);
            if (widget is ITradeAccountSettable itsa)
            {
                itsa.SetTradeAccount(diyWidgetContainer.SelectedTradeAccount, diyWidgetContainer.SelectedTradeGroup);
            }
            if (widget is IProductClassSettable ipcs)
            {
                ipcs.SetProductClass(diyWidgetContainer.ProductClassType);
            }
        }

        /// <summary>
        /// Creates a new widget for a dropped tool and adds it as the selected tab; unlike
        /// AddWidgetToDiyWidgetContainer, it does not push an account or product class.
        /// </summary>
        void AddWidgetItemToDiyWidgetContainer(DiyWidgetContainer diyWidgetContainer,
            DiyToolWidgetItem item)
        {
            var frameworkElement = CreateRealWidget(item.Name, item.WidgetKeys, item.IsTradeWidget, item.NeedSearchContact);

            diyWidgetContainer.MenuItemsSource.Add(frameworkElement);
            diyWidgetContainer.SetMainTabControlSelectedItem(frameworkElement);
        }
        /// <summary>
        /// 获取最右边的Container的Right
        /// </summary>
        /// <returns></returns>
        double GetMaxRight()
        {
            double right = 0;
            foreach (var children in _mainGrid.Children)
            {
                if (children is DiyWidgetContainer diyWidgetContainer)
                {
                    if (diyWidgetContainer.Margin.Left + diyWidgetContainer.Width > right)
                    {
                        right = diyWidgetContainer.Margin.Left + diyWidgetContainer.Width;
                    }
                }
            }
            return right;
        }
        #endregion

        ItemsControl _templateItemsControl;
        ContextMenu ExpandMenu;
        public string ColorProfileName { get; set; }

        public void OnThemeColorLoaded(object obj, EventArgs e)
        {
            if (IsLoaded)
            {
                HandleThemeColorChanged();
            }
        }

        /// <summary>
        /// Switches tool icon URLs between theme variants by replacing Dark with White for
        /// ThemeLight and White with Dark for any other theme. Replace acts on every occurrence in
        /// each URL, across all five tool collections.
        /// </summary>
        public void HandleThemeColorChanged()
        {
            if (ResourcesManager.Current.ThemeName.Equals("ThemeLight"))
            {
                foreach (var messageItem in FuturesToolsClass.MessageItemsCollection)
                {
                    messageItem.Url = messageItem.Url.Replace("Dark", "White");
                }
                foreach (var tradeItem in FuturesToolsClass.TradeItemsCollection)
                {
                    tradeItem.Url = tradeItem.Url.Replace("Dark", "White");
                }
                foreach (var toolItem in FuturesToolsClass.ToolItemsCollection)
                {
                    toolItem.Url = toolItem.Url.Replace("Dark", "White");
                }
                foreach (var strategyItem in FuturesToolsClass.StrategyItemsCollection)
                {
                    strategyItem.Url = strategyItem.Url.Replace("Dark", "White");
                }
                foreach (var optionItem in FuturesToolsClass.OptionItemsCollection)
                {
                    optionItem.Url = optionItem.Url.Replace("Dark", "White");
                }
            }
            else
            {
                foreach (var messageItem in FuturesToolsClass.MessageItemsCollection)
                {
                    messageItem.Url = messageItem.Url.Replace("White", "Dark");
                }
                foreach (var tradeItem in FuturesToolsClass.TradeItemsCollection)
                {
                    tradeItem.Url = tradeItem.Url.Replace("White", "Dark");
                }
                foreach (var toolItem in FuturesToolsClass.ToolItemsCollection)
                {
                    toolItem.Url = toolItem.Url.Replace("White", "Dark");
                }
                foreach (var strategyItem in FuturesToolsClass.StrategyItemsCollection)
                {
                    strategyItem.Url = strategyItem.Url.Replace("White", "Dark");
                }
                foreach (var optionItem in FuturesToolsClass.OptionItemsCollection)
                {
                    optionItem.Url = optionItem.Url.Replace("White", "Dark");
                }
            }
        }

        /// <summary>
        /// Disposes the widgets inside the grid before removing the containers, and resets the
        /// widget counts so the limits start over.
        /// </summary>
        private void ClearContainer()
        {
            PrivotecWindow.DisposeAllInWidget(_mainGrid);
            dicWidgetCount.Clear();
            _mainGrid.Children.Clear();
        }

        /// <summary>
        /// A decrement floors the count at 0, and a decrement for a key never counted is ignored.
        /// </summary>
        private void UpdateWidgetCount(string widgetKey, bool isAdd)
        {
            if (isAdd)
            {
                int count;
                if (dicWidgetCount.TryGetValue(widgetKey, out count))
                {
                    dicWidgetCount[widgetKey] = ++count;
                }
                else
                {
                    dicWidgetCount[widgetKey] = 1;
                }
            }
            else
            {
                int count;
                if (dicWidgetCount.TryGetValue(widgetKey, out count))
                {
                    dicWidgetCount[widgetKey] = count <= 0 ? 0 : --count;
                }
            }
        }

        /// <summary>
        /// A key may be added while its count is below 20 for chart groups and below 10 for every
        /// other key. For example, a tenth order book blocks an eleventh, and a key never added is
        /// always allowed.
        /// </summary>
        private bool IsCanAddWidget(string widgetKey)
        {
            bool isCan = true;
            int count;
            if (dicWidgetCount.TryGetValue(widgetKey, out count))
            {
                if (widgetKey == WidgetKeys.MainChartGroup)
                {
                    if (count >= 20)
                    {
                        isCan = false;
                    }
                }
                else if (count >= 10)
                {
                    isCan = false;
                }
            }
            return isCan;
        }
        public Panel GetMainPanel()
        {
            return _mainGrid;
        }
    }

    /// <summary>
    /// The gesture begun by the last left-button press; OnMouseMove and OnPreviewMouseLeftButtonUp
    /// branch on it, and it returns to None on release.
    /// </summary>
    public enum ClickSource
    {
        None,
        ContainerDrag,
        ContainerOwn,
        ContainerTabItem,
        ToolImage
    }

}
