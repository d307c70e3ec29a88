// Stand-in for the maker's framework: only the members the program calls.
using System.IO.Hashing;
using System.Text;

namespace Privotec.Util
{
    /// <summary>
    /// CRC32(IEEE, 多项式 0xEDB88320)
    /// </summary>
    public class CommonCRC32
    {
        /// <summary>字符串(UTF-8)的 CRC32</summary>
        public ulong GetCRC32Str(string text)
        {
            return Crc32.HashToUInt32(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }
    }
}
