/*
 * Draws each image into its rectangle and sets low-quality bitmap scaling on each image source.
 */
using System.Collections.Generic;
using Privotec.Interface;
using System.Windows;
using System.Windows.Media;

namespace Privotec.BusinessModule{
    public class ImageVisual : DrawingVisual, IImageVisual{
        public List<ImageParameter> Paramters { get; set; } = new List<ImageParameter>();

        public void DoPlot()
        {
            // A null list returns before RenderOpen and keeps the old drawing, while an empty list
            // clears it.
            if (Paramters == null)
                return;
            
            var context = RenderOpen();
            foreach (var rpTemp in Paramters){
                context.DrawImage(rpTemp.ImageSource, rpTemp.ImageRect);
                // The scaling mode is set on the shared image source itself, not on this visual.
                RenderOptions.SetBitmapScalingMode(rpTemp.ImageSource, BitmapScalingMode.LowQuality);
            }
            context.Close();
        }

        public DrawingVisual AsDrawingVisual(){
            return this;
        }
    }
}
