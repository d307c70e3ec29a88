/*
 * Frees the three native blocks and nulls each pointer; since NativeMemory.Free ignores null, a
 * second Release does nothing.
 */
using System.Runtime.InteropServices;

namespace PRITANIA
{
	public partial class PRITANIATraderAdapter
	{
        private unsafe void Release()
        {
            NativeMemory.Free(voc_Api);
            voc_Api = null;
            NativeMemory.Free(m_pApi);
            m_pApi = null;
            NativeMemory.Free(m_pSpi);
            m_pSpi = null;
        }
    }
}
