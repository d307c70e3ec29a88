// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI
{
    /// <summary>
    /// 透明度档位: OpacityN 为 N/10 不透明
    /// </summary>
    public static class OpacityKeys
    {
        public const string Opacity7 = "Opacity7";
    }
}
