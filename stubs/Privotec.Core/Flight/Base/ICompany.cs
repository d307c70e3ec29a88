// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Flight.Base
{
    public interface ICompany
    {
        string CompanyID { get; }

        string CompanyName { get; }

        List<Counter> CounterList { get; }
    }
}
