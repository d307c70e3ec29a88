/*
 * The canvas a chart draws on.
 */
using System.Windows.Controls;

namespace GalvoLin.Interactions
{
    public class RectDrawingCanvas : Canvas
    {
    }
}
