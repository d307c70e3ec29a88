// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Globalization;
using System.Windows.Data;

namespace Privotec.UI
{
    /// <summary>
    /// 按值选文字: 参数形如 "值:相等时的文字|不等时的文字", 值按字符串比较(不分大小写)
    /// </summary>
    public class EnumsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = parameter as string;
            if (text == null)
            {
                return value?.ToString();
            }
            int colon = text.IndexOf(':');
            var key = colon >= 0 ? text.Substring(0, colon) : string.Empty;
            var choices = (colon >= 0 ? text.Substring(colon + 1) : text).Split('|');
            bool match = string.Equals(value?.ToString(), key, StringComparison.OrdinalIgnoreCase);
            return match ? choices[0] : (choices.Length > 1 ? choices[1] : string.Empty);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
