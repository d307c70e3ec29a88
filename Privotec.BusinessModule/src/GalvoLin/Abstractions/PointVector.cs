/*
 * Holds a start vector and an end vector as a pair.
 */
using System.Windows;

namespace GalvoLin.Abstractions
{
    public class PointVector
    {
        public Vector Start { get; set; }
        public Vector End { get; set; }
    }
}
