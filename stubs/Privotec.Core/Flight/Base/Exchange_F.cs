// Stand-in for the maker's framework: only the members the program calls.

namespace Flight.Base
{
    /// <summary>
    /// 期货交易所. 成员名是服务器给出的交易所代码(VarietyManager 以 Enum.TryParse 解析);
    /// 别名与同一交易所取同值, 作字典键的成员各取不同值
    /// </summary>
    public enum Exchange_F
    {
        ExchangeUnknown = 0,
        BadValue = 1,
        BadExchange = 2,
        ExchangeBad = BadExchange,
        ExchangeNone = 3,
        SHFE = 10,
        SHFE_F = SHFE,
        DCE = 11,
        DCE_F = DCE,
        CZCE = 12,
        CZCE_F = CZCE,
        ExchangeCZCE = CZCE,
        CFFEX = 13,
        CFFEX_F = CFFEX,
        ExchangeCFFEX = CFFEX,
        INE = 14,
        INE_F = INE,
        GFEX = 15,
        IFE = 16,
        SH_IDX = 20,
        SZ_IDX = 21,
        SH_F = 22,
        SZ_F = 23,
    }
}
