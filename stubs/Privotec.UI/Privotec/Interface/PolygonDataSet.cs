// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 一组多边形; pen 不为空时统一使用它
    /// </summary>
    public class PolygonDataSet
    {
        public List<PolygonParameter> Polygons { get; set; } = new List<PolygonParameter>();
        public Pen pen { get; set; }
    }
}
