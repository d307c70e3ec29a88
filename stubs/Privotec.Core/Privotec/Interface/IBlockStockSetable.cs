// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 编辑板块成分股的部件: 增删交给 BlockManager
    /// </summary>
    public interface IBlockStockSetable
    {
        IBlockStockChangeSetable BlockManager { get; set; }
    }
}
