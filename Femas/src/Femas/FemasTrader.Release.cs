/*
 * Frees the native API and SPI blocks and nulls both pointers; NativeMemory.Free ignores null, so
 * repeats do nothing.
 */
using System.Runtime.InteropServices;

namespace Femas
{
  public partial class FemasTrader
  {
    private unsafe void Release()
    {
      NativeMemory.Free(this.m_pApi);
      this.m_pApi = null;
      NativeMemory.Free(this.m_pSpi);
      this.m_pSpi = null;
    }
  }
}
