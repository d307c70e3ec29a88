// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>
    /// 常用的联动分组
    /// </summary>
    public static class WidgetGroups
    {
        /// <summary>
        /// 同一布局内联动
        /// </summary>
        public static readonly WidgetGroup InLayout = new WidgetGroup("InLayout");
    }
}
