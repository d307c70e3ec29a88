// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.API
{
    /// <summary>产品类型: 决定交易模块和界面提供哪些功能</summary>
    public enum ProductType
    {
        Protocol1,
        FuturesDirect,
        FuturesIntelligent,
        OptionDirect,
        S8_Lite,
    }
}
