// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI
{
    /// <summary>
    /// 提示窗图标的资源键
    /// </summary>
    public static class TipIconKeys
    {
        public const string Warning = "DrawingGroup.Warning";
        public const string Success = "DrawingGroup.Success";
        public const string Fail = "DrawingGroup.Fail";
    }
}
