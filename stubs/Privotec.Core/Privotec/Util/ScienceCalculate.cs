// Stand-in for the maker's framework: only the members the program calls.
using System.Globalization;

namespace Privotec.Util
{
    /// <summary>
    /// 科学计数法显示
    /// </summary>
    public static class ScienceCalculate
    {
        /// <summary>
        /// 如 123456789 保留 2 位: "1.23E+8"
        /// </summary>
        public static string ConvertToScienceCalculate(double value, int digits)
        {
            var format = digits > 0 ? "0." + new string('0', digits) + "E+0" : "0E+0";
            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
