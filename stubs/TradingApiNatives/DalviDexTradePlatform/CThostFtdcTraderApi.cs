// Stand-in for the native WelroRix trader API object that DalviDexTrader holds by pointer (memory from NativeMemory.Alloc).
namespace DalviDexTradePlatform
{
    public struct CThostFtdcTraderApi
    {
    }
}
