// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Globalization;
using Privotec.Core;
using Privotec.Core.Protocols;

namespace Privotec.Api.Quotes
{
    /// <summary>行情字段值转显示文字; 没有值时为 "--"</summary>
    public static class FieldTextConverter
    {
        public static string Convert(Security security, Field field, Dictionary<Field, object> data, FieldValueFormat format)
        {
            if (data == null || !data.TryGetValue(field, out var value) || value == null || value.ValueAsString() == string.Empty)
            {
                return "--";
            }
            if (format == FieldValueFormat.Default || !value.TryValueAsDouble(out var number) || double.IsNaN(number))
            {
                return format == FieldValueFormat.QuoteValueCustom ? "--" : value.ValueAsString();
            }
            switch (format)
            {
                case FieldValueFormat.QuoteRise:
                    return number.ToString("+0.00;-0.00;0.00", CultureInfo.InvariantCulture);
                case FieldValueFormat.QuoteRate:
                case FieldValueFormat.RisePercent2:
                    return number.ToString("+0.00;-0.00;0.00", CultureInfo.InvariantCulture) + "%";
                default:
                    return number.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }
    }
}
