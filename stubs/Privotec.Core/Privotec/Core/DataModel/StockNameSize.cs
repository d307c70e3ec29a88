// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.DataModel
{
    /// <summary>码表数据是全量、增量还是空</summary>
    public enum StockNameSize
    {
        STOCK_NULL,
        STOCK_ALL,
        STOCK_DIFF,
    }
}
