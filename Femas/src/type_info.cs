/*
 * Reserves a 24-byte sequential-layout struct whose only declared field is one private long.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, Size = 24)]
#pragma warning disable CA1049 // 类型“type_info”上的成员不公开
unsafe internal struct type_info
#pragma warning restore CA1049 // 类型“type_info”上的成员不公开
    {
        private long cmq;
    }
