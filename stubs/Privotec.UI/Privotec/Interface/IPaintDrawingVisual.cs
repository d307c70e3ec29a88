// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 画布上可重绘的图层
    /// </summary>
    public interface IPaintDrawingVisual
    {
        void DoPlot();
        DrawingVisual AsDrawingVisual();
    }
}
