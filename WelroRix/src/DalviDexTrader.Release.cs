using System.Runtime.InteropServices;

namespace WelroRix
{
    public partial class DalviDexTrader
    {
        private unsafe void Release()
        {
            NativeMemory.Free(m_pApi);
            m_pApi = null;
            NativeMemory.Free(m_pSpi);
            m_pSpi = null;
        }
    }
}
