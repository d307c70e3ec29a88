// Stand-in for the maker's framework: only the members the program calls.
using System.Text;

namespace Privotec.Util
{
    /// <summary>
    /// CRC32(多项式 0xEDB88320)
    /// </summary>
    public class CommonCRC32
    {
        private readonly uint[] _table = new uint[256];

        public CommonCRC32()
        {
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                _table[i] = c;
            }
        }

        /// <summary>字符串(UTF-8)的 CRC32</summary>
        public ulong GetCRC32Str(string text)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(text ?? string.Empty))
            {
                crc = _table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
