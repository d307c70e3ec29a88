// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Core;
namespace Privotec.Interface
{
    /// <summary>可设置板块的组件</summary>
    public interface IBlockSettable
    {
        Block block { get; set; }
    }
}
