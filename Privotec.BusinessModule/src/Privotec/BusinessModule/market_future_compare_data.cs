/*
 * Caches, for each market, the securities returned by BlockRequestSecurityClass, fetching a market
 * on its first request and dropping null or bad entries. After each fetch attempt,
 * receive_data_changed is raised synchronously on the UI dispatcher with null arguments.
 */
using Privotec.Core;
using Privotec.Sdk;
using Privotec.Sdk.StockDataCorrelation;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Privotec.BusinessModule
{
    public class market_future_compare_data
    {
        public static market_future_compare_data instance = new market_future_compare_data();
        public event stocklist_changed_handler? receive_data_changed;
        private market_future_compare_data()
        {
        }

        private Dictionary<Market, List<Security>> stock_future_securites = new Dictionary<Market, List<Security>>();

        public async Task<List<Security>> get_stock_list(Market market)
        {
            // A market is cached only when the fetch returns entries for it. An empty or missing
            // result leaves it uncached, so the next call fetches again and notifies again.
            if (!stock_future_securites.ContainsKey(market))
            {
                List<KeyValuePair<Market, List<Security>>> securityList = await BlockRequestSecurityClass.GetListSecuritiesByMarket(new List<Market>() { market });
                KeyValuePair<Market, List<Security>> t = securityList.FirstOrDefault((KeyValuePair<Market, List<Security>> it) => it.Key.Equals(market));
                // FirstOrDefault yields the default pair on a miss, so comparing with it tells
                // whether the market was returned.
                bool contains = !t.Equals(default(KeyValuePair<Market, List<Security>>));
                if (contains && t.Value.Any())
                {
                    // Any is checked before filtering, so a result made only of bad entries caches
                    // an empty list and is not fetched again.
                    stock_future_securites.Add(market, t.Value.Where(it => !Security.IsNullOrBad(it)).ToList());
                }
                if (receive_data_changed != null)
                {
                    Application.Current.Dispatcher.Invoke(() => receive_data_changed(this, null));
                }

            }
            // Returns the cached list object itself, or a new empty list for an uncached market.
            return stock_future_securites.TryGetValue(market, out List<Security>? list) ? list : new List<Security>();
        }
    }
}
