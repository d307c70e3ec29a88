// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 图表上的一个指标包
    /// </summary>
    public interface IPack
    {
    }
}
