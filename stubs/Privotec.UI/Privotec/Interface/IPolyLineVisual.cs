// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 折线图层
    /// </summary>
    public interface IPolyLineVisual : IPaintDrawingVisual
    {
        List<PolylineParameter> listParameter { get; set; }
    }
}
