/*
 * Draws one filled rectangle per data coordinate, pairing the k-th coordinate with the k-th
 * section of the discrete X axis and leaving a gap inside each section. A bar spans from its point
 * to the Y axis base line, is clipped to the plot area, and may carry a value label built from the
 * Y axis text scheme. The X axis must already hold its sections in ValueRatioCoordinates, and each
 * coordinate's Point must already be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GalvoLin.Abstractions;
using Privotec.UI;
using static GalvoLin.MouseElement;
using static System.Net.Mime.MediaTypeNames;
using Privotec.Sdk;

namespace GalvoLin
{
    //等宽柱状图绘制类，继承于 BarSeriesVisual
    public class BarSeriesWithSameGapVisual : BarSeriesVisual
    {
        /// <summary>
        /// This is the gap left inside each section, resolved through Tools.GetActualLength against
        /// the section's pixel width.
        /// </summary>
        public GridLength GapWidth { get; set; } = new GridLength(value: 1, GridUnitType.Pixel);

        public override void PlotToDc(DrawingContext dc)
        {
            List<ChartCrood> datas = Croods;
            if (datas.Count == 0)
            {
                return;
            }
            if (!Tools.TryTransformVisualData(VisualData, out TwoDimensionalContextData vd))
            {
                return;
            }
            ChartAssembly ca = Assembly as ChartAssembly;
            DiscreteAxis axisx = ca.FindXById(Id) as DiscreteAxis;
            ContinuousAxis axisy = ca.FindYById(Id) as ContinuousAxis;
            Rect rect = axisx.PlotArea;
            List<RatioSection> ratios = axisx.ValueRatioCoordinates;

            Value<double> baseValue = vd.YContextData.Range.Base;
            // Screen Y of the base line, found as the axis-relative position of the base value
            // plus the axis start.
            double baseByDrawValue = axisy.GetPosition(baseValue).Y + axisy.Start.Y;                  //横坐标做标线所在点的位置

            int k = 0;

            foreach (ChartCrood crood in datas)
            {
                // Any coordinates beyond the section count are not drawn.
                if (k >= ratios.Count)
                {
                    break;
                }

                RatioSection vrp = ratios[k];

                // Sections are ratios of the plot width: a section from 0.2 to 0.3 in a 500-pixel
                // area is 50 pixels wide, and a 1-pixel gap leaves a 49-pixel bar.
                double valueDelta = (vrp.Right - vrp.Left) * rect.Width;
                double verticalRectWidth = valueDelta - Tools.GetActualLength(GapWidth, valueDelta);
                // A gap wider than the section ends drawing for this bar and for every later bar
                // as well.
                if (verticalRectWidth < 0)
                {
                    //没有可绘制区域
                    return;
                }

                // Section edges are clamped to 0..1 so that only the visible part counts; for
                // example, -0.1..0.05 becomes 0..0.05.
                double dataRight = vrp.Right;
                double dataRight1;
                if (vrp.Right > 1)
                {
                    dataRight1 = 1;
                }
                else if (vrp.Right < 0)
                {
                    dataRight1 = 0;
                }
                else 
                {
                    dataRight1 = dataRight;
                }

                double dataLeft = vrp.Left;
                double dataLeft1;
                if (vrp.Left > 1)
                {
                    dataLeft1 = 1;
                }
                else if (vrp.Left < 0)
                {
                    dataLeft1 = 0;
                }
                else 
                {
                    dataLeft1 = dataLeft;
                }

                // This clamped width is used only to centre the value label; the rectangle itself
                // keeps the unclamped width.
                double deltaPixel = (dataRight1 - dataLeft1) * rect.Width;
                double rectWidth = deltaPixel - Tools.GetActualLength(GapWidth, deltaPixel);

                //中间变量
                double asd = (vrp.Current - vrp.Left) * rect.Width;
                double positionByDrawValue = asd - 0.5 * Tools.GetActualLength(GapWidth, asd);

                // At or above the base, the bar starts at its own point; below the base, it starts
                // at the base line, and both extend downward on screen.
                bool drawFromTop = crood.Y.IsBiggerThanOrEquals(baseValue);

                double rectHeight = Math.Abs(crood.Point.Y - baseByDrawValue);
                double rectTopPositionByDrawValue = crood.Point.Y;
                // A bar shorter than MinHeight gets its top raised to reach MinHeight; for
                // example, height 1 with MinHeight 3 moves the top up by 2. A bar below the base
                // still starts at the base line, so it grows downward instead.
                if (rectHeight < MinHeight)
                {
                    rectTopPositionByDrawValue = rectTopPositionByDrawValue - (MinHeight - rectHeight);
                    rectHeight = MinHeight;
                }

                double rectLeftPosition = crood.Point.X - positionByDrawValue;
                double rectCenterPosition = rectLeftPosition + rectWidth / 2;

                // The brush comes from the Fill key for this point's groups and falls back to the
                // unchanged-data brush when the theme has none.
                Brush? brush = Theme.Brushes[Fill(GetGroups(crood.X, crood.Y))];
                if (brush is null)
                {
                    brush = Theme.Brushes[BrushKeys.DataUnchanged];
                }
                // For the palette key at index 9, the same colour is redrawn at alpha 127 in a new
                // brush.
                if (Fill(GetGroups(crood.X, crood.Y)).Equals(Privotec.Sdk.IndexedPalette.IndexToBrushKey(9)))
                {
                    Color brushColor = (Color)ColorConverter.ConvertFromString(brush.ToString())!;
                    brushColor.A = (byte)127;
                    brush = new SolidColorBrush(brushColor);
                }
                brush.Freeze();

                // The clip is pushed and popped for each bar, so any part outside the plot area is
                // cut off.
                dc.PushClip(new RectangleGeometry { Rect = rect });
                dc.DrawRectangle(brush, Pen, new Rect(new Point(rectLeftPosition, drawFromTop ? rectTopPositionByDrawValue : baseByDrawValue), new Size(verticalRectWidth, rectHeight)));
                dc.Pop();

                if (ShowData)
                {
                    // When the scheme returns no text, an empty label is still drawn.
                    FormattedText dataForm = axisy.SplitDisplayScheme.GetTextFull(crood.Y) is string formString
                ? Helpers.MakeFormattedText(formString, Theme.Brushes[axisy.SplitForeColor], axisy.SplitFontSize)
                : Helpers.MakeFormattedText("", Theme.Brushes[axisy.SplitForeColor], axisy.SplitFontSize);

                    double dataVMargin = Tools.GetActualLength(DataVericalMargin, rect.Height);
                    // The label is centred on the bar; for values at or above the base it sits
                    // above the top, separated by the margin, and otherwise it sits just under the
                    // bar's bottom.
                    Point textPosition = new(rectCenterPosition - (dataForm.Width / 2), drawFromTop ? rectTopPositionByDrawValue - dataForm.Height - dataVMargin : baseByDrawValue + rectHeight);
                    dc.DrawText(dataForm, textPosition);
                }
                // k advances only after a bar is drawn, which keeps coordinates and sections in
                // step.
                ++k;
            }
        }
    }
}
