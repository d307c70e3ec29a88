/*
 * Hosts the futures DIY workspace: a tab control whose tabs are created from the owner window's
 * saved layout list and whose layouts are built only when a tab is first selected. The static
 * constructor merges the DIY resource dictionaries into the application once. It also keeps a
 * window-ID map of tab controls, which is pruned when a layout window closes. Functions registered
 * later receive custom events by type and a reference to the tab control. Selecting a tab stores
 * its index in the window config so the next start reopens it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Privotec.CompositeControl;
using Privotec.Interface;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using Privotec.UI.StandardWindows;
using Jalsavan.Sdk;
using Privotec.Sdk;
using Privotec.Util;

namespace Product.Base
{
    public class FuturesDiyPage : UserControl, IDisposable
    {
        /// <summary>
        /// 窗体ID到布局控件的映射
        /// 包括底部系统入口也会保存映射
        /// 保存以便这个类用通知模式广播消息
        /// </summary>
        public static readonly Dictionary<string, DiyHeadTabControl> DicDiyTabControls;

        private LayoutWindow _ownerWindow;

        /// <summary>
        /// 防止切tab时重复处理
        /// </summary>
        private TabItem _lastSelectItem;
        private DiyHeadTabControl _mainTab;

        /// <summary>
        /// Runs once per process before the first page and needs Application.Current to exist,
        /// because the shared styles, including the ScrollViewer style read in the constructor,
        /// come from these dictionaries.
        /// </summary>
        static FuturesDiyPage()
        {
            DicDiyTabControls = new Dictionary<string, DiyHeadTabControl>();

            System.Windows.Application curApp = System.Windows.Application.Current;
            curApp.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://Application:,,,/Product.Base;component/FuturesDiyPage/Resource/FuturesDiyResourceDictionary.xaml"),
            });
            curApp.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://Application:,,,/Privotec.CompositeControl;component/FuturesDiy/Resource/FuturesDiyResourceDictionary.xaml"),
            });

            ConsoleEvents.LayoutWindowClosed += OnLayoutWindowClosed;
        }

        /// <summary>
        /// Per event type, a multicast delegate combining every registered function's handler.
        /// </summary>
        public readonly Dictionary<DiyEventType, DiyNotifyEventHandler> EventNotifyEventHandlerDic = new Dictionary<DiyEventType, DiyNotifyEventHandler>();

        public FuturesDiyPage(LayoutWindow ownerWindow, List<MenuItem> menuItems = null)
        {
            var scrollStyle = System.Windows.Application.Current.Resources["DiyPageMoreHotSpaceScrollViewer"] as Style;
            // Added under the type key, so it becomes the implicit ScrollViewer style inside this
            // page only.
            Resources.Add(typeof(ScrollViewer), scrollStyle);
            _ownerWindow = ownerWindow;
            _mainTab = new DiyHeadTabControl(_ownerWindow, this);
            // Subscribed before InitLayout so that setting SelectedIndex there fires the handler
            // and builds the selected tab's layout right away.
            _mainTab.SelectionChanged += OnTabSelectionChanged;
            if (menuItems != null)
            {
                _mainTab.ExtraMenuItems.AddRange(menuItems);
            }
            InitLayout();
            Content = _mainTab;
            // The indexer assignment replaces any earlier control registered under the same window
            // ID.
            DicDiyTabControls[_ownerWindow.ID] = _mainTab;
        }


        public void RegisterFunction(List<IDiyFunction> functions)
        {
            foreach (var func in functions)
            {
                foreach (var eventType in func.NeededEvents)
                {
                    if (EventNotifyEventHandlerDic.ContainsKey(eventType))
                    {
                        // Handlers are combined, so a function listed twice, in one call or across
                        // calls, is notified twice.
                        EventNotifyEventHandlerDic[eventType] += func.OnNotifyCustomEvent;
                    }
                    else
                    {
                        EventNotifyEventHandlerDic[eventType] = func.OnNotifyCustomEvent;
                    }
                }
                func.TabControlContainer = _mainTab;
            }
        }

        private void InitLayout()
        {
            var win = _ownerWindow;
            var sets = win.LayoutConfigInstance.GetDiyLayoutInfo();
            // Null means no saved layout yet; an empty list adds no tab and leaves the selection
            // unset.
            if (sets == null)
            {
                //新布局，主动增加第一个tab
                _mainTab.AddBattleTabItem();
            }
            else if (sets.Any())
            {
                foreach (var item in sets)
                {
                    var ti = _mainTab.AddBattleTabItem() as DiyHeadTabItem;
                    if (ti != null)
                    {
                        ti.Header = item.Name;
                        // Tag carries IsTemplate so the selection handler knows which tabs still
                        // need their saved layout built.
                        ti.Tag = item.IsTemplate;
                        ti.IsTempalteSelectItem = item.IsTemplate;
                    }
                }

                var pageIndex = PageNames.GetPageIndex(PageNames.FuturesDiyPage);
                var diyPageConfig = win.WindowConfig.GetSelectedTitle(pageIndex);
                // A failed parse leaves 0, and a byte is never negative, so only the upper bound
                // matters. Example: a stored "3" with two tabs selects index 0, as does "300",
                // which fails to parse.
                byte.TryParse(diyPageConfig, out byte preSelect);
                _mainTab.SelectedIndex = preSelect >= 0 && preSelect < _mainTab.Items.Count ? (int)preSelect : 0;
            }
        }
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles, so without this check selectors inside a tab's content
            // would also reach this handler.
            if (e.Source is not TabControl)
            {
                return;
            }
            if (_mainTab.SelectedItem == _lastSelectItem)
            {
                return;
            }
            var pageIndex = PageNames.GetPageIndex(PageNames.FuturesDiyPage);
            var pageValue = _mainTab.SelectedIndex;
            // Saved before the layout is built, so the index is kept even when no build happens.
            _ownerWindow.WindowConfig.SetSelectedTitle(pageIndex, pageValue);

            if (_mainTab.SelectedItem is DiyHeadTabItem item)
            {
                _lastSelectItem = item;
                var hostItem = item;
                if (hostItem == null)
                {
                    return;
                }
                // 重新初始化tab的布局
                if (hostItem.Tag == null) { return; }
                // Only a Tag that parses as false is built; true (a template tab) or any other
                // text is left alone.
                if (!bool.TryParse(hostItem.Tag.ToString(), out bool res) || res) { return; }
                var win = _ownerWindow;
                string layoutFile = win.LayoutConfigInstance.GetLayoutJson(hostItem.Header.ToString());
                if (string.IsNullOrEmpty(layoutFile)) { return; }
                FuturesDiyLayoutJson json = Privotec.Util.JsonParser.Instanse.DeserializeToStr<FuturesDiyLayoutJson>(layoutFile);
                hostItem.InitLayout(json, null, false);
                // Clearing Tag makes later selections skip the rebuild, so each tab's layout is
                // loaded once.
                hostItem.Tag = null;
            }

        }

        private static void OnLayoutWindowClosed(string windowID)
        {
            if (string.IsNullOrEmpty(windowID))
            {
                return;
            }
            // Remove on a missing key returns false without error, so repeated close events do
            // nothing more.
            DicDiyTabControls.Remove(windowID);
        }

        #region IDisposable Support

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The window-ID map entry is removed by the window-closed handler, not here.
                    _mainTab?.Dispose();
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
