// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>放在自定义页里时样式有别的组件</summary>
    public interface IDiyWidget
    {
        bool IsDiyWidget { get; set; }
    }
}
