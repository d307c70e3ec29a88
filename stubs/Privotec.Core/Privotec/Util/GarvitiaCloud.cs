// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Util
{
    /// <summary>云存储内容的 Base64 编解码</summary>
    public static class GarvitiaCloud
    {
        public static string GarviTiaBase64Encode(byte[] data) => Convert.ToBase64String(data ?? new byte[0]);

        public static byte[] GarviTiaBase64Decode(string text) => Convert.FromBase64String(text ?? string.Empty);
    }
}
