// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 属于某个联动分组的模块
    /// </summary>
    public interface IGroupable
    {
        WidgetGroup CastGroup { get; set; }
    }
}
