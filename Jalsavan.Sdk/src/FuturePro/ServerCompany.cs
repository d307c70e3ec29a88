
/*
 * Models the company list from the server as a tree: companies hold counters, and counters hold
 * gateways. Ids and sort orders are ints; other values, flags included, stay strings. Each level's
 * is_show goes through ServerShow.IsShow, so the same hide rule holds everywhere.
 */
namespace Jalsavan.Sdk.FuturePro
{
    /// <summary>
    /// 服务器下发的期货公司(解密后的 JSON)
    /// </summary>
    public class ServerCompany
    {
        public string company_id { get; set; }

        public string company_name { get; set; }

        public string app_id { get; set; }

        public string qs_id { get; set; }

        public string is_show { get; set; }

        public List<ServerCounter> counter_list { get; set; }

        /// <summary>is_show 为 "0" 或 "false" 时不显示</summary>
        public bool IsShow() => ServerShow.IsShow(is_show);
    }

    /// <summary>
    /// 期货公司的柜台
    /// </summary>
    public class ServerCounter
    {
        public int counter_id { get; set; }

        public int sort_id { get; set; }

        public string counter_name { get; set; }

        public string counter_type { get; set; }

        public string auth_code { get; set; }

        public string broker_id { get; set; }

        public string file_name_with_extension { get; set; }

        public string entrust_way { get; set; }

        public string extension { get; set; }

        public string wt_id { get; set; }

        public string cert_file_key { get; set; }

        public string is_show { get; set; }

        public List<ServerGateway> gateway_list { get; set; }

        public bool IsShow() => ServerShow.IsShow(is_show);
    }

    /// <summary>
    /// 柜台的接入网关
    /// </summary>
    public class ServerGateway
    {
        public int gateway_id { get; set; }

        public int sort_id { get; set; }

        public string gateway_name { get; set; }

        public string trade_ip { get; set; }

        public string quote_ip { get; set; }

        public string query_ip { get; set; }

        public string display_ip { get; set; }

        public string is_fens { get; set; }

        public string is_show { get; set; }

        public bool IsShow() => ServerShow.IsShow(is_show);
    }

    /// <summary>
    /// Shared by all three levels, so their hide rule cannot drift apart.
    /// </summary>
    internal static class ServerShow
    {
        /// <summary>
        /// Hides only on "0" or "false" in any letter case; null, empty, "1" or "no" all count as
        /// shown.
        /// </summary>
        public static bool IsShow(string isShow) => isShow != "0" && !string.Equals(isShow, "false", System.StringComparison.OrdinalIgnoreCase);
    }
}
