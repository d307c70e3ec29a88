// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.MultiScreen
{
    /// <summary>自定义页的一个布局标签: 名称, 是否还是模板选择页</summary>
    public class DiyLayoutModel
    {
        public string Name { get; set; }

        public bool IsTemplate { get; set; }
    }
}
