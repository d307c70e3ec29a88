/*
 * JSON data shapes for futures variety information. There are two response envelopes: one carries
 * a list under result with errorcode and errormsg, and the other carries a list under data with
 * code and msg. The remaining classes are records for varieties, option varieties, trading
 * sessions and arbitrage varieties. The classes hold no logic.
 */
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Core.DataModel;
using System.Collections.Generic;
using Privotec.Util;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// Generic over the item type; the items sit one level down, in result.list.
    /// </summary>
    public class HuntGoldInfos<T>
    {
        public string errorcode { get; set; }

        public string errormsg { get; set; }

        public HuntGoldList<T> result { get; set; }
    }

    public class HuntGoldList<T>
    {
        public List<T> list { get; set; }
    }

    public class HuntGoldVariety
    {
        public string mariket_name { get; set; }

        public string market_id { get; set; }
        public string market_code { get; set; }

        public string name { get; set; }

        public string code { get; set; }

        public string price_unit { get; set; }

        public double min_change { get; set; }

        public string trade_unit { get; set; }

        public double trade_amount { get; set; }

        public double price_coefficient { get; set; }

        /// <summary>
        /// Each entry is one trading session, with a begin time, a close time and a type.
        /// </summary>
        public List<HuntGoldTradeTime> trade_time { get; set; }
    }

    public class HuntGoldTradeTime
    {
        public string begin { get; set; }

        public string close { get; set; }

        public string type { get; set; }

    }

    /// <summary>
    /// Unlike HuntGoldInfos, the list sits directly under data.
    /// </summary>
    public class HuntGoldResponse<T>
    {
        public string code { get; set; }

        public string msg { get; set; }

        public List<T> data { get; set; }
    }

    public class HuntGoldOptionVariety
    {
        public string varietyCode { get; set; }

        public string varietyName { get; set; }

        public string marketName { get; set; }

        public string marketCode { get; set; }

        public string marketAbbreviation { get; set; }

        public double tradingUnit { get; set; }

        public string tradingUnitName { get; set; }

        public string priceUnit { get; set; }

        /// <summary>
        /// Nullable, so a missing or null value stays null rather than becoming 0.
        /// </summary>
        public double? priceTradeUnit { get; set; }

        public double minChange { get; set; }

        /// <summary>
        /// Held as text here, while HuntGoldVariety holds trade_amount as a number.
        /// </summary>
        public string tradeAmount { get; set; }

        public List<HuntGoldTradeTime> tradeTime { get; set; }
    }

    /// <summary>
    /// 套利用品种模型
    /// </summary>
    public class ArbitrageVarietyModel
    {
        public string market_code { get; set; }

        public string variety { get; set; }

        public string name { get; set; }

        public string price_unit { get; set; }

        public double price_coefficient { get; set; }

        public string trade_unit { get; set; }

        public double trade_amount { get; set; }

        public double min_change { get; set; }
    }
}
