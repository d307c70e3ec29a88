/*
 * Loads A-share to Hong Kong stock pairs from an info-server file and holds them as maps in both
 * directions plus two parallel lists. One lock guards the maps and lists. get_stock_list fetches
 * once while the A-share list is empty. handle_stock_list parses lines of the form "A=HK" and
 * raises receive_data_changed on the UI dispatcher. The list helpers convert security collections
 * between the two sides. extrange_list_comparer sorts A-shares by the premium of their latest
 * price over the rate-converted Hong Kong price, using the singleton to find each counterpart.
 */
using Privotec.Core;
using Privotec.Core.Extension;
using Privotec.Core.Protocols;
using Privotec.Sdk;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace Privotec.BusinessModule
{
    public class extrange_list_comparer : IComparer<Security>
    {
        private Dictionary<Security, Dictionary<Field, object>> _data;
        private bool is_decend = true;
        private double exchanged_rate = 0d;
        /// <summary>
        /// rt is divided by 100 before use, so it is the Hong Kong price multiplier per 100 units.
        /// data holds quote fields for both A-share and Hong Kong securities.
        /// </summary>
        public extrange_list_comparer(double rt, Dictionary<Security, Dictionary<Field, object>> data, bool is_data_decend)
        {
            is_decend = is_data_decend;
            exchanged_rate = rt;
            _data = data;
        }
        /// <summary>
        /// A security gets a premium only when both it and its Hong Kong counterpart have a latest
        /// quote convertible to double; otherwise its value stays NaN.
        /// </summary>
        public virtual int Compare(Security x, Security y)
        {
            Security hk_x = china_hongkong_compare_data.instance.get_hk_security(x);
            Security hk_y = china_hongkong_compare_data.instance.get_hk_security(y);

            double value1 = double.NaN;
            double value2 = double.NaN;

            Dictionary<Field, object> hq_a_data;
            Dictionary<Field, object> hq_hk_data;
            if (_data.TryGetValue(x, out hq_a_data) && _data.TryGetValue(hk_x, out hq_hk_data))
            {
                object obj_value_a;
                object obj_value_hk;
                if (hq_a_data.TryGetValue(QuoteFields.latest, out obj_value_a) && hq_hk_data.TryGetValue(QuoteFields.latest, out obj_value_hk))
                {
                    double value_a = obj_value_a.ValueAsDouble();
                    double value_hk = 0d;
                    if (obj_value_a.TryValueAsDouble(out value_a) && obj_value_hk.TryValueAsDouble(out value_hk))
                    {
                        // Premium in percent. For example, rt 90 and a Hong Kong price of 10
                        // convert to 9, so an A price of 9.9 gives (9.9-9)/9*100 = 10.
                        value1 = (value_a - exchanged_rate / 100.0d * value_hk) / (exchanged_rate / 100d * value_hk) * 100d;
                    }
                }
            }
            if (_data.TryGetValue(y, out hq_a_data) && _data.TryGetValue(hk_y, out hq_hk_data))
            {
                object obj_value_a;
                object obj_value_hk;
                if (hq_a_data.TryGetValue(QuoteFields.latest, out obj_value_a) && hq_hk_data.TryGetValue(QuoteFields.latest, out obj_value_hk))
                {
                    double value_a;
                    double value_hk;
                    if (obj_value_a.TryValueAsDouble(out value_a) && obj_value_hk.TryValueAsDouble(out value_hk))
                    {
                        value2 = (value_a - exchanged_rate / 100.0d * value_hk) / (exchanged_rate / 100d * value_hk) * 100d;
                    }
                }
            }
            // NaN values sort after every number in either direction. Two NaN values compare
            // equal.
            if (double.IsNaN(value1))
            {
                return double.IsNaN(value2) ? 0 : 1;
            }
            if (double.IsNaN(value2))
            {
                return -1;
            }

            // Differences under 1e-6 count as equal, so rounding noise does not reorder rows.
            if (value1 - value2 > -1E-06 && value1 - value2 < 1E-06)
            {
                return 0;
            }
            if (value1 < value2)
            {
                // Descending puts the larger premium first.
                return is_decend ? 1 : -1;
            }
            if (value1 > value2)
            {
                return is_decend ? -1 : 1;
            }
            return 0;
        }
    };
    public class china_hongkong_compare_data
    {
        public static china_hongkong_compare_data instance = new china_hongkong_compare_data();
        private china_hongkong_compare_data()
        {
        }
        /// <summary>
        /// Both lists are filled in step, so index i of one pairs with index i of the other.
        /// </summary>
        private List<Security> stock_securites;    //A股的证券列表
        private List<Security> stock_hk_securites; //港股证券列表
        //使用锁防止合股证券列表在获取过程中处理被修改
        private object _async = new object();

        //A到港股的映射
        private Dictionary<Security, Security> stock_hk_security_map = new Dictionary<Security, Security>();

        //港股到A股的映射
        private Dictionary<Security, Security> hk_stock_security_map = new Dictionary<Security, Security>();


        /// <summary>
        /// Splitting on '\r' and '\n' separately turns each CRLF into an empty string, which then
        /// fails the two-part test. So does any line without exactly one '='. The lists are rebuilt
        /// on each call, but the maps are not cleared, and a repeated key keeps its last pair.
        /// </summary>
        private void handle_stock_list(InfoServerFileReplyData reply_data)
        {
            string what = reply_data.data;
            string where = "\r\n";
            string[] fSplitStr = what.Split(where.ToCharArray());
            lock (_async)
            {
                stock_hk_securites = new List<Security>();
                stock_securites = new List<Security>();
                foreach (string child in fSplitStr)
                {
                    string[] pair = child.Split('=');
                    if (2 == pair.Length)
                    {
                        Security stock = Security.FromString(pair[0]);
                        Security hk_stock = Security.FromString(pair[1]);
                        stock_securites.Add(stock);
                        stock_hk_securites.Add(hk_stock);
                        stock_hk_security_map[stock] = hk_stock;
                        hk_stock_security_map[hk_stock] = stock;
                    }
                }
            }
            if (receive_data_changed != null)
            {
                // Raised outside the lock and synchronously on the UI thread, even when no pair
                // was parsed.
                Application.Current.Dispatcher.Invoke(receive_data_changed, this, null);
            }
        }

        public event stocklist_changed_handler? receive_data_changed;

        /// <summary>
        /// The cached check runs under the lock, but the fetch runs outside it. A bad response
        /// returns the current list, which is null before any successful load.
        /// </summary>
        public async Task<List<Security>?> get_stock_list()
        {
            lock (_async)
            {
                if (null != stock_securites && stock_securites.Count > 0)
                {
                    return stock_securites;
                }
            }
            DataResponseV2 rsp_v2 = await DataCenterExtension.RequestInfoServerFileV2(Jalsavan.Sdk.NewProtocol.DataCenter, 2000);
            if (rsp_v2.IsBad)
            {
                return stock_securites;
            }
            InfoServerFileReplyData reply_data = new InfoServerFileReplyData(rsp_v2);
            handle_stock_list(reply_data);
            return stock_securites;
        }

        /// <summary>
        /// Returns a new list: A-shares first, then Hong Kong stocks. It is empty before a load.
        /// </summary>
        public List<Security> get_all_security_list()
        {
            List<Security> result = new List<Security>();
            lock (_async)
            {
                if (stock_securites != null) result.AddRange(stock_securites);
                if (stock_hk_securites != null) result.AddRange(stock_hk_securites);
            }

            return result;
        }

        /// <summary>
        /// Returns null when the A-share has no mapped Hong Kong stock.
        /// </summary>
        public Security get_hk_security(Security stock)
        {
            Security item = null;
            lock (_async)
            {
                stock_hk_security_map.TryGetValue(stock, out item);
            }
            return item;
        }
        public Security get_stockA_security(Security stock)
        {
            lock (_async)
            {
                Security item = null;
                hk_stock_security_map.TryGetValue(stock, out item);
                return item;
            }
        }

        /// <summary>
        /// Hong Kong markets are checked in the HK-to-A map and Shanghai/Shenzhen A-shares in the
        /// A-to-HK map. Any other market gives false.
        /// </summary>
        public bool IsLinkedSecurity(Security security)
        {
            lock (_async)
            {
                Security temp;
                if (security.Market.IsOneOfHongkong())
                {
                    return hk_stock_security_map.TryGetValue(security, out temp);
                }
                else if (security.Market.IsOneOfShanghaiShenzhenStockA())
                {
                    return stock_hk_security_map.TryGetValue(security, out temp);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null on a miss or for a market of neither kind.
        /// </summary>
        public Security GetLinkedSecurity(Security security)
        {
            Security sec = null;
            lock (_async)
            {
                if (security.Market.IsOneOfHongkong())
                {
                    hk_stock_security_map.TryGetValue(security, out sec);
                }
                else if (security.Market.IsOneOfShanghaiShenzhenStockA())
                {
                    stock_hk_security_map.TryGetValue(security, out sec);
                }
            }

            return sec;
        }

        /// <summary>
        /// Returns the input in order, followed by the Hong Kong counterparts of those inputs that
        /// have one.
        /// </summary>
        public List<Security> get_all_security_list(ICollection<Security> list)
        {
            List<Security> result = new List<Security>();
            result.AddRange(list);

            lock (_async)
            {
                foreach (Security stock in list)
                {
                    Security stock_hk = null;
                    if (stock_hk_security_map.TryGetValue(stock, out stock_hk))
                    {
                        result.Add(stock_hk);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only securities whose market equals Markets.HongkongStock pass through unchanged. Others
        /// are swapped for their mapped Hong Kong stock, and unmapped ones are dropped, so the
        /// result can be shorter than the input.
        /// </summary>
        public List<Security> get_hk_security_list(ICollection<Security> list)
        {
            List<Security> result = new List<Security>();

            lock (_async)
            {
                foreach (Security stock in list)
                {
                    if (stock.Market.Equals(Markets.HongkongStock))
                    {
                        result.Add(stock);
                    }
                    else
                    {
                        Security stock_hk = null;
                        if (stock_hk_security_map.TryGetValue(stock, out stock_hk))
                        {
                            result.Add(stock_hk);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The reverse of get_hk_security_list: Hong Kong stocks become their A-share, unmapped
        /// Hong Kong stocks are dropped, and everything else passes through.
        /// </summary>
        public List<Security> get_stock_security_list(ICollection<Security> list)
        {
            List<Security> result = new List<Security>();

            lock (_async)
            {
                foreach (Security stock in list)
                {
                    if (stock.Market.Equals(Markets.HongkongStock))
                    {
                        Security stock_hk = null;
                        if (hk_stock_security_map.TryGetValue(stock, out stock_hk))
                        {
                            result.Add(stock_hk);
                        }
                    }
                    else
                    {
                        result.Add(stock);
                    }
                }
            }

            return result;
        }


        //获取A股/港股经过映射之后的港股列表
        public List<Security> get_stock_hk_list()
        {
            List<Security> result = new List<Security>();

            lock (_async)
            {
                // Copies under the lock; yields an empty list before any load.
                foreach (Security stock in stock_hk_securites ?? new List<Security>())
                {
                    result.Add(stock);
                }
            }

            return result;
        }
    }
}
