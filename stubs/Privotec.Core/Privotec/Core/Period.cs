// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 图表周期: 编号和显示名; 编号相同即同一周期
    /// </summary>
    public class Period
    {
        private readonly int _id;

        public Period(int id, string name)
        {
            _id = id;
            this.name = name;
        }

        public string name { get; set; }

        public int Id()
        {
            return _id;
        }

        public bool IsBad => _id <= 0 || string.IsNullOrEmpty(name);

        /// <summary>秒级周期(5秒到30秒)</summary>
        public bool IsSecond => _id >= 3 && _id <= 6;

        /// <summary>周期在页面路径里的键</summary>
        public string Key => _id.ToString();


        public override bool Equals(object obj) => obj is Period p && p._id == _id;

        public override int GetHashCode() => _id;

        public override string ToString() => name;
    }
}
