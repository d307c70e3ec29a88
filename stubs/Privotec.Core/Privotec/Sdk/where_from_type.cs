// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>键盘精灵结果的来源</summary>
    public enum where_from_type
    {
        FromKeyboard,
        FromMouseEvent,
    }
}
