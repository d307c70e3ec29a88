// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>期货账户</summary>
    public class BrokerAccount
    {
        public string AccountID { get; set; }

        public string CompanyID { get; set; }

        public int CounterID { get; set; }

        public string Password { get; set; }

        public string PIN { get; set; }

        public int ApiID { get; set; }
    }
}
