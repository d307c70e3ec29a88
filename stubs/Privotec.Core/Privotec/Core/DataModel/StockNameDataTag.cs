// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.DataModel
{
    /// <summary>码表数据标签</summary>
    public enum StockNameDataTag
    {
        STOCK,
        PROTOCOL_PLZ,
    }
}
