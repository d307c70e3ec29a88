// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 一个(圆角)矩形
    /// </summary>
    public class RectParameter
    {
        public Rect rect { get; set; }
        public Brush brush { get; set; }
        public Pen pen { get; set; }
        public bool UseDrawRoundedRectangle { get; set; }
        public double radiusX { get; set; }
        public double radiusY { get; set; }
    }
}
