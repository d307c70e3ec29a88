// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 行情字段值的取值
    /// </summary>
    public static class ValueExtension
    {
        public static string ValueAsString(this object value) => value == null ? string.Empty : value.ToString();

        /// <summary>数值; 不是数的值为 NaN</summary>
        public static double ValueAsDouble(this object value)
        {
            return TryValueAsDouble(value, out var result) ? result : double.NaN;
        }

        /// <summary>取数值; 空值或不是数时返回 false</summary>
        public static bool TryValueAsDouble(this object value, out double result)
        {
            result = double.NaN;
            switch (value)
            {
                case null:
                    return false;
                case FieldValue fieldValue:
                    result = fieldValue.ValueAsDouble();
                    break;
                case string text:
                    if (!double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result)) result = double.NaN;
                    break;
                case System.IConvertible convertible:
                    try
                    {
                        result = convertible.ToDouble(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (System.Exception e) when (e is System.FormatException || e is System.InvalidCastException || e is System.OverflowException)
                    {
                        result = double.NaN;
                    }
                    break;
            }
            return !double.IsNaN(result);
        }
    }
}
