// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 可以显示自己标题栏的部件
    /// </summary>
    public interface IHeaderSet
    {
        void ShowHeader();
    }
}
