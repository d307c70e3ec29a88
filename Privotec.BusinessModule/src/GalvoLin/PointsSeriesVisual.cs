/*
 * Base of the series drawn point by point (markers, shadows, scatter).
 */
namespace GalvoLin
{
    public abstract class PointsSeriesVisual : SeriesVisual
    {
        protected PointsSeriesVisual()
        {
        }
    }
}
