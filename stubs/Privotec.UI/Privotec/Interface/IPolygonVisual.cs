// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface
{
    /// <summary>
    /// 多边形图层
    /// </summary>
    public interface IPolygonVisual : IPaintDrawingVisual
    {
        PolygonDataSet DataParameter { get; set; }
    }
}
