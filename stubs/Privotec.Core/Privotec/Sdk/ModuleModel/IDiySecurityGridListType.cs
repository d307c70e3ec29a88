// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk.ModuleModel
{
    /// <summary>
    /// 合约列表控件: 宽度变换和显示哪些自选列表
    /// </summary>
    public interface IDiySecurityGridListType
    {
        double TransformWidth { get; set; }

        List<WatchListType> WatchListTypes { get; set; }
    }
}
