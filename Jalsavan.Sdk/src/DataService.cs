/*
 * Tracks a time index per market and re-checks each market with the data center after it changes.
 * OnLoginOK subscribes OnMarketInitial, which parses the market and its time index from the reply,
 * stores them in time_index_map, queues the market and arms a one-shot timer. Each timer firing
 * takes one queued market and sends the check through MarketChangeCheck. It then either raises
 * MarketChanged on the UI dispatcher or queues the market again, and it re-arms the timer while
 * markets remain. time_index_map, the queue and the retry counts are static state shared by all of
 * these steps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Util;

namespace Jalsavan.Sdk
{
    public static class DataService
    {
        /// <summary>
        /// 随机4到5秒
        /// </summary>
        /// <returns></returns>
        private static int GetRandomTime()
        {
            Random rd = new Random();
            return rd.Next(4, 6) * 1000;
        }

        /// <summary>
        /// 登录状态
        /// </summary>
        public delegate void LoginMonitorHandler(string message);

        /// <summary>
        /// 登录状态结果
        /// </summary>
        /// <param name="success"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="is_cancel_proxy"></param>
        /// <param name="token"></param>
        public delegate void LoginReplyHandler(bool success, uint code, string message, bool is_cancel_proxy, CancellationToken token);

        /// <summary>
        /// 短低频时间缓存
        /// </summary>
        public static ConcurrentDictionary<string, string> time_index_map = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Markets waiting for a check. A ConcurrentBag keeps no order, so queued markets may be
        /// checked in any order, and the same market can be queued more than once.
        /// </summary>
        private static ConcurrentBag<string> MarketChangedList = new ConcurrentBag<string>();

        /// <summary>
        /// Consecutive empty replies per market. The count goes back to 0 when a check passes or
        /// when the retry limit is reached.
        /// </summary>
        private static ConcurrentDictionary<string, int> market_retry_times = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Every Change call passes a period of -1, so each arming fires once. A new Change
        /// replaces any pending due time, so several queued markets share one firing, which then
        /// re-arms while the bag is not empty.
        /// </summary>
        private static Timer timer { get; } = new Timer(on_market_timer);

        public static event MarketChangedEventHandler MarketChanged;

        /// <summary>
        /// 市场校验结果处理
        /// </summary>
        /// <param name="market"></param>
        /// <param name="isRight"></param>
        public static void MarketChecked(string market, bool isRight)
        {
            // A passing check clears the retry count, but only for markets that already have one,
            // and then notifies subscribers. A failing check puts the market back in the queue and
            // arms the timer for 3 seconds.
            if (isRight)
            {
                if (market_retry_times.ContainsKey(market))
                {
                    market_retry_times[market] = 0;
                }
                RaiseMarketChangedEvent(market);
            }
            else
            {
                MarketChangedList.Add(market);
                timer.Change(3000, -1);
            }
        }

        /// <summary>
        /// Runs as an async void timer callback, so every exception is caught below and logged
        /// rather than left to escape.
        /// </summary>
        private static async void on_market_timer(object state)
        {
            try
            {
                // Takes at most one market per firing. An empty bag ends the firing without
                // re-arming the timer.
                if (MarketChangedList.TryTake(out var market))
                {
                    MarketChangeCheck check = new MarketChangeCheck(market);
                    // Without a stored time index the market is dropped and the timer is not
                    // re-armed here, so any other queued markets wait for the next arming.
                    if (!time_index_map.ContainsKey(market))
                    {
                        LogHelper.Quote.LogError("DataService.cs time_index_map中不存在 " + market + " 市场");
                        return;
                    }
                    LogHelper.Quote.LogWhenInnerUser("Send id=260 Request, market:" + market + " timeIndex:" + time_index_map[market]);
                    string info = await check.DoRequest(market, time_index_map[market]);
                    // An empty string means the request came back bad. Example: the fifth empty
                    // reply raises the count from 4 to 5, so the sixth empty reply skips the retry
                    // branch.
                    if (string.IsNullOrEmpty(info))
                    {
                        //老版本的短低频请求失败后重发3次  2021-12-17 改为5次，保证高低频最大概率可以请求成功
                        var retry_count = 0;
                        if (market_retry_times.ContainsKey(market))
                        {
                            retry_count = market_retry_times[market];
                        }
                        // Below 5 the market is re-queued through MarketChecked(false). At 5,
                        // MarketChecked(true) resets the count and raises MarketChanged even
                        // though no check passed.
                        if (retry_count < 5)
                        {
                            market_retry_times[market] = ++retry_count;
                            MarketChecked(market, false);
                            return;
                        }

                        //长时间请求失败情景下,把list清空,这样保证正常工作
                        MarketChecked(market, true);

                        //还有数据的话继续请求
                        if (MarketChangedList.Count > 0)
                        {
                            timer.Change(3000, -1);
                        }
                        return;
                    }
                    // Only a reply of the form timeindexinit=fail counts as failed; any other
                    // reply, including one without '=', counts as passed. A failed reply is
                    // re-queued through MarketChecked without changing the retry count.
                    string[] splite_array = info.Split('=');
                    var isRight = true;
                    if (splite_array.Length > 1)
                    {
                        if (splite_array[0] == "timeindexinit")
                        {
                            if (splite_array[1] == "fail")
                            {
                                isRight = false;
                            }
                        }
                    }

                    MarketChecked(market, isRight);

                    //还有数据的话继续请求
                    if (MarketChangedList.Count > 0)
                    {
                        // Re-arm only while markets remain, since this firing has consumed one.
                        timer.Change(3000, -1);
                    }
                }
            }
            catch (Exception e)
            {
                APMLogger.AddQuoteExceptionAndLocal(e, "DataService.on_market_timer", "");
            }
        }

        /// <summary>
        /// Seeds SH and SZ with fixed time indexes, queues both and arms the timer for 4 to 5
        /// seconds, so the usual check path runs without a market-change reply.
        /// </summary>
        public static void RetryTest()
        {
            time_index_map["SH"] = "20190416,20190416,";
            MarketChangedList.Add("SH");
            time_index_map["SZ"] = "20190416,20190416,20190416,";
            MarketChangedList.Add("SZ");
            timer.Change(GetRandomTime(), -1);
        }

        public static void OnLoginOK(CancellationToken token)
        {
            //只触发登录成功时的短低频请求
            if (token.IsCancellationRequested)
            {
                // A cancelled login releases the login lock and returns without subscribing.
                LoginStatus.ResetLocker();
                return;
            }

            // Removing the handler before adding it keeps a single subscription when login
            // succeeds more than once.
            NewProtocol.DataCenter.MarketInitial -= OnMarketInitial;
            NewProtocol.DataCenter.MarketInitial += OnMarketInitial;
        }

        private static void OnMarketInitial(DataResponse response)
        {
                string reply_string = string.Empty;
                var isV2 = true;
                // V2 and V3 replies are both read as strings. Any other response type leaves
                // reply_string empty, and then the method only logs.
                if (response is DataResponseV2)
                {
                    reply_string = (response as DataResponseV2).AsString();
                    isV2 = true;
                }
                if (response is DataResponseV3)
                {
                    reply_string = (response as DataResponseV3).AsString();
                    isV2 = false;
                }

                if (!string.IsNullOrEmpty(reply_string))
                {
                    string market = "market";
                    string time = "timeindexday";
                    string full_market = string.Empty;
                    string new_time = string.Empty;

                    // The reply is split into key=value pairs joined by '&', and only market and
                    // timeindexday are used. Example: market=SH&timeindexday=20190416, followed by
                    // a NUL character gives market SH and the time index 20190416, after the cut
                    // at the NUL.
                    string[] arr = reply_string.Split('&');
                    foreach (var item in arr)
                    {
                        string[] tmp = item.Split('=');
                        if (tmp[0] == market)
                        {
                            full_market = tmp[1];
                        }
                        else if (tmp[0] == time)
                        {
                            new_time = tmp[1];
                            int it = new_time.IndexOf('\0');
                            if (it >= 0)
                            {
                                new_time = new_time.Remove(it);
                            }
                        }
                    }

                    // Both values are required; without either one, nothing is stored or queued.
                    if (!string.IsNullOrEmpty(full_market) && !string.IsNullOrEmpty(new_time))
                    {
                        time_index_map[full_market] = new_time;
                    }
                    else
                    {
                        LogHelper.Quote.LogError("DataService.cs 市场初始化异常 MarketInfo ：" + reply_string + " ");
                        return;
                    }

                    MarketChangedList.Add(full_market);
                    var t = isV2 ? "V2" : "V3";
                    // NUL characters are logged as '@' so the raw content stays readable.
                    var realString = reply_string.Replace('\0', '@');
                    LogHelper.Quote.LogWhenInnerUser($"MarketChanged-{t}:{full_market} realString:{realString} originalString:{reply_string}");
                    // Arming here replaces any pending due time, so a burst of market changes
                    // pushes the next check to 4 to 5 seconds after the last change.
                    timer.Change(GetRandomTime(), -1);
                    DataPool.MarketChanged(full_market);
                }
                else
                {
                    LogHelper.Quote.LogWhenInnerUser("MarketChanged is Empty");
                }
        }

        internal static void RaiseMarketChangedEvent(string market)
        {
            // BeginInvoke posts the event to the WPF UI thread without waiting. With no
            // Application.Current or no dispatcher, nothing is raised. The event's sender is null.
            Application.Current?.Dispatcher?.BeginInvoke(new Action(() =>
            {
                MarketChanged?.Invoke(null, new MarketChangedEventArgs(market));
            }));
        }
    }

    /// <summary>
    /// Carries the market code; only this assembly can create the object or change its market.
    /// </summary>
    public class MarketChangedEventArgs : EventArgs
    {
        internal MarketChangedEventArgs(string market)
        {
            this.market = market;
        }

        public string market { get; internal set; }
    }
}
