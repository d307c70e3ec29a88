// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;

namespace Privotec.Interface
{
    /// <summary>
    /// 让细线落在像素中心, 以免抗锯齿把1像素的线画成2像素
    /// </summary>
    public static class ChartHelpers
    {
        /// <summary>图表标题栏高度</summary>
        public const double TitleBarHeight = 20;

        /// <summary>
        /// 坐标对齐到所在像素的中心
        /// </summary>
        public static double fix_delta_value(double value)
        {
            return System.Math.Floor(value) + 0.5;
        }

        /// <summary>
        /// 右(下)边界对齐到前一个像素的中心, 使矩形不多占一个像素
        /// </summary>
        public static double fix_delta_x_value(double value)
        {
            return System.Math.Floor(value) - 0.5;
        }

        /// <summary>
        /// 竖线或横线: 奇数线宽时把线放到像素中心; 斜线不变
        /// </summary>
        public static Point[] FixStraightLinePoints(Point start, Point end, double thickness = 1)
        {
            bool odd = ((int)System.Math.Round(thickness)) % 2 == 1;
            if (start.X == end.X)
            {
                var x = odd ? fix_delta_value(start.X) : System.Math.Round(start.X);
                return new[] { new Point(x, start.Y), new Point(x, end.Y) };
            }
            if (start.Y == end.Y)
            {
                var y = odd ? fix_delta_value(start.Y) : System.Math.Round(start.Y);
                return new[] { new Point(start.X, y), new Point(end.X, y) };
            }
            return new[] { start, end };
        }

        /// <summary>用默认字体生成一段可绘制的文字</summary>
        public static System.Windows.Media.FormattedText GetFormattedText(string text, System.Windows.Media.Brush foreground, double fontSize)
        {
            return Privotec.Sdk.Helpers.MakeFormattedText(text, foreground, fontSize);
        }
    }
}
