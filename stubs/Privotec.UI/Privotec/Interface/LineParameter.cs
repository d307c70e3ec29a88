// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 同一画笔的一组直线
    /// </summary>
    public class LineParameter
    {
        public List<LinePoint> Lines { get; set; } = new List<LinePoint>();
        public Pen LinePen { get; set; }
    }
}
