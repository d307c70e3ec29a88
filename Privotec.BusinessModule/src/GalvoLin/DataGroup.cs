/*
 * A named group of X values of a series; a point belongs to every group that lists its X value.
 */
using System.Collections.Generic;

namespace GalvoLin
{
    public class DataGroup
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public List<IVariable> Members { get; } = new List<IVariable>();
    }
}
