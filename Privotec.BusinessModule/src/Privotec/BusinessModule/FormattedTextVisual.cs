/*
 * Draws a set of pre-formatted texts at their points, optionally clipped to a geometry.
 */
using Privotec.Interface;
using System.Windows.Media;

namespace Privotec.BusinessModule{
    public class FormattedTextVisual : DrawingVisual, IFormattedTextVisual
    {
        public FormattedTextDataSet DataParameter { get; set; } = new();

        public DrawingVisual AsDrawingVisual(){
            return this;
        }

        public void DoPlot(){
            var context = RenderOpen();
            if (DataParameter.ClipRectangle != null){
                // The clip is pushed once, so every text below is clipped; closing the context
                // ends it.
                context.PushClip(DataParameter.ClipRectangle);
            }
            foreach (var pt in DataParameter.points){
                context.DrawText(pt.formattedText, pt.drawPoint);   
            }
            context.Close();
        }
    }
}
