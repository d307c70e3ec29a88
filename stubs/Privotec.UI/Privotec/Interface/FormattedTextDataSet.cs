// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 一组文字及其位置, 可按区域裁剪
    /// </summary>
    public class FormattedTextDataSet
    {
        public Geometry ClipRectangle { get; set; }
        public List<FormattedTextPoint> points { get; set; } = new List<FormattedTextPoint>();
    }

}
