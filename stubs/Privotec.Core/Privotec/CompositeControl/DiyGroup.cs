// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.CompositeControl
{
    /// <summary>
    /// 自定义页容器的联动分组: 空串不联动; 以 OverScreenPrefix 开头的分组跨窗口联动; 其余只在本布局内联动
    /// </summary>
    public static class DiyGroup
    {
        public const string OverScreenPrefix = "Screen";

        public static bool IsEmptyGroup(string group)
        {
            return string.IsNullOrEmpty(group);
        }

        public static bool IsOverScreenGroup(string group)
        {
            return !IsEmptyGroup(group) && group.StartsWith(OverScreenPrefix);
        }

        public static bool IsUsualGroup(string group)
        {
            return !IsEmptyGroup(group) && !IsOverScreenGroup(group);
        }
    }
}
