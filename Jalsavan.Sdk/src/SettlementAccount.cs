/*
 * Holds one row of the AccountNew table, with one property for each of its six columns.
 */
using System.Data.SQLite;

namespace Jalsavan.Sdk
{
    public class SettlementAccount
    {
        public int ID { get; set; }

        public string AccountKey { get; set; }

        public string ZhuBi { get; set; }

        public string AccountName { get; set; }

        public string Date { get; set; }

        public string Currency { get; set; }
    }
}
