/*
 * Provides one shared entry point for opening internal diagnostic windows. PowerOn attaches a key
 * handler to a LayoutWindow. Pressing Home with Control and Alt then opens the network monitor
 * window, but only for inner users or when the current logger model is enabled. Each tool window
 * is kept as a single instance: it is rebuilt after it closes and brought forward if it is still
 * open.
 */
using Privotec.Sdk;
using System.Windows.Input;
using System.Windows;
using Privotec.Interface;
using Privotec.UI.Controls;
using Privotec.BusinessModule.Support;
using Privotec.BusinessModule.ReplayRegression;
using Privotec.Util.Logs;
using Privotec.Util;
using Privotec.Util.Runtime;
using Privotec.Core;

namespace Privotec.BusinessModule
{
    public class RuntimeMonitor
    {
        private RuntimeMonitor() { }

        /// <summary>
        /// The private constructor plus this static instance means every caller shares the same
        /// window fields.
        /// </summary>
        public static RuntimeMonitor Current { get; } = new RuntimeMonitor();

        #region 启动&快捷键注册

        public void PowerOn(LayoutWindow window)
        {
            if (window != null)
            {
                // A null window is ignored, and every call on a window adds another subscription.
                window.PreviewKeyDownAction += PrivotecMonitorHotKeyHandle;
            }
        }

        #endregion

        #region 网络监控

        MonitorWindow monitor_window; // only one window.

        public void OpenMonitorWindow()
        {
            if (monitor_window is null)
            {
                monitor_window = new MonitorWindow();
                // Clearing the field on Closed lets the next call build a fresh window instead of
                // activating a closed one.
                monitor_window.Closed += (sender5, e5) => monitor_window = null;
                monitor_window.Show();
            }
            else
            {
                monitor_window.Activate();
            }
        }

        #endregion 网络监控

        #region UITools

        UIToolWindow UIToolwin;

        public void OpenUIToolWindow()
        {
            if (UIToolwin is null)
            {
                UIToolwin = new UIToolWindow() { WindowStartupLocation = WindowStartupLocation.CenterScreen, Owner = Application.Current.MainWindow };
                UIToolwin.EnableEscapeQuit();
                UIToolwin.Closed += (sender5, e5) => UIToolwin = null;
                UIToolwin.Show();
            }
            else
            {
                UIToolwin.Activate();
            }
        }

        #endregion

        #region 快捷键

        /// <summary>
        /// HEVO项目需要用得快捷键
        /// </summary>
        /// <param name="hotkeyEnum"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrivotecMonitorHotKeyHandle(HotkeyEnum hotkeyEnum, object sender, KeyEventArgs e)
        {
            if (e.IsKeyPack(Key.Home, ModifierKeys.Alt, ModifierKeys.Control))
            {
                bool is_record_all = LogManager.CurrentLoggerModel.Enable;  //打开所有记录调试环境
                if (InnerUser.IsInner() || is_record_all)
                {
                    OpenMonitorWindow();
                    // The key is marked handled only when the window opens; otherwise it passes on
                    // to other handlers.
                    e.Handled = true;
                }
            }
        }
        #endregion 快捷键


    }
}
