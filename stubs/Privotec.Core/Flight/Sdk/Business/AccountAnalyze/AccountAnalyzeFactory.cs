// Stand-in for the maker's framework: only the members the program calls.
using Flight.Base;

namespace Flight.Sdk.Business.AccountAnalyze
{
    public static class AccountAnalyzeFactory
    {
        public static AccountAnalyzer MakeAccountAnalyze(BrokerAccount account)
        {
            return account == null ? null : new AccountAnalyzer(account);
        }
    }
}
