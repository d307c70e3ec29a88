/*
 * Keeps at most one reconnect window that shows quote and trade connection state, creating it when
 * first needed and updating it afterwards. The trade state comes from FlightCache when the type
 * loads and from ChangeTradeState calls.
 */
using Flight.API;
using Privotec.Sdk;
using Privotec.Sdk.FuturePro;
using Privotec.Sdk.Utils;
using Privotec.Core;
using Privotec.UI;
using Privotec.Util;
using System;
using System.Windows;

namespace Product.Base
{
    public class ReConnect
    {
        private static ReConnectWindow connectWindow;
        /// <summary>
        /// true when trade is Online, null for any other state.
        /// </summary>
        private static bool? currentTradeConnected = null;
        public static bool isManualyClose = false;

        static ReConnect()
        {
            Reset(FlightCache.flightState);
        }

        static void Reset(FlightState state)
        {
            if (state == FlightState.Online)
            {
                currentTradeConnected = true;
            }
            else
            {
                currentTradeConnected = null;
            }
        }

        public static void ChangeTradeState(FlightState state)
        {
            Reset(state);
            // Trade state changes only update a window that is already open; they never open one.
            if (connectWindow != null)
            {
                Process(currentTradeConnected);
            }
        }

        public static void QuoteProcess()
        {
            Process(currentTradeConnected, true);
        }

        public static void Process(bool? tradeConnected, bool isQuote = false)
        {

            // Either branch leaves the field equal to tradeConnected.
            currentTradeConnected = tradeConnected == currentTradeConnected ? currentTradeConnected : tradeConnected;

            // Quote-triggered calls are skipped after a manual close, except for inner users.
            if (isManualyClose & isQuote && !InnerUser.IsInner())
            {
                return;
            }
            else if (connectWindow == null)
            {
                connectWindow = new ReConnectWindow(DataCenter.Current.IsM_hqViceOnlined, tradeConnected, DataCenter.Current.IsM_hqMainOnlined);
                connectWindow.Closed += ConnectWindow_Closed;
                connectWindow.MoveFromRightToLeft();
            }
            else
            {
                connectWindow.SetConnect(DataCenter.Current.IsM_hqViceOnlined, tradeConnected, DataCenter.Current.IsM_hqMainOnlined);
            }
        }

        /// <summary>
        /// Clearing the field makes the next Process call create a new window.
        /// </summary>
        private static void ConnectWindow_Closed(object sender, EventArgs e)
        {
            connectWindow = null;
        }
    }
}
