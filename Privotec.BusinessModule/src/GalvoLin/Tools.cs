/*
 * Small helpers of the chart library: context-data casts, the bad vector marker and grid lengths
 * resolved against a total length.
 */
using System.Windows;

namespace GalvoLin
{
    public static class Tools
    {
        public static Vector BadVector => new Vector(double.NaN, double.NaN);

        public static bool IsBad(Vector vector)
        {
            return double.IsNaN(vector.X) || double.IsNaN(vector.Y) || double.IsInfinity(vector.X) || double.IsInfinity(vector.Y);
        }

        public static bool TryTransformVisualData<T>(ContextData data, out T result) where T : ContextData
        {
            result = data as T;
            return result != null;
        }

        /// <summary>
        /// 像素长度原样返回，星号长度按总长的比例计算，Auto为0
        /// </summary>
        public static double GetActualLength(GridLength length, double total)
        {
            if (length.IsAbsolute) return length.Value;
            if (length.IsStar) return length.Value * total;
            return 0;
        }
    }
}
