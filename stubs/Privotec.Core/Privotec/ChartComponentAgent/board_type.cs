// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.ChartComponentAgent
{
    /// <summary>
    /// 表格的看板类型
    /// </summary>
    public enum board_type
    {
        normal,
        expression,
    }
}
