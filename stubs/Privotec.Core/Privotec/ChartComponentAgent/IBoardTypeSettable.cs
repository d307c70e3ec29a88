// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.ChartComponentAgent
{
    public interface IBoardTypeSettable
    {
        void SetBoardType(board_type type);
    }
}
