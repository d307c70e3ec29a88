// Stand-in for the native PRITANIA trader API object that PRITANIATraderAdapter holds by pointer (memory from NativeMemory.Alloc).
namespace KingstarAPI
{
    public struct CThostFtdcTraderApi
    {
    }
}
