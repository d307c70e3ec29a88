// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Flight.Base
{
    /// <summary>
    /// 期货公司
    /// </summary>
    public class Company : ICompany
    {
        public string CompanyName { get; set; }

        public string CompanyID { get; set; }

        /// <summary>拼音首字母分类</summary>
        public string Category { get; set; }

        public string AppID { get; set; }

        public List<Counter> CounterList { get; set; }
    }
}
