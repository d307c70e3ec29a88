/*
 * Category axis that lays discrete data items out along its span and maps an item back to an
 * offset by its index. CalculateRequireData must run first: it stores the section and ratio lists
 * and records the interregional flag, and without that flag GetPosition returns only a bad vector.
 */
using System;
using System.Collections.Generic;
using GalvoLin.Abstractions;
using System.Windows;
using Privotec.UI;
using Privotec.Sdk;

namespace GalvoLin
{
    public class CategoryAxis : DiscreteAxis
    {
        public CategoryAxis(AxisPosition position) : base(position)
        {
        }

        public override IFormatProvider? FormatProvider => null;

        /// <summary>
        /// Returns NaN for every input, so step-based positioning gives no usable value on this
        /// axis.
        /// </summary>
        public override double IntervalPositioning(ValueSection section, IVariable variable, int step)
        {
            return double.NaN;
        }

        public override void CalculateRequireData()
        {
            if (!Tools.TryTransformVisualData(VisualData, out DiscreteAxisContextData data))
            {
                return;
            }
            List<IVariable>? input = null;
            bool isIn = IsInterregional;
            List<double>? ratio = null;
            // FollowData is set to true before the empty check, so it stays true even when there
            // is no data.
            FollowData = true;
            if (null == data.Data || data.Data.Count == 0)
            {
                return;
            }
            // ratio and input start as null and are passed in; whatever CalculateDrawingParams
            // leaves in them is what gets stored below.
            bool success = CalculateDrawingParams(End - Start, Start, ratio, ref isIn, ref input, out var s, out var v, out var section, out var points);
            if (!success)
            {
                return;
            }

            ValueRatioCoordinates = section;
            ValueRatios = v;
            SortedSplitRatios = s;
            SortedSplitPoints = points;
            // Dictionary.Add throws on a key that already exists, so a second run on the same
            // VisualData needs these items removed first.
            VisualData.Items.Add(ContextDataItem.Ratios, ratio);
            VisualData.Items.Add(ContextDataItem.IsInterregional, isIn);
            VisualData.Items.Add(ContextDataItem.SplitValues, input);
        }

        public override Vector GetPosition(IVariable value)
        {
            bool isin;
            if (VisualData.Items.ContainsKey(ContextDataItem.IsInterregional) && VisualData.Items[ContextDataItem.IsInterregional] is bool b)
            {
                isin = b;
            }
            else
            {
                return Tools.BadVector;
            }

            if (!Tools.TryTransformVisualData(VisualData, out DiscreteAxisContextData btd))
            {
                return Tools.BadVector;
            }

            // IndexOf picks the first equal item, and an unknown item gives a bad vector; with
            // ValueRatios [0.25, 0.75], the second item maps to three quarters of the Start-to-End
            // vector.
            int i = btd.Data.IndexOf(value);
            if (i < 0)
            {
                return Tools.BadVector;
            }
            double rate = ValueRatios[i];
            return (End - Start) * rate;
        }
    }
}
