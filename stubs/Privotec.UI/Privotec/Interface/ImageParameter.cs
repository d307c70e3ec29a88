// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Media;

namespace Privotec.Interface
{
    /// <summary>
    /// 一张图片和它的位置
    /// </summary>
    public class ImageParameter
    {
        public ImageSource ImageSource { get; set; }
        public Rect ImageRect { get; set; }
    }
}
