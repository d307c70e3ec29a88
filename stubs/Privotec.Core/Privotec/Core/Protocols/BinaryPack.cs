// Stand-in for the maker's framework: only the members the program calls.
using System.IO;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 应答的二进制包 (存成 .rs 文件)
    /// </summary>
    public class BinaryPack
    {
        public byte[] Bytes { get; private set; } = new byte[0];

        public void ImportBytes(byte[] bytes)
        {
            this.Bytes = bytes ?? new byte[0];
        }

        public void WriteToBinaryFile(string path)
        {
            File.WriteAllBytes(path, this.Bytes);
        }
    }
}
