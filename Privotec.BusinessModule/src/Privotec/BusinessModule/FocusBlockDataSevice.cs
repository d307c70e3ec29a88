/*
 * Fetches two lists of concept blocks for the UI through a singleton. One list is sorted by rise
 * percentage; the other takes blocks by transaction amount and re-sorts them by five-day change.
 * Callers register one-shot callbacks with today_done_ui or recent_done_ui and then start the
 * matching do_ request. When enough rows remain after filtering, every queued callback receives
 * the result and the queue is cleared.
 */
using Privotec.Core;
using Jalsavan.Sdk;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Privotec.BusinessModule
{
    public class FocusBlockDataSevice
    {

        //个股服务数据
        public static FocusBlockDataSevice instance = new FocusBlockDataSevice();

        public List<reply_securities> reply_todayfocus_handles = new List<reply_securities>();
        public List<reply_securities> reply_recentfocus_handles = new List<reply_securities>();

        /// <summary>
        /// Blocks excluded by remove_addition in addition to the 882-prefixed codes. Matching
        /// relies on Security's equality through IndexOf.
        /// </summary>
        private List<Security> removed_list = new List<Security>() { new Security("URFI", "885338"), new Security("URFI", "885520"), new Security("URFI", "885391") };
        private FocusBlockDataSevice() { }

        public delegate void reply_securities(List<Security> list);

        public void today_done_ui(reply_securities handler)
        {
            this.reply_todayfocus_handles.Add(handler);

        }
        /// <summary>
        /// async void, so callers cannot await the result or observe its exceptions.
        /// </summary>
        public async void do_today_focus_request()
        {
            SortArgs args = new SortArgs(0, 0, SortOrder.DESC, QuoteFields.rise_percentage);

            //请求板块默认最高涨幅股
            var rsp_v2 = await NewProtocol.DataCenter.RequestSortedCollectionV2(Blocks.jalsavan_hs_bk_gn.id, args);
            SortedCollectionReplyData reply = new SortedCollectionReplyData(rsp_v2, args);
            var list = reply.securities;
            if (list!=null)
            {
                list.RemoveAll(remove_addition);
                // At least 9 rows are needed after filtering. With 12 rows the first 9 are
                // delivered; with 8, nothing is delivered and the callbacks stay queued for a
                // later request.
                if(list.Count>=9)
                {
                    foreach (var handler in this.reply_todayfocus_handles)
                    { handler(list.GetRange(0, 9)); }
                    // Clearing after the loop means each registration is served once.
                    this.reply_todayfocus_handles.Clear();
                }
            }
        }

        public void recent_done_ui(reply_securities handler)
        {
            this.reply_recentfocus_handles.Add(handler);

        }
        public async void do_recent_focus_request()
        {
            //发送板块排序请求
            SortArgs args = new SortArgs(0, 0, SortOrder.DESC, QuoteFields.transaction_amount);
            var sort_rsp_v2 = await NewProtocol.DataCenter.RequestSortedCollectionV2(Blocks.jalsavan_hs_bk_gn.id, args);
            SortedCollectionReplyData reply = new SortedCollectionReplyData(sort_rsp_v2, args);
            var list = reply.securities;
            if (list != null)
            {
                list.RemoveAll(remove_addition);
                // Fewer than 20 filtered rows leaves the recent callbacks queued.
                if (list.Count >= 20)
                {
                    // The top 20 by transaction amount are requested again, sorted by five-day
                    // change. The callbacks then receive whatever that second reply contains.
                    list = list.GetRange(0, 20);
                    var today_sort_args = new SortArgs(0, 9, SortOrder.DESC, QuoteFields.ZHANGDIFU_5D);
                    var rsp_v2 = await NewProtocol.DataCenter.RequestSortedSecuritiesV2(list, today_sort_args);
                    SortedCollectionReplyData reply_data2 = new SortedCollectionReplyData(rsp_v2, today_sort_args);
                    foreach (var handler in this.reply_recentfocus_handles)
                    { handler(reply_data2.securities); }
                    this.reply_recentfocus_handles.Clear();
                }
            }
        }
        private bool remove_addition(Security code)
        {
            // Treats any code starting with "882" as removable.
            if (code.Code.ToString().IndexOf("882") == 0)
                return true;
            else if(removed_list.IndexOf(code) >=0)
                return true;
            return false;
        }
    }
}
