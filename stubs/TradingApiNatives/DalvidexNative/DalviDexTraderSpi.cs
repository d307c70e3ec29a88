// Stand-in for the native WelroRix callback (SPI) object that DalviDexTrader holds by pointer (memory from NativeMemory.Alloc).
namespace DalvidexNative
{
    public struct DalviDexTraderSpi
    {
    }
}
