// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.CompositeControl
{
    /// <summary>拖动改变大小时动了哪几条边</summary>
    [Flags]
    public enum DragDirection
    {
        none = 0,
        left = 1,
        right = 2,
        top = 4,
        bottom = 8,
    }
}
