/*
 * Draws one ellipse inscribed in each parameter rectangle, using that entry's brush and pen.
 */
using System.Collections.Generic;
using Privotec.Interface;
using System.Windows;
using System.Windows.Media;

namespace Privotec.BusinessModule{
    public class EllipseVisual : DrawingVisual, IRectVisual{
        public List<RectParameter> RectParamter { get; set; } = new List<RectParameter>();

        public void DoPlot(){
            // Opening and closing an empty context wipes the previous drawing when there is
            // nothing to draw.
            if (RectParamter == null || RectParamter.Count == 0){
                var empty_context = this.RenderOpen();
                empty_context.Close();
                return;
            }
                
            var context = this.RenderOpen();
            foreach (var rpTemp in RectParamter){
                // For example, a rectangle from (10,0) to (30,10) gives centre (20,5) with radii
                // 10 and 5.
                var pt = new Point((rpTemp.rect.Left + rpTemp.rect.Right) / 2, (rpTemp.rect.Top + rpTemp.rect.Bottom) / 2);
                var ex = (rpTemp.rect.Right - rpTemp.rect.Left) / 2;
                var ey = (rpTemp.rect.Bottom - rpTemp.rect.Top) / 2;
                context.DrawEllipse(rpTemp.brush, rpTemp.pen, pt, ex, ey);
            }
            context.Close();
        }

        public DrawingVisual AsDrawingVisual()
        {
            return this;
        }
    }
}
