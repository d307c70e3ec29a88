/*
 * Events of the chart components: a series was added or changed, or the crossed point changed.
 */
namespace GalvoLin.Abstractions
{
    public delegate void VisualChangedHandler(object sender, SeriesVisual visual);

    public delegate void IntersectChangedHandler(object sender, IVariable x);
}
