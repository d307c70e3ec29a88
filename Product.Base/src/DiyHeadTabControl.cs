/*
 * Hosts the workspace's layout tabs and the header buttons that act on the selected tab: add a
 * layout on the left, and lock/unlock, save as template and toolbox on the right. Clicks are
 * checked against the selected DiyHeadTabItem. Mouse and template events are forwarded to handlers
 * that FuturesDiyPage keeps in a dictionary keyed by DiyEventType. Short tips are TopMostPopups
 * created on first use and closed or flashed by System.Timers timers, whose callbacks return to
 * the UI thread through the Dispatcher. When the owner window's save command runs, every tab's
 * layout JSON and the ordered tab list go to the window's layout config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Privotec.Cbas;
using Privotec.Sdk;
using Privotec.Sdk.MultiScreen;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;
using static Privotec.Sdk.ConsoleCommands;

namespace Product.Base
{
    public class DiyHeadTabControl : DragTabControl, INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Number of 400 ms lock-tip ticks. With 6, ticks one to five toggle the lock icon's
        /// opacity and the sixth ends the flash, so a flash lasts about 2.4 s.
        /// </summary>
        private const int LOCK_FLASH_COUNT = 6;

        private PrivotecIcon lockIcon;

        private PrivotecIcon unLockIcon;

        private PrivotecIcon saveIcon;

        /// <summary>
        /// Holds either lockIcon or unLockIcon, so the slot shows the action that is available. The
        /// lock tip popup is anchored to this label.
        /// </summary>
        private Label lblLockOrUnlock = new Label();

        private TopMostPopup _topMostPopup;

        private System.Timers.Timer _timerLock;

        /// <summary>
        /// Ticks left in the current lock flash. It counts down in OnTimerElapsed and is reset in
        /// ShowLockTip.
        /// </summary>
        private int _elapseCount = LOCK_FLASH_COUNT;

        private TopMostPopup _popupNoMore;
        private System.Timers.Timer _timerNoMore;

        private TopMostPopup _popupSave;
        private System.Timers.Timer _timerSave;

        private bool lockStatus;

        /// <summary>
        /// Mirrors the selected tab's lock state for the header. The setter always raises
        /// PropertyChanged and swaps the label icon, even when the value does not change.
        /// </summary>
        public bool LockStatus
        {
            get => lockStatus;
            set
            {
                lockStatus = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LockStatus"));
                // The icons are created in InitRightSettingContent, so setting this before that
                // call has run would put null in the label.
                lblLockOrUnlock.Content = LockStatus ? lockIcon : unLockIcon;
            }
        }

        private LayoutWindow _ownerWindow;

        private FuturesDiyPage _diyPage;

        public List<MenuItem> ExtraMenuItems { get; set; } = new List<MenuItem>();

        /// <summary>
        /// InitRightSettingContent must run before LockStatus can be set, because the setter swaps
        /// icons that it creates. The save handler is attached to the owner window's save command
        /// binding, so saving is driven by that window.
        /// </summary>
        public DiyHeadTabControl(LayoutWindow ownerWindow, FuturesDiyPage futuresDiyPage)
        {
            this._ownerWindow = ownerWindow;
            this._diyPage = futuresDiyPage;
            this.SetBackgroundKey(BrushKeys.F0);
            InitRightSettingContent();
            this.SelectionChanged += OnTabSelectionChanged;
            MSSaveInSingleWindow.GetCommandBinding(_ownerWindow).Executed += OnSaveDiyLayouts;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Tells the page's OnApplyTemplate handler, if one is registered, that the template
            // has been applied.
            RaiseCustomEvent(DiyEventType.OnApplyTemplate, this, null);
        }

        #region 顶部

        #region 初始化顶部右键按钮
        /// <summary>
        /// Builds the add button in LeftSettingCtrlContent and a horizontal panel in
        /// RightSettingContent holding the lock/unlock slot, the save icon and the toolbox icon, in
        /// that left-to-right order.
        /// </summary>
        private void InitRightSettingContent()
        {
            PrivotecIcon privotecIconAdd = new PrivotecIcon("DrawingGroup.DiyAdd")
            {
                ToolTip = "添加新布局",
                SizePattern = IconSizePattern.Icon16_32,
            };

            TransparentButton transparentButtonAdd = new TransparentButton()
            {
                Padding = new Thickness(7),
                Content = privotecIconAdd,
            };
            // The tracking action is sent after AddBattleTabItem returns, whether or not a tab was
            // added.
            transparentButtonAdd.Click += (sender, e) =>
            {
                AddBattleTabItem();
                    // 新增新布局tab按钮点击
                    CbasControl.SendActionAnywhere(25028, PageNames.FuturesDiyPage, Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.LeftButtonDown, default(CbasBurying), null, "新增选择模板页");
            };
            this.LeftSettingCtrlContent = transparentButtonAdd;
            PrivotecIcon toolTips = new PrivotecIcon("DrawingGroup.DiyToolbox")
            {
                Margin = new Thickness(0, 0, 10, 0),
                ToolTip = "工具箱",
                Padding = new Thickness(1),
            };
            // Does nothing when no DiyHeadTabItem is selected. The template-selection tab only
            // gets a "choose a layout first" tip. For a real layout, it opens the tools window and
            // then unlocks the layout.
            toolTips.MouseLeftButtonDown += (sender, e) =>
            {
                var item = this.SelectedItem as DiyHeadTabItem;
                if (item == null)
                {
                    return;
                }
                if (item.IsTempalteSelectItem)
                {
                    Privotec.Sdk.TippBox.Show("FuturesDiy.ChooseLayOutFirst", this, System.Windows.Controls.Primitives.PlacementMode.Center, 2);
                    return;
                }
                item.OpenToolsWindow();
                LockORUnLockContainer(false);
            };
            unLockIcon = new PrivotecIcon("DrawingGroup.DiyUnLock")
            {
                Margin = new Thickness(0, 0, 10, 0),
                ToolTip = "锁定布局",
                Padding = new Thickness(1),
            };
            // This icon is shown while the layout is unlocked, so clicking it locks the selected
            // layout. It uses the same selection and template checks as the toolbox.
            unLockIcon.MouseLeftButtonDown += (sender, e) =>
            {
                var item = this.SelectedItem as DiyHeadTabItem;
                if (item == null)
                {
                    return;
                }
                if (item.IsTempalteSelectItem)
                {
                    Privotec.Sdk.TippBox.Show("FuturesDiy.ChooseLayOutFirst", this, System.Windows.Controls.Primitives.PlacementMode.Center, 2);
                    return;
                }
                LockORUnLockContainer(true);
            };
            lockIcon = new PrivotecIcon("DrawingGroup.DiyLock")
            {
                Margin = new Thickness(0, 0, 10, 0),
                ToolTip = "解锁布局",
                Padding = new Thickness(1),
            };
            // Shown while the layout is locked. Clicking it unlocks the selected layout with no
            // template check, because LockORUnLockContainer ignores an empty selection.
            lockIcon.MouseLeftButtonDown += (sender, e) =>
            {
                LockORUnLockContainer(false);
                // 解锁布局按钮点击
            };
            // LockStatus defaults to false, so the unlock icon is shown at first.
            lblLockOrUnlock.Content = LockStatus ? lockIcon : unLockIcon;
            saveIcon = new PrivotecIcon("DrawingGroup.DiySave")
            {
                Margin = new Thickness(0, 0, 10, 0),
                ToolTip = "保存为模板",
                Padding = new Thickness(1),
            };
            // Saves the selected real layout as a template. The template-selection tab only gets
            // the tip.
            saveIcon.MouseLeftButtonDown += (sender, e) =>
            {
                var item = this.SelectedItem as DiyHeadTabItem;
                if (item == null)
                {
                    return;
                }
                if (item.IsTempalteSelectItem)
                {
                    Privotec.Sdk.TippBox.Show("FuturesDiy.ChooseLayOutFirst", this, System.Windows.Controls.Primitives.PlacementMode.Center, 2);
                    return;
                }
                item.SaveAsTemplate();
            };
            StackPanel stackPanel = new StackPanel()
            {
                Orientation = Orientation.Horizontal,
                VerticalAlignment = VerticalAlignment.Center,
            };
            stackPanel.Children.Add(lblLockOrUnlock);
            stackPanel.Children.Add(saveIcon);
            stackPanel.Children.Add(toolTips);
            this.RightSettingContent = stackPanel;
        }
        #endregion

        /// <summary>
        /// Copies the newly selected tab's lock state into LockStatus so the header icon matches
        /// that tab. A selection that is null or not a DiyHeadTabItem leaves the previous state and
        /// icon in place.
        /// </summary>
        private void OnTabSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var tabControl = sender as DiyHeadTabControl;
            if (tabControl != null)
            {
                var newSelectedItem = tabControl.SelectedItem as DiyHeadTabItem;
                if (newSelectedItem != null)
                {
                    tabControl.LockStatus = newSelectedItem.LockStatus;
                }
            }
        }
        #endregion

        /// <summary>
        /// System.Timers raises Elapsed on a pool thread, so the countdown and every icon change
        /// run on the UI thread through BeginInvoke. While ticks remain, opacity flips between 1
        /// and 0 under the Gold7 fill. At zero, the timer stops, the tip closes and the icon
        /// returns to full opacity with the C2 fill.
        /// </summary>
        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (--_elapseCount <= 0)
                {
                    _timerLock.Stop();
                    _topMostPopup.IsOpen = false;
                    lockIcon.Opacity = 1;
                    lockIcon.SetResourceReference(PrivotecIcon.IconFillProperty, BrushKeys.C2);
                }
                else
                {
                    // Any opacity other than 1 becomes 1, and 1 becomes 0, so the icon blinks once
                    // per two ticks.
                    lockIcon.Opacity = lockIcon.Opacity != 1 ? lockIcon.Opacity = 1 : lockIcon.Opacity = 0;
                    lockIcon.SetResourceReference(PrivotecIcon.IconFillProperty, BrushKeys.Gold7);
                }
            }));
        }

        /// <summary>
        /// Stopping on the first tick makes the repeating timer act as a one-shot 2 s close. The
        /// stop happens at once on the timer thread, while the popup closes later on the UI thread.
        /// </summary>
        private void OnTimerNoMoreElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                _popupNoMore.IsOpen = false;
            }));
            _timerNoMore.Stop();
        }

        private void OnTimerSaveElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                _popupSave.IsOpen = false;
            }));
            _timerSave.Stop();
        }


        /// <summary>
        /// 显示添加布局达到上限提示
        /// </summary>
        private void ShowNoMoreTip()
        {
            // The popup is created once and reused. It is placed under the add button and shifted
            // left by 105.
            if (_popupNoMore == null)
            {
                _popupNoMore = CreateTip("FuturesDiy.NoMoreTip");
            }
            _popupNoMore.PlacementTarget = this.LeftSettingCtrlContent;
            _popupNoMore.HorizontalOffset = -105;
            _popupNoMore.IsOpen = true;
            if (_timerNoMore == null)
            {
                _timerNoMore = new System.Timers.Timer { Interval = 2000 };
                _timerNoMore.Elapsed += OnTimerNoMoreElapsed;
            }
            _timerNoMore.Start();
        }

        #region 锁定解锁布局
        /// <summary>
        /// Sets only the selected tab's lock state and ignores an empty selection. In this class,
        /// the control's own LockStatus is refreshed only by a selection change.
        /// </summary>
        private void LockORUnLockContainer(bool lockStatus)
        {
            var item = this.SelectedItem as DiyHeadTabItem;
            if (item != null)
            {
                item.LockStatus = lockStatus;
            }
        }
        #endregion

        /// <summary>
        /// Orders tabs by CurrentIndex, not by their position in Items. Every tab, including
        /// template-selection and uninitialised ones, gets an entry with its name and template
        /// flag. Layout JSON is written only for initialised real layouts, keyed by header text, so
        /// headers must stay unique. The tab list is saved after all layouts. The Cast throws if
        /// any item is not a DiyHeadTabItem.
        /// </summary>
        private void OnSaveDiyLayouts(object sender, ExecutedRoutedEventArgs e)
        {
            List<DiyLayoutModel> diyLayoutModels = new List<DiyLayoutModel>();
            var list = this.Items.Cast<DiyHeadTabItem>().OrderBy(r => r.CurrentIndex);
            foreach (var item in list)
            {
                var diyLayoutModel = new DiyLayoutModel() { Name = item.Header.ToString(), IsTemplate = item.IsTempalteSelectItem };
                diyLayoutModels.Add(diyLayoutModel);
                if (item.IsTempalteSelectItem || !item.Inited)
                {
                    continue;
                }
                var itemJson = JsonParser.Instanse.Serialize(new FuturesDiyLayoutJson(item));
                _ownerWindow.LayoutConfigInstance.SaveLayoutJson(item.Header.ToString(), itemJson);
            }
            //保存布局信息
            _ownerWindow.LayoutConfigInstance.SaveDiyLayoutInfo(diyLayoutModels);
        }

        public void DiyHeadTabItemClick(object sender, MouseButtonEventArgs e)
        {
            // A press that starts on a PrivotecIcon inside the tab is left to that icon and is not
            // reported as a tab click.
            if (e.Source is PrivotecIcon)
            {
                return;
            }
            //触发自定义事件
            RaiseCustomEvent(DiyEventType.TabItemPreviewMouseLeftButtonDown, sender, e);
        }

        private void RaiseCustomEvent(DiyEventType type, object sender, EventArgs args)
        {
            // Looks up the page's handler for this event type. If none is registered, the event is
            // dropped without error.
            if (_diyPage.EventNotifyEventHandlerDic.TryGetValue(type, out DiyNotifyEventHandler handler))
            {
                handler?.Invoke(type, sender, args);
            }
        }

        #region 提示框
        /// <summary>
        /// 添加新布局按钮
        /// </summary>
        /// <returns></returns>
        public TabItem AddBattleTabItem()
        {
            // Items.Count includes the template-selection tab. With 20 tabs present, the tip is
            // shown and null is returned.
            if (this.Items.Count >= 20)
            {
                ShowNoMoreTip();
                return null;
            }
            DiyHeadTabItem diyHeadTabItem = new DiyHeadTabItem(_ownerWindow);
            List<MenuItem> ctxMenuItems = new List<MenuItem>();
            // ExtraMenuItems act as prototypes. Each tab gets new instances of the same types, so
            // no menu item is shared between tabs. Only the type is copied, not any properties set
            // on the prototype, and each type needs a public parameterless constructor.
            foreach (var item in this.ExtraMenuItems)
            {
                var sourceType = item.GetType();
                var newitem = Activator.CreateInstance(sourceType);
                ctxMenuItems.Add(newitem as MenuItem);
            }
            diyHeadTabItem.ExtraMenuItems = ctxMenuItems;
            // These two handlers only forward mouse move and left-button-up to the page's
            // registered handlers.
            diyHeadTabItem.MouseMove += new MouseEventHandler(OnItemMouseMove);
            diyHeadTabItem.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(OnItemPreviewMouseLeftButtonUp);
            this.Items.Add(diyHeadTabItem);
            return diyHeadTabItem;
        }

        /// <summary>
        /// 自定义鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemMouseMove(object sender, MouseEventArgs e)
        {
            //触发自定义事件
            RaiseCustomEvent(DiyEventType.TabItemMouseMove, sender, e);
        }

        /// <summary>
        /// PreviewMouseLeftButtonUp自定义事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //触发自定义事件
            RaiseCustomEvent(DiyEventType.TabItemPreviewMouseLeftButtonUp, sender, e);
        }

        /// <summary>
        /// Resetting _elapseCount makes a repeated call start a full six-tick flash. The timer and
        /// popup are created once and reused.
        /// </summary>
        public void ShowLockTip()
        {
            if (_topMostPopup == null)
            {
                _topMostPopup = CreateTip("FuturesDiy.LockTip");
            }
            _topMostPopup.PlacementTarget = lblLockOrUnlock;
            _topMostPopup.HorizontalOffset = -150;
            _topMostPopup.IsOpen = true;
            _elapseCount = LOCK_FLASH_COUNT;
            if (_timerLock == null)
            {
                _timerLock = new System.Timers.Timer { Interval = 400 };
                _timerLock.Elapsed += OnTimerElapsed;
            }
            _timerLock.Start();
        }

        /// <summary>
        /// Shows the save tip under the save icon and closes it after 2 s through
        /// OnTimerSaveElapsed.
        /// </summary>
        public void ShowSaveTip()
        {
            if (_popupSave == null)
            {
                _popupSave = CreateTip("FuturesDiy.Save");
            }
            _popupSave.PlacementTarget = saveIcon;
            _popupSave.HorizontalOffset = -90;
            _popupSave.IsOpen = true;
            if (_timerSave == null)
            {
                _timerSave = new System.Timers.Timer { Interval = 2000 };
                _timerSave.Elapsed += OnTimerSaveElapsed;
            }
            _timerSave.Start();
        }
        #endregion

        /// <summary>
        /// Returns the tab after the selected one, wrapping to the first. For example, with three
        /// tabs and index 2 selected, 2 &lt; 2 fails and item 0 is returned. With no selection
        /// (-1), item 0 is returned. An empty control returns null, and a non-DiyHeadTabItem gives
        /// null through the as cast.
        /// </summary>
        public DiyHeadTabItem CurrentNextItem()
        {
            if (this.SelectedIndex < this.Items.Count - 1)
            {
                return this.Items[this.SelectedIndex + 1] as DiyHeadTabItem;
            }
            else if (this.Items.Count > 0)
            {
                return this.Items[0] as DiyHeadTabItem;
            }
            return null;
        }

        /// <summary>
        /// Passes the rename to every tab. The typed foreach casts each item and throws if one is
        /// not a DiyHeadTabItem.
        /// </summary>
        public void RenameDiyTemplate(string TemplateID, string name)
        {
            foreach (DiyHeadTabItem item in this.Items)
            {
                item.RenameDiyTemplateItem(TemplateID, name);
            }
        }

        /// <summary>
        /// Passes the removal to every tab, with the same cast rule as the rename.
        /// </summary>
        public void RemoveDiyTemplate(string TemplateID)
        {
            foreach (DiyHeadTabItem item in this.Items)
            {
                item.RemoveDiyTemplateItem(TemplateID);
            }
        }

        /// <summary>
        /// Takes a JSON snapshot of the source before building the copy. The copy gets fresh menu
        /// items, a unique header unless the source is the template-selection tab, and the same
        /// forwarded events. It is added to Items before InitLayout fills it. Any exception is
        /// logged to APMLogger and not rethrown.
        /// </summary>
        public void CopyTabItem(DiyHeadTabItem diyHeadTabItem)
        {
            try
            {
                FuturesDiyLayoutJson json = new FuturesDiyLayoutJson(diyHeadTabItem);
                DiyHeadTabItem diyHeadTabItemCopy = new DiyHeadTabItem(_ownerWindow);
                List<MenuItem> ctxMenuItems = new List<MenuItem>();
                foreach (var item in this.ExtraMenuItems)
                {
                    var sourceType = item.GetType();
                    var newitem = Activator.CreateInstance(sourceType);
                    ctxMenuItems.Add(newitem as MenuItem);
                }
                diyHeadTabItemCopy.ExtraMenuItems = ctxMenuItems;
                if (!diyHeadTabItem.IsTempalteSelectItem)
                {
                    diyHeadTabItemCopy.Header = GetUniqueHeader(diyHeadTabItem.Header.ToString(), diyHeadTabItem.IsSystemTemplateLayout);
                }
                diyHeadTabItemCopy.MouseMove += new MouseEventHandler(OnItemMouseMove);
                diyHeadTabItemCopy.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(OnItemPreviewMouseLeftButtonUp);
                this.Items.Add(diyHeadTabItemCopy);
                diyHeadTabItemCopy.InitLayout(json, null, diyHeadTabItem.IsTempalteSelectItem);
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "DiyHeadTabControl.CopyTabItem", string.Empty);
            }
        }

        /// <summary>
        /// Returns a null or empty header as is. Otherwise it collects current headers and keeps
        /// appending counters while the header clashes. Example: "A" clashes. The first
        /// GetHeaderCount("A") seeds 0 and returns "", so the header stays "A". The next call
        /// returns "1", giving "A-1", or "A1" for a system template. A later copy of "A" gets
        /// "A-2", because the counter persists.
        /// </summary>
        public string GetUniqueHeader(string expectedHeader, bool isSystemTemplate)
        {
            string uniqueHeader = expectedHeader;
            if (string.IsNullOrEmpty(uniqueHeader))
            {
                return uniqueHeader;
            }
            List<string> list = new List<string>();
            foreach (var item in this.Items)
            {
                var tabItem = item as TabItem;
                if (tabItem != null)
                {
                    list.Add(tabItem.Header.ToString());
                }
            }
            while (list.Contains(uniqueHeader))
            {
                string count = GetHeaderCount(uniqueHeader);
                uniqueHeader = isSystemTemplate ? uniqueHeader + count : uniqueHeader + (string.IsNullOrEmpty(count) ? count : "-" + count);
            }
            return uniqueHeader;
        }

        /// <summary>
        /// Remembers, per header, how many suffixes have been handed out. It starts at 0 on first
        /// sight and grows by one on each later request for that header. It lives as long as the
        /// control and never decreases.
        /// </summary>
        Dictionary<string, int> countDic;
        private string GetHeaderCount(string header)
        {
            string count = string.Empty;
            if (string.IsNullOrEmpty(header))
            {
                return count;
            }
            if (countDic == null)
            {
                countDic = new Dictionary<string, int>();
            }
            if (countDic.Keys.Any(o => o.Equals(header)))
            {
                countDic[header] += 1;
                return countDic[header].ToString();
            }
            else
            {
                countDic.Add(header, 0);
                return count;
            }
        }

        /// <summary>
        /// The text is bound as a resource reference to textKey, so it follows that resource's
        /// current value. Tips open 10 below their target, without topmost or activation.
        /// </summary>
        private TopMostPopup CreateTip(string textKey)
        {
            var blue = Theme.SolidColorBrushes[BrushKeys.Blue5].Color;
            TextBlock textBlock = new TextBlock();
            textBlock.SetResourceReference(TextBlock.TextProperty, textKey);
            TopMostPopup topMostPopup = new TopMostPopup(textBlock, blue, BrushKeys.Blue5, BrushKeys.Blue4, false)
            {
                Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom,
                VerticalOffset = 10,
                Topmost = false,
                IsActiovePop = false,
            };
            return topMostPopup;
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// disposedValue makes repeated calls no-ops. The three timers are disposed only when
        /// disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _timerLock?.Dispose();
                    _timerNoMore?.Dispose();
                    _timerSave?.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
