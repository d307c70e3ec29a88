/*
 * A single typed value on a chart axis. A double value is bad when it is NaN or infinite; any other
 * value is bad when it is null. Comparisons and equality use the wrapped data.
 */
using System;
using System.Collections.Generic;

namespace GalvoLin
{
    public class Value<T> : IVariable
    {
        public Value(T data)
        {
            Data = data;
        }

        public T Data { get; set; }

        /// <summary>
        /// Null data is bad for any T, and a double is also bad when it is NaN or infinite; any
        /// other non-null value is good.
        /// </summary>
        public bool IsBad
        {
            get
            {
                if (Data is null) return true;
                if (Data is double d) return double.IsNaN(d) || double.IsInfinity(d);
                return false;
            }
        }

        /// <summary>
        /// Accepts another Value&lt;T&gt; or a bare T and compares them with T's default comparer.
        /// Anything else, including null or a Value of another type, throws ArgumentException, and
        /// so does each of the IsBiggerThan family built on this method.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Value<T> other)
            {
                return Comparer<T>.Default.Compare(Data, other.Data);
            }
            if (obj is T t)
            {
                return Comparer<T>.Default.Compare(Data, t);
            }
            throw new ArgumentException("Not comparable with " + typeof(T).Name, nameof(obj));
        }

        public bool IsBiggerThan(IVariable variable) => CompareTo(variable) > 0;
        public bool IsBiggerThanOrEquals(IVariable variable) => CompareTo(variable) >= 0;
        public bool IsLessThan(IVariable variable) => CompareTo(variable) < 0;
        public bool IsLessThanOrEquals(IVariable variable) => CompareTo(variable) <= 0;
        public bool IsEquals(IVariable variable) => CompareTo(variable) == 0;

        /// <summary>
        /// Formattable data uses the format and provider, other data uses its plain ToString, and
        /// null data gives an empty string.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (Data is IFormattable f) return f.ToString(format, formatProvider);
            return Data?.ToString() ?? string.Empty;
        }

        public override string ToString() => ToString(null, null);

        /// <summary>
        /// Equality and hash look only at Data, so two wrappers of the same value are equal and
        /// hash alike.
        /// </summary>
        public override bool Equals(object obj) => obj is Value<T> other && EqualityComparer<T>.Default.Equals(Data, other.Data);

        public override int GetHashCode() => Data is null ? 0 : Data.GetHashCode();
    }
}
