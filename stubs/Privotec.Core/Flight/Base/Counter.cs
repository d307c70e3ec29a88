// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Flight.Base
{
    /// <summary>
    /// 期货公司的一个柜台
    /// </summary>
    public class Counter
    {
        public int CounterID { get; set; }

        public string CounterName { get; set; }

        public CounterType CounterType { get; set; }

        public string AuthCode { get; set; }

        public string BrokerID { get; set; }

        public string AuthFile { get; set; }

        public string EntrustWay { get; set; }

        public CounterEx Extension { get; set; }

        public string OutCounterID { get; set; }

        public string OutCompanyID { get; set; }

        public string CertFile { get; set; }

        public List<ApiInfo> ApiInfos { get; set; }
    }
}
