// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface
{
    /// <summary>
    /// 柱状图层
    /// </summary>
    public interface IColumnVisual : IPaintDrawingVisual
    {
        CandleColumnLineParameter columnParameter { get; set; }
    }
}
