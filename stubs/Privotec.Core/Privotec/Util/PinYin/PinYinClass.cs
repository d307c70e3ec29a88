// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Text;
using Privotec.Core.Protocols;

namespace Privotec.Util.PinYin
{
    /// <summary>
    /// 汉字拼音. 一级汉字在 GB2312 中按拼音排列, 以各声母首字的区位码定出拼音首字母;
    /// 非汉字原样保留, 其他汉字没有首字母.
    /// </summary>
    public static class PinYinClass
    {
        private static readonly int[] Bounds = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };

        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        private static string Letter(char c)
        {
            if (c < 0x80)
            {
                return c.ToString();
            }
            byte[] bytes;
            try
            {
                bytes = PrivotecHelper.GbkEncoding.GetBytes(c.ToString());
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
            if (bytes.Length != 2)
            {
                return string.Empty;
            }
            int code = bytes[0] << 8 | bytes[1];
            for (int i = 0; i < Letters.Length; i++)
            {
                if (code >= Bounds[i] && code < Bounds[i + 1])
                {
                    return Letters[i].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>各字拼音首字母(大写)</summary>
        public static string GetFirstSpell(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                sb.Append(Letter(c));
            }
            return sb.ToString();
        }

        /// <summary>全拼; 没有全拼表, 汉字以首字母代替</summary>
        public static string GetAllSpell(string text) => GetFirstSpell(text);
    }
}
