// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Flight.Base
{
    /// <summary>
    /// 期货品种信息
    /// </summary>
    public class VarietyInfo
    {
        public Exchange_F Market { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public double TradeUnit { get; set; }

        public double BidUnit { get; set; }

        public string PriceUnit { get; set; }

        public string UnitName { get; set; }

        public double PriceStep { get; set; }

        public ProductClass ProductClass { get; set; } = ProductClass.Future;

        public List<TradeTimeSpan> TradeTimeList { get; set; }

        public bool IsNightTrading { get; set; }
    }
}
