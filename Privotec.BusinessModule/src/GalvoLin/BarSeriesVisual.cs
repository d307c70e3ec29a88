/*
 * Base of the bar series: the brush key of each bar comes from Fill, bars are at least MinHeight
 * high and may carry their value as a label.
 */
using Privotec.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GalvoLin
{
    public abstract class BarSeriesVisual : SeriesVisual
    {
        public Func<Dictionary<string, DataGroup>, string> Fill { get; set; } = groups => BrushKeys.C1;

        public Pen Pen { get; set; }

        public double MinHeight { get; set; } = 1;

        public bool ShowData { get; set; }

        public GridLength DataVericalMargin { get; set; } = new GridLength(2, GridUnitType.Pixel);
    }
}
