// Stand-in for the native PRITANIA trader callback (SPI) object that PRITANIATraderAdapter holds by pointer (memory from NativeMemory.Alloc).
namespace Native
{
    public struct CTraderSpi
    {
    }
}
