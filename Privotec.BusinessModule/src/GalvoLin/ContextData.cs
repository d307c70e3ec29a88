/*
 * Abstract base for the drawing data that axes and series read. Derived types decide emptiness and
 * copying, and Items is a keyed store that computed results are written into.
 */
using System.Collections.Generic;
using Privotec.UI;
using System.Windows;

namespace GalvoLin
{
    public abstract class ContextData
    { 
        public List<int> ComponentIds { get; } = new List<int>();
        public ContextData? Current { get; set; }
        public Dictionary<ContextDataItem, object?> Items { get; set; } = new Dictionary<ContextDataItem, object?>();
        public abstract bool IsEmpty { get; }
        public abstract ContextData Copy();      
    }
}
