// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.WebIntegration
{
    /// <summary>
    /// 网页能调用的本地功能组
    /// </summary>
    public enum DispatchType
    {
        Important,
        Cef,
        Web,
        Limit,
        ExitFlight,
        CandleWindow,
        WebCenter,
        QuoteExtension,
    }
}
