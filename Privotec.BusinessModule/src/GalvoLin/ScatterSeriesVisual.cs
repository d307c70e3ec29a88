/*
 * The colour falls back to red when none is set, and PlotToDc draws nothing, so this series adds
 * nothing to the chart.
 */
using GalvoLin.Abstractions;

using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace GalvoLin
{

    public class ScatterSeriesVisual : PointsSeriesVisual
    {
        public override Func<Dictionary<string, DataGroup>, Brush> Color { get => base.Color ?? ((groups) => Brushes.Red); set => base.Color = value; }

        public ScatterSeriesVisual() : base()
        {
        }

        public override void PlotToDc(DrawingContext dc)
        {
        }

    }
}
