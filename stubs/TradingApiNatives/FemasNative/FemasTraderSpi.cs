// Stand-in for the native Femas callback (SPI) object that FemasTrader holds by pointer (memory from NativeMemory.Alloc).
namespace FemasNative
{
    public struct FemasTraderSpi
    {
    }
}
