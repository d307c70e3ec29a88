// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 挂到表格上的一项附加功能
    /// </summary>
    public interface IPaintGridFunction
    {
        PaintGridComponentType ComponentType { get; }
    }
}
