// Stand-in for the maker's framework: only the members the program calls.
using Flight.API;
namespace Privotec.Interface
{
    /// <summary>三键下单板的样式</summary>
    public interface IThreeKeyBoardCustomBoardSettable
    {
        TradeBoardType boardType { get; set; }
    }
}
