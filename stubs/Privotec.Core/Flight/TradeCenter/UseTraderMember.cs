// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.TradeCenter
{
    public enum UseTraderMember
    {
        AutoTrade,
    }
}
