/*
 * A single process-wide instance remembers, for each layout window id, how many days of intraday
 * trend are overlaid. Setting a count clamps it to 1..10 and stores it for the window; getting it
 * returns the stored count, or 1 by default. Three chart group types bypass the shared table: the
 * caller's own local count is returned and set calls are ignored. Entries are dropped when a
 * layout window closes, through the event handler attached in the private constructor.
 */
using System;
using System.Collections.Generic;
using Jalsavan.Sdk;

namespace Privotec.BusinessModule
{
    using Privotec.Interface;

    public class TrendConfigManager
    {
        private static object objLock = new object();
        private static TrendConfigManager trendInstance = null;
        private Dictionary<string, int> _dicWindowMultiTrendCount = new Dictionary<string, int>();

        private TrendConfigManager()
        {
            // Subscribing here ties the handler to the single instance, so it is attached once for
            // the process.
            ConsoleEvents.LayoutWindowClosed += OnLayOutWindowClosed;
        }

        public static TrendConfigManager GetInstance()
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both saw null from building two instances.
            if (trendInstance == null)
            {
                lock (objLock)
                {
                    if (trendInstance == null)
                    {
                        trendInstance = new TrendConfigManager();
                    }
                }
            }

            return trendInstance;
        }

        /// <summary>
        /// 获取叠加次数
        /// </summary>
        /// <param name="isSupportMultipleTrend"></param>
        /// <param name="chartGroupBusType"></param>
        /// <param name="localMultipleTrendCount"></param>
        /// <param name="windowId"></param>
        /// <returns></returns>
        public int GetMultipleTrendCount(bool isSupportMultipleTrend, ChartGroupBusType chartGroupBusType,
            int localMultipleTrendCount, string windowId)
        {
            // For these group types the count belongs to the caller, so the window table is
            // neither read nor written.
            if (ChartGroupBusType.user_app == chartGroupBusType ||
                ChartGroupBusType.发注画面 == chartGroupBusType ||
                ChartGroupBusType.交易画面 == chartGroupBusType)
            {
                // 不同栏目不同配置
                return localMultipleTrendCount;
            }

            // Returns 1 when multiple trends are unsupported, even if a larger count is stored for
            // the window.
            if (!isSupportMultipleTrend)
            {
                return 1;
            }
            if (!String.IsNullOrEmpty(windowId) && _dicWindowMultiTrendCount.ContainsKey(windowId))
            {
                return _dicWindowMultiTrendCount[windowId];
            }

            return 1;
        }

        /// <summary>
        /// 设置叠加次数
        /// </summary>
        /// <param name="multipleTrendCount"></param>
        /// <param name="chartGroupBusType"></param>
        /// <param name="windowId"></param>
        public void SetMultipleTrendCount(int multipleTrendCount, ChartGroupBusType chartGroupBusType, string windowId)
        {
            if (ChartGroupBusType.user_app == chartGroupBusType ||
                ChartGroupBusType.发注画面 == chartGroupBusType ||
                ChartGroupBusType.交易画面 == chartGroupBusType)
            {
                return;
            }

            // Example: 15 is stored as 10, and 0 or -3 is stored as 1.
            if (multipleTrendCount > 10)
            {
                multipleTrendCount = 10;
            }
            if (multipleTrendCount < 1)
            {
                multipleTrendCount = 1;
            }
            // Clamping runs before this check, but nothing is stored without a window id.
            if (String.IsNullOrEmpty(windowId))
            {
                return;
            }
            _dicWindowMultiTrendCount[windowId] = multipleTrendCount;
        }

        private void OnLayOutWindowClosed(string windowID)
        {
            if (String.IsNullOrEmpty(windowID))
            {
                return;
            }
            // Removing an absent key is a no-op, so closing a window that never set a count is
            // harmless.
            _dicWindowMultiTrendCount.Remove(windowID);
        }
    }
}
