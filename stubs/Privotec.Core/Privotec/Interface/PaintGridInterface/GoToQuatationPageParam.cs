// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// "跳转到行情页" 功能的参数
    /// </summary>
    public class GoToQuatationPageParam : GridComponentBaseParams
    {
    }
}
