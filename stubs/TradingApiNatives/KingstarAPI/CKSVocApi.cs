// Stand-in for the native PRITANIA extra (voc) API object that PRITANIATraderAdapter holds by pointer (memory from NativeMemory.Alloc).
namespace KingstarAPI
{
    public struct CKSVocApi
    {
    }
}
