// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// K线取价方式. 两套名字都在用: 小写的(线形图/基线图)和Pascal的(面积图), 同一价格取同一个值.
    /// </summary>
    public enum KLineSourcePrice
    {
        Undefined = 0,
        close = 1,
        Close = close,
        open = 2,
        Open = open,
        high = 3,
        High = high,
        low = 4,
        Low = low,
        HL2 = 5,
        Average = HL2,
        HLC3 = 6,
        TOHLC = HLC3,
        HLC4 = 7,
        OHLC = HLC4,
        modified_close = 8,
    }
}
