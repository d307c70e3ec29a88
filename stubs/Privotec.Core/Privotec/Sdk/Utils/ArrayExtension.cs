// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Sdk.Utils
{
    public static class ArrayExtension
    {
        /// <summary>取数组从 start 起的 length 个元素</summary>
        public static T[] sub<T>(this T[] array, int start, int length)
        {
            var result = new T[length];
            Array.Copy(array, start, result, 0, length);
            return result;
        }
    }
}
