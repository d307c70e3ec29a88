// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 折线的点集
    /// </summary>
    public class PolyLineDataSet
    {
        public List<PolyLinePoint> points { get; set; } = new List<PolyLinePoint>();
        public bool is_empty => points == null || points.Count == 0;
    }
}
