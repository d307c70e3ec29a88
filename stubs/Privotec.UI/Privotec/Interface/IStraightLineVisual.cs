// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 直线图层
    /// </summary>
    public interface IStraightLineVisual : IPaintDrawingVisual
    {
        List<LineParameter> ListLineParameter { get; set; }
    }
}
