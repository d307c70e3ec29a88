// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Privotec.Util
{
    public static class CryptoUtil
    {
        /// <summary>
        /// AES 加解密, 密文为 Base64
        /// </summary>
        public static class Cryptography
        {
            /// <summary>密钥按 UTF-8 取字节, 补零或截断到 16/24/32 字节中不小于它的最短长度(最长 32)</summary>
            private static byte[] KeyBytes(string key)
            {
                var bytes = Encoding.UTF8.GetBytes(key ?? string.Empty);
                int size = bytes.Length <= 16 ? 16 : bytes.Length <= 24 ? 24 : 32;
                Array.Resize(ref bytes, size);
                return bytes;
            }

            /// <summary>AES-CBC/PKCS7 加密</summary>
            public static string AESEncrypt(string key, string content, string iv)
            {
                using var aes = Aes.Create();
                aes.Key = KeyBytes(key);
                var data = aes.EncryptCbc(Encoding.UTF8.GetBytes(content ?? string.Empty), KeyBytes(iv).AsSpan(0, 16));
                return Convert.ToBase64String(data);
            }

            /// <summary>AES-CBC/PKCS7 解密</summary>
            public static string AESDecrypt(string key, string content, string iv)
            {
                using var aes = Aes.Create();
                aes.Key = KeyBytes(key);
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(content), KeyBytes(iv).AsSpan(0, 16)));
            }

            /// <summary>AES-ECB/PKCS7 解密</summary>
            public static string DecryptByAES(string content, string key)
            {
                using var aes = Aes.Create();
                aes.Key = KeyBytes(key);
                return Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromBase64String(content), PaddingMode.PKCS7));
            }
        }
    }
}
