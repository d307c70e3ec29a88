// Stand-in for the native Femas trader API object that FemasTrader holds by pointer (memory from NativeMemory.Alloc).
public struct CUstpFtdcTraderApi
{
}
