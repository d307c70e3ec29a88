// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    public interface ISecurityGridViewInterface
    {
        /// <summary>
        /// 冻结 (不随横向滚动) 的列数
        /// </summary>
        int FrozenColumnCount { get; set; }

        bool ColumnWidthChangeable { get; set; }
    }
}
