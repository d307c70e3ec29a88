/*
 * Frees both native blocks and nulls the pointers; NativeMemory.Free ignores null, so repeats do
 * nothing.
 */
using System.Runtime.InteropServices;

namespace PRITANIA
{
    public unsafe partial class KSFTMDAdapter
    {
        private void Release()
        {
            NativeMemory.Free(m_pApi);
            m_pApi = null;
            NativeMemory.Free(m_pSpi);
            m_pSpi = null;
        }
    }
}
