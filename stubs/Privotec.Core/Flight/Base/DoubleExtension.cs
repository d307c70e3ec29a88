// Stand-in for the maker's framework: only the members the program calls.
using System.Globalization;

namespace Flight.Base
{
    public static class DoubleExtension
    {
        /// <summary>按格式转文本; 格式为空时取最短的往返表示</summary>
        public static string DoubleToString(this double value, string format) => string.IsNullOrEmpty(format) ? value.ToString(CultureInfo.InvariantCulture) : value.ToString(format, CultureInfo.InvariantCulture);
    }
}
