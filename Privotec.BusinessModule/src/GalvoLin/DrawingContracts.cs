/*
 * Defines the drawing library's context keys, an event message kind and IVariable, a comparable
 * and formattable value that also reports whether it is bad and offers explicit comparison methods
 * against another IVariable.
 */
using System;

namespace GalvoLin
{
    public enum ContextDataItem
    {
        SplitValues,
        AxisYSeriesMappings,
        MouseEvent,
        Ratios,
        IsInterregional,
        Pointer,
        HitPointer,
        IsHintData,
        SeriesData
    }

    public enum EventMessage
    {
        MouseOn
    }

    public interface IVariable : IFormattable, IComparable
    {
        bool IsBad { get; }
        bool IsBiggerThan(IVariable variable);
        bool IsBiggerThanOrEquals(IVariable variable);
        bool IsLessThan(IVariable variable);
        bool IsLessThanOrEquals(IVariable variable);
        bool IsEquals(IVariable variable);
    }
}
