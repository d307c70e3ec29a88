/*
 * A closed interval of axis values from Left to Right, bounds included.
 */
namespace GalvoLin
{
    public class ValueSection
    {
        public ValueSection(IVariable left, IVariable right)
        {
            Left = left;
            Right = right;
        }

        public IVariable Left { get; set; }
        public IVariable Right { get; set; }

        /// <summary>
        /// Both bounds are included: Left 1 and Right 3 contain 1, 2 and 3. Null or bad values are
        /// never contained.
        /// </summary>
        public bool Contains(IVariable variable)
        {
            if (variable is null || variable.IsBad) return false;
            return variable.IsBiggerThanOrEquals(Left) && variable.IsLessThanOrEquals(Right);
        }

        /// <summary>
        /// Bounds are compared with their own Equals, nulls included, and the hash mixes both
        /// bounds in the same way.
        /// </summary>
        public override bool Equals(object obj) => obj is ValueSection s && Equals(Left, s.Left) && Equals(Right, s.Right);

        public override int GetHashCode() => (Left?.GetHashCode() ?? 0) * 31 + (Right?.GetHashCode() ?? 0);
    }
}
