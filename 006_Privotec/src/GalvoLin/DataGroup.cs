/*
 * A named group of X values of a series; a point belongs to every group that lists its X value.
 */
using System.Collections.Generic;

namespace GalvoLin
{
    public class DataGroup
    {
        public DataGroup(string key, string name)
        {
            Key = key;
            Name = name;
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public List<IVariable> Members { get; } = new List<IVariable>();
    }
}
