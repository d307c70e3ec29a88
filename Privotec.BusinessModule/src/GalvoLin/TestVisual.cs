/*
 * Draws the fixed text "Click Me!" in Verdana at size 36 at (200, 116), without using any series
 * data; DefaultData is null.
 */
using GalvoLin.Abstractions;

using Privotec.UI;

using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace GalvoLin
{

    public class TestVisual : VisualModule
    {
        public TestVisual() : base()
        {
        }

        public override ContextData DefaultData {
            get {
               return null;
            }
        }

        public override void Plot()
        {
            // Disposing the context at the end of the using block commits the drawing.
            using (DrawingContext dc = RenderOpen())
            {
                var formattedText = new FormattedText("Click Me!", CultureInfo.GetCultureInfo("en-us"),
                  FlowDirection.LeftToRight, new Typeface("Verdana"), 36, Theme.Brushes[BrushKeys.Gray1]);

                dc.DrawText(formattedText, new Point(200, 116));
            }
        }
    }
}
