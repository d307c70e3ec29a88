// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>图表组的业务场景</summary>
    public enum ChartGroupBusType
    {
        user_app,
        DiyFutures,
        MultiPeriod,
        Intelli,
        发注画面,
        交易画面,
    }
}
