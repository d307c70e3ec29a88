// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 可以设置证券的部件
    /// </summary>
    public interface ISecurSettable
    {
    }
}
