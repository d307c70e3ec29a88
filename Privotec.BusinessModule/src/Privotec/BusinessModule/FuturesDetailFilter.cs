/*
 * Keeps one futures detail filter widget for the whole process and shows it in a window that is
 * built on demand and dropped on close. The singleton is created lazily under a double-checked
 * lock, and its constructor creates the widget once. Each new window reuses that same widget as
 * its content. ShowWindow records an action through CbasControl, creates the window if none
 * exists, passes an optional security and date range to the widget, and shows it. Closing detaches
 * the widget and resets its grid sorting.
 */
using Privotec.Cbas;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using Privotec.UI.Controls;
using System;
using System.Windows;

namespace Privotec.BusinessModule
{
    public class FuturesDetailFilter
    {
        private static FuturesDetailFilter _futuresDetailFilterWindow;
        private static readonly string FilterWindowTitle = "明细筛选";

        private PrivotecWindow _window;
        private static readonly object SyncLock = new object();

        public static FuturesDetailFilter Singletonwindow
        {
            get
            {
                if (_futuresDetailFilterWindow == null)
                {
                    lock (SyncLock)
                    {
                        if (_futuresDetailFilterWindow == null)
                        {
                            _futuresDetailFilterWindow = new FuturesDetailFilter();
                        }
                    }
                }

                return _futuresDetailFilterWindow;
            }
        }

        /// <summary>
        /// Private, so instances come only from Singletonwindow; the widget created here outlives
        /// every window that hosts it.
        /// </summary>
        private FuturesDetailFilter()
        {
            _widget = ModuleHost.CreateWidget(WidgetKeys.FuturesFilter, null);
        }

        private Widget _widget;

        /// <summary>
        /// A null ownerWindow falls back to the application's main window.
        /// </summary>
        private void CreateWindow(Window ownerWindow = null)
        {
            _window = new PrivotecWindow(false, false)
            {
                Height = 560,
                Width = 870,
                Title = FilterWindowTitle,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                Owner = ownerWindow == null ? Application.Current.MainWindow : ownerWindow,
            };

            _window.HideMaxAndMinBtn();
            _window.EnableEscapeQuit();
            _window.Loaded += FilterWindow_Loaded;
            _window.Content = _widget;
            _window.Closed += _window_Closed;
        }

        /// <summary>
        /// Clears Content so the shared widget can become the content of the next window, and nulls
        /// _window so the next ShowWindow builds a new one.
        /// </summary>
        private void _window_Closed(object sender, EventArgs e)
        {
            if (_window.Owner != null &&
                _window.Owner != Application.Current.MainWindow)
            {
                _window.Owner = Application.Current.MainWindow;
            }

            _window.Content = null;
            _window = null;
            (_widget as IFutureDetailFilter).ResetDataGridHeaderSortState();
        }

        /// <summary>
        /// 标题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _window.SetTitleContent(FilterWindowTitle);
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="security"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public void ShowWindow(Security security = null,
            DateTime startDate = default(DateTime),
            DateTime endDate = default(DateTime),
            Window ownerWindow = null)
        {
            // Records action 25122 on every call, before the window is created or shown.
            CbasControl.SendActionInPage(25122,
                CbasBurying.Window, "期货通大单筛选明细");
            // The owner is only applied when a window is created; while one is open, a different
            // ownerWindow has no effect.
            if (_window == null)
            {
                CreateWindow(ownerWindow);
            }

            if (null != security)
            {
                (_widget as ISecuritySettable).security = security;
            }

            // Both dates must differ from default(DateTime), which is DateTime.MinValue; passing
            // only startDate leaves the time slider unchanged.
            if (startDate != DateTime.MinValue &&
                endDate != DateTime.MinValue)
            {
                (_widget as IFutureDetailFilter).SetTimeSliderValue(startDate, endDate);
            }

            _window.Show();
        }
    }
}
