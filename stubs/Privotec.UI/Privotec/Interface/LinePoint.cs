// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;

namespace Privotec.Interface
{
    /// <summary>
    /// 一条线段的起点和终点
    /// </summary>
    public class LinePoint
    {
        public Point Start { get; set; }
        public Point End { get; set; }
    }
}
