// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 图表和它的功能组件之间的自定义事件
    /// </summary>
    public enum EventType
    {
        OpenIndicatorManageWin,
    }
}
