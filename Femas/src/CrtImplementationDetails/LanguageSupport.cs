/*
 * Reserves an opaque eight-byte struct with sequential layout whose single private long field
 * fills its declared size.
 */
using System.Runtime.InteropServices;
namespace CrtImplementationDetails
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
#pragma warning disable CA1049 // 类型“LanguageSupport”上的成员不公开
    unsafe internal struct LanguageSupport
#pragma warning restore CA1049 // 类型“LanguageSupport”上的成员不公开
    {
        private long csl;
    }
}
