// Stand-in for the native PRITANIA market-data API object that KSFTMDAdapter holds by pointer (memory from NativeMemory.Alloc).
namespace KingstarAPI
{
    public struct CThostFtdcMdApi
    {
    }
}
