// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Globalization;

namespace Privotec.Core
{
    /// <summary>
    /// 一个字段的值
    /// </summary>
    public class FieldValue
    {
        public object Value { get; }

        /// <summary>
        /// 数值; 不是数的值为 NaN
        /// </summary>
        public double ValueAsDouble()
        {
            switch (Value)
            {
                case null:
                    return double.NaN;
                case double d:
                    return d;
                case IConvertible c when !(Value is string):
                    return c.ToDouble(CultureInfo.InvariantCulture);
                default:
                    return double.TryParse(Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : double.NaN;
            }
        }

        public string ValueAsString()
        {
            return Value == null ? string.Empty : Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        public override string ToString() => ValueAsString();
    }
}
