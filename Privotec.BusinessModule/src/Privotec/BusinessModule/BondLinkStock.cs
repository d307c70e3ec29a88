/*
 * Keeps one shared cache that links convertible bonds to their underlying stocks, with a lookup in
 * each direction. GetStockList fetches a JSON relation file on its first call. DealWithData turns
 * the file into a stock-to-bond map, then derives the bond-to-stock map and the two security lists
 * from it. After a load, ReceiveDataChanged fires on the UI dispatcher. Later calls return the
 * cached list until Clear empties it. IsLinkedSecurity and GetLinkedSecurity pick a map by the
 * security's market kind.
 */
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Sdk;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows;

namespace Privotec.BusinessModule
{
    public class BondLinkStock
    {
        /// <summary>
        /// Single shared instance; the private constructor prevents any other.
        /// </summary>
        public static BondLinkStock instance = new BondLinkStock();
        public event stocklist_changed_handler? ReceiveDataChanged;
        //存储转债和正股的对应关系,正股的信息
        private Dictionary<Security, LinkData> BondToStockMap = new Dictionary<Security, LinkData>();
        //存储正股和转债的对应关系,转债的信息
        private Dictionary<Security, LinkData> StockToBondMap = new Dictionary<Security, LinkData>();

        private List<Security> BondSecurites = new List<Security>();

        private List<Security> StockSecurites = new List<Security>();

        private object _async = new object();
        private BondLinkStock()
        {
        }

        public async Task<List<Security>> GetStockList()
        {
            // Any non-empty list counts as loaded and is returned as the same list object. If a
            // load yields no entries, each call fetches again.
            if (StockSecurites.Count > 0)
            {
                return StockSecurites;
            }
            DataResponseV2 rsp_v2 = await DataCenterExtension.RequestInfoServerFileV2(Jalsavan.Sdk.NewProtocol.DataCenter, "zx/stockdebt/relation.json");
            InfoServerFileReplyData reply_data = new InfoServerFileReplyData(rsp_v2);
            DealWithData(reply_data.data);
            if (ReceiveDataChanged != null)
            {
                // Runs synchronously on the UI thread and passes null arguments.
                Application.Current.Dispatcher.Invoke(() => ReceiveDataChanged(this, null));
            }
            return StockSecurites;
        }
        /// <summary>
        /// Each element needs SSR, DQR and ZGJ values, and the DQR date must not be before the
        /// server time. A failure inside one element (a missing field, an unparsable date or
        /// number) drops only that element.
        /// </summary>
        private void DealWithData(string data)
        {
            try
            {
                var bonds = JsonNode.Parse(data)?.AsArray();
                var serverTime = Jalsavan.Sdk.NewProtocol.DataCenter.ServerTimeV2;

                foreach (var idx in bonds)
                {
                    try
                    {
                        string SSRTime = idx["SSR"].ToString();
                        string DQRT = idx["DQR"].ToString();

                        DateTime dqrTime = Convert.ToDateTime(DQRT);
                        string ZGJG = idx["ZGJ"].ToString();

                        //过滤已经过期的转债
                        if (ZGJG == "" || SSRTime == "" || DQRT == "" || dqrTime < serverTime)
                        {
                            continue;
                        }

                        DateTime SSRT = Convert.ToDateTime(SSRTime);

                        string BONDCODE = idx["BONDCODE"].ToString();
                        string STOCKCODE = idx["STOCKCODE"].ToString();
                        string BONDMARKET = idx["BONDMARKET"].ToString();
                        string MARKETCODE = idx["MARKETCODE"].ToString();

                        double zgj = Double.Parse(ZGJG);

                        Security BondSec = new Security(Market.Parse(BONDMARKET), BONDCODE);
                        Security StockSec = new Security(MARKETCODE, STOCKCODE);

                        LinkData S2B = new LinkData(BondSec, zgj, SSRT);
                        LinkData B2S = new LinkData(StockSec, zgj, SSRT);

                        // When several bonds share one stock, the one with the later SSR time
                        // wins; on equal times the first one read stays.
                        if (StockToBondMap.ContainsKey(StockSec))
                        {
                            if (StockToBondMap[StockSec].SSRTime < SSRT)
                            {

                                StockToBondMap[StockSec] = S2B;
                            }
                        }
                        else
                        {
                            StockToBondMap.Add(StockSec, S2B);
                        }
                    }
                    catch
                    { }
                }
                // Because each stock keeps exactly one bond, the bond map and both lists get one
                // entry per stock. The derived link carries the same price and SSR time.
                foreach (var idx in StockToBondMap)
                {
                    LinkData B2S = new LinkData(idx.Key, idx.Value.ZGJG, idx.Value.SSRTime);
                    BondToStockMap[idx.Value.security] = B2S;
                    // The lists are appended to, not replaced, so a second load without Clear adds
                    // duplicates.
                    BondSecurites.Add(idx.Value.security);
                    StockSecurites.Add(idx.Key);
                }
            }
            catch (Exception e)
            {
                // Data that is not a JSON array fails here and leaves the maps as they were.
                string s = e.ToString();
            }

        }
        /// <summary>
        /// Bond markets are checked in the bond map and Shanghai/Shenzhen A-share markets in the
        /// stock map. Any other market gives false.
        /// </summary>
        public bool IsLinkedSecurity(Security security)
        {
            lock (_async)
            {
                LinkData temp;
                if (security.Market.IsOneofBonds())
                {
                    return BondToStockMap.TryGetValue(security, out temp);
                }
                else if (security.Market.IsOneOfShanghaiShenzhenStockA())
                {
                    return StockToBondMap.TryGetValue(security, out temp);
                }
            }
            return false;
        }

        /// <summary>
        /// Never returns null. A miss, or a market of neither kind, yields an empty LinkData with
        /// BadSecurity, a zero price and a default time.
        /// </summary>
        public LinkData GetLinkedSecurity(Security security)
        {
            LinkData sec = new LinkData();
            lock (_async)
            {
                if (security.Market.IsOneofBonds())
                {
                    // TryGetValue sets the out value to null on a miss, hence the reassignment.
                    if (!BondToStockMap.TryGetValue(security, out sec))
                        sec = new LinkData();
                }
                else if (security.Market.IsOneOfShanghaiShenzhenStockA())
                {
                    if (!StockToBondMap.TryGetValue(security, out sec))
                        sec = new LinkData();
                }
            }

            return sec;
        }

        /// <summary>
        /// Emptying the stock list makes the next GetStockList fetch again.
        /// </summary>
        public void Clear()
        {
            StockSecurites.Clear();
            StockToBondMap.Clear();
            BondSecurites.Clear();
            BondToStockMap.Clear();

        }
    }
    /// <summary>
    /// 正股ssr 转债到正股的映射关系
    /// </summary>
    public class LinkData
    {
        /// <summary>
        /// The counterpart security of the link; the price and SSR time are copied from the
        /// relation record.
        /// </summary>
        public Security security = Security.BadSecurity;
        public double ZGJG = 0;
        public DateTime SSRTime = new DateTime();
        public LinkData(Security sec, double price, DateTime time)
        {
            security = sec;
            ZGJG = price;
            SSRTime = time;
        }
        public LinkData()
        {

        }
    }
    /// <summary>
    /// Carries no data; events here pass null for it.
    /// </summary>
    public class stocklist_changed_args
    {
    }
}
