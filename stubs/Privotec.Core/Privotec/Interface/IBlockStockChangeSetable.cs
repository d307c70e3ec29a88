// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 管理板块成分股增删的部件
    /// </summary>
    public interface IBlockStockChangeSetable
    {
    }
}
