/*
 * Wraps one market-check request: DoRequest sends the market and its time index to the data
 * center. It returns the reply as text, or an empty string when the result is bad, and DataService
 * treats that empty string as a failure to retry.
 */
using Privotec.Core;
using Privotec.Core.Protocols;
using System;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    class MarketChangeCheck
    {
        private string Market;
        private MarketCheckedHandle MarketChecked;

        public MarketChangeCheck(string Market)
        {
            this.Market = Market;
        }

        public async Task<string> DoRequest(string market, string timeindex)
        {
            var result = await NewProtocol.DataCenter.RequestMarketCheck(market, timeindex);

            if (result.IsBad)
            {
                return string.Empty;
            }
            return result.AsString();
        }
    }
}
