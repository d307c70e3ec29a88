// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 一段文字和它的左上角
    /// </summary>
    public class FormattedTextPoint
    {
        public FormattedText formattedText { get; set; }
        public Point drawPoint { get; set; }
    }
}
