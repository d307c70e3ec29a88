// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 管理图表指标的部件
    /// </summary>
    public interface IIndicatorManage
    {
    }
}
