// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 表格附加功能的参数
    /// </summary>
    public class GridComponentBaseParams
    {
    }
}
