// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core.DataModel
{
    /// <summary>
    /// 一份码表数据: ini 节(节名形如 name_64_67)到 代码=名称 的表, 每一节对应 Markets 中同位置的市场
    /// </summary>
    public class StockNameData
    {
        public StockNameDataTag DataTag { get; set; }

        public StockNameSize DataSize { get; set; }

        public Dictionary<string, Dictionary<string, string>> ini_dictionary { get; set; } = new Dictionary<string, Dictionary<string, string>>();

        public List<Market> Markets { get; set; } = new List<Market>();
    }
}
