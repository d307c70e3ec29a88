/*
 * How an axis turns a value into label text: a format string and a format provider.
 */
using System;

namespace GalvoLin
{
    public class DisplayScheme
    {
        public string Format { get; set; }
        public IFormatProvider FormatProvider { get; set; }

        /// <summary>
        /// 完整文本，坏值没有文本
        /// </summary>
        public string GetTextFull(IVariable value)
        {
            if (value == null || value.IsBad) return null;
            return value.ToString(Format, FormatProvider);
        }
    }
}
