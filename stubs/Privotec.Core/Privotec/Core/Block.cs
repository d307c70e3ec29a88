// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    /// <summary>
    /// 板块, 以编号请求其成分
    /// </summary>
    public class Block
    {
        public Block(string id, string name)
        {
            this.id = id;
            this.name = name;
        }

        /// <summary>
        /// 以数字编号建板块 (负数为本地板块)
        /// </summary>
        public Block(int id, string name) : this(id.ToString(), name)
        {
        }

        public string id { get; }

        public string name { get; }
    }
}
