// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Privotec.Util
{
    public static class MD5CSharp
    {
        /// <summary>文件内容的 MD5, 小写十六进制</summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            using var stream = File.OpenRead(fileName);
            return Convert.ToHexString(MD5.HashData(stream)).ToLowerInvariant();
        }
    }
}
