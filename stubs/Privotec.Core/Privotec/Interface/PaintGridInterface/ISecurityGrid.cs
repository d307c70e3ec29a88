// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core;

namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 证券表格
    /// </summary>
    public interface ISecurityGrid
    {
        Block GridBlock { get; set; }

        Market GridMarket { get; set; }

        string DisplayName { get; set; }

        /// <summary>
        /// 表格显示的证券
        /// </summary>
        List<Security> LocalSecurities { get; set; }
    }
}
