// Stand-in for the native PRITANIA market-data callback (SPI) object that KSFTMDAdapter holds by pointer (memory from NativeMemory.Alloc).
namespace Native
{
    public struct CMdSpi
    {
    }
}
