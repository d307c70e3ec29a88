/*
 * WPF converter that left-aligns a cell only when it is a RowValue whose text is exactly "多" or
 * "买". Everything else is right-aligned, including DBNull, null and input that is not a RowValue.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Jalsavan.Sdk
{
    public class TextAlignmentConvert : IValueConverter
    {
        public int long_id = 0;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is DBNull) return TextAlignment.Right;

            if (value is Jalsavan.Sdk.RowValue != true) return TextAlignment.Right;
            var val = value as Jalsavan.Sdk.RowValue;

            if (val.Value.Equals("多") || val.Value.Equals("买")) return TextAlignment.Left;
            return TextAlignment.Right;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
