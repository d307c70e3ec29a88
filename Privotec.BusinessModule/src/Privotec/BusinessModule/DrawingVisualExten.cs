/*
 * Switches a visual's bitmap cache on or off.
 */
using System.Windows.Media;

namespace Privotec.BusinessModule
{
    public static class DrawingVisualExten
    {
        public static void SetCacheMode(this DrawingVisual visual,bool useCacheMode)
        {
            // An existing cache is kept as it is, and a new one renders at scale 1, snapped to
            // device pixels.
            if ((useCacheMode && visual.CacheMode == null))
            {
                visual.CacheMode = new BitmapCache
                {
                    SnapsToDevicePixels = true,
                    RenderAtScale = 1
                };
            }
            else if ((!useCacheMode && visual.CacheMode != null))
            {
                visual.CacheMode = null;
            }
        }
    }
}
