// Stand-in for the maker's framework: only the members the program calls.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Privotec.Sdk
{
    public static class ScreenCutHelper
    {
        /// <summary>把图缩放成 width x height 的新图(高质量插值)</summary>
        public static Bitmap ZoomBitMap(Bitmap source, int width, int height)
        {
            var result = new Bitmap(width, height);
            using (var g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(source, new Rectangle(0, 0, width, height));
            }
            return result;
        }
    }
}
