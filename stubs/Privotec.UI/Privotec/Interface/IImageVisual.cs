// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 图片图层
    /// </summary>
    public interface IImageVisual : IPaintDrawingVisual
    {
        List<ImageParameter> Paramters { get; set; }
    }
}
