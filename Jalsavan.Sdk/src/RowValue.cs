/*
 * Supplies WPF grid cells. RowValue pairs a cell's text with the key of its foreground brush,
 * ColumnConfig describes a column, and TableValueConvert turns a RowValue into either its text or
 * its brush depending on long_id. Each converter instance serves one role, so a text binding and a
 * colour binding need separate instances.
 */
using Flight.Base;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Jalsavan.Sdk
{
    public class RowValue
    {
        public string Value { set; get; }
        public string ForegroundKey { set; get; }
        public RowValue(string value, string brushkey)
        {
            // Null text becomes an empty string, so Value and ToString never yield null from this
            // constructor.
            if (value == null) value = "";

            Value = value;
            ForegroundKey = brushkey; 
        }
        public RowValue(int value, string brushkey)
        {
            Value = value.ToString();
            ForegroundKey = brushkey;
        }

        public RowValue(double value, string brushkey)
        {
            Value = value.DoubleToString("");
            ForegroundKey = brushkey;
        }

        public RowValue(decimal value, string brushkey)
        {
            Value = value.ToString();
            ForegroundKey = brushkey;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class ColumnConfig
    {
        public int ID { set; get; }
        public bool CanEdit { set; get; }
        public string Name { set; get; }
        public int Width { set; get; }
        public ColumnType ColumnType { set; get; }
        public ColumnColorType ColorType = ColumnColorType.Custom;
        public System.Windows.HorizontalAlignment Horizontal = System.Windows.HorizontalAlignment.Right;
        public System.Windows.Visibility Visibility = System.Windows.Visibility.Visible;

        public int SequenceNumber { get; set; } = -1;

        public ColumnStyleType ColumnStyle = ColumnStyleType.Default;
    }


    public class TableValueConvert : IValueConverter
    {
        /// <summary>
        /// 0 selects the text and 1 selects the brush. Any other value passes the bound value
        /// through unchanged.
        /// </summary>
        public int long_id = 0;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (long_id == 0)
            {
                // Anything that is not a RowValue, null included, shows as empty text.
                if (value is Jalsavan.Sdk.RowValue != true) return "";
                return ((Jalsavan.Sdk.RowValue)value).Value;
            }
            else if (long_id == 1)
            {
                if (value is Jalsavan.Sdk.RowValue != true) return Brushes.Transparent;
                // The brush is looked up in the theme's brush table by ForegroundKey. Input that
                // is not a RowValue gets a transparent brush instead.
                return Privotec.UI.Theme.Brushes[((Jalsavan.Sdk.RowValue)value).ForegroundKey];
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // Binding back returns the value unchanged.
            return value;
        }
    }
}
