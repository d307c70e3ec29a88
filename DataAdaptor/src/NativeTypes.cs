/*
 * Opaque structs the wrappers only reach through pointers; StructLayout Size fixes each one's byte
 * size, padding past its single field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct CDataTable
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct CJsonObject
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct CUIData
{
	private long data;
}
