// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 线形图的连线方式: 折线, 点, 阶梯
    /// </summary>
    public enum LinearType
    {
        native,
        dot,
        ladder,
    }
}
