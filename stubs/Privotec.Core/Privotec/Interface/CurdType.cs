// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 对图层的操作: 增, 改, 删
    /// </summary>
    public enum CurdType
    {
        Create,
        Update,
        Read,
        Delete,
    }
}
