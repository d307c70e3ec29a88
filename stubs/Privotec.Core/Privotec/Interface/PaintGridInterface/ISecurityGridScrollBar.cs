// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    public interface ISecurityGridScrollBar
    {
        bool VerticalScrollbarIsVisible { get; set; }

        bool HorizontalScrollbarIsVisible { get; set; }
    }
}
