// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 数据字段, 以名字区分
    /// </summary>
    public class Field
    {
        public Field(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// 字段标识(即字段名)
        /// </summary>
        public string FieldID => Name;

        public override bool Equals(object obj) => obj is Field f && f.Name == Name;

        public override int GetHashCode() => Name == null ? 0 : Name.GetHashCode();

        public override string ToString() => Name;
    }
}
