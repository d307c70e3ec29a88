/*
 * Snappy decompression of a slice of a byte array (the served Snappier package does the work).
 */
using System;

namespace Jalsavan.Networks
{
    public static class PublicSnappyDecompressor
    {
        /// <summary>
        /// 解压 data[offset..offset+length) 中的 snappy 数据
        /// </summary>
        public static byte[] Decompress(byte[] data, int offset, int length)
        {
            return Snappier.Snappy.DecompressToArray(new ReadOnlySpan<byte>(data, offset, length));
        }
    }
}
