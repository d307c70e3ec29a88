// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 矩形图层
    /// </summary>
    public interface IRectVisual : IPaintDrawingVisual
    {
        List<RectParameter> RectParamter { get; set; }
    }
}
