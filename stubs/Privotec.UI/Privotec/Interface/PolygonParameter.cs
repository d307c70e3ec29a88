// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 一个多边形: 起点和之后的各顶点
    /// </summary>
    public class PolygonParameter
    {
        public Point StartPoint { get; set; }
        public List<Point> points { get; set; } = new List<Point>();
        public Pen pen { get; set; }
    }
}
