/*
 * Draws a set of polygons into this DrawingVisual. DoPlot reopens the content and turns each
 * PolygonParameter into one path figure, which runs from its start point through its points and is
 * drawn with one pen whose brush also fills it. AsDrawingVisual hands the visual itself to code
 * that works through the interfaces.
 */
using Privotec.Interface;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Privotec.Util;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 自画多边形类
    /// </summary>
    public class PolygonVisual : DrawingVisual, IPolygonVisual, IPaintDrawingVisual
    {
        public PolygonDataSet DataParameter { get; set; } = new PolygonDataSet();

        public DrawingVisual AsDrawingVisual()
        {
            return this;
        }

        public void DoPlot()
        {
            DrawingContext dc;
            // With no polygons the content is still reopened and closed, which clears the previous
            // drawing.
            if (DataParameter.Polygons.Count < 1)
            {
                dc = RenderOpen();
                dc.Close();
                return;
            }
            dc = RenderOpen();
            try
            {
                foreach (PolygonParameter polygonstemp in DataParameter.Polygons)
                {
                    // set the start point of the figure                       
                    PathFigure myPathFigure = new PathFigure();
                    myPathFigure.StartPoint = polygonstemp.StartPoint;
                    //设置直线  

                    //Create a LineSegment.  
                    foreach (Point linept in polygonstemp.points)
                    {
                        LineSegment myLineSegment = new LineSegment(linept, true);
                        myPathFigure.Segments.Add(myLineSegment);
                    }

                    PathGeometry myPathGeometry = new PathGeometry();
                    myPathGeometry.Figures.Add(myPathFigure);
                    // A pen set on the whole data set overrides each polygon's own pen; when both
                    // are null, nothing is drawn for that polygon.
                    Pen tempPen = DataParameter.pen == null ? polygonstemp.pen : DataParameter.pen;
                    dc.DrawGeometry(tempPen?.Brush, tempPen, myPathGeometry);
                }
            }
            catch (Exception exp)
            {
                // An exception stops the remaining polygons, but dc is still closed below, so the
                // polygons drawn before it are kept.
                APMLogger.AddQuoteExceptionAndLocal(exp, "DoPlot.PolygonVisual", "");
            }
            dc.Close();
        }

    }

}
