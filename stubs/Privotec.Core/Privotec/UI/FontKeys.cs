// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI
{
    /// <summary>主题字体资源的键</summary>
    public static class FontKeys
    {
        public const string Family = "Font.Family";
        public const string Smaller = "FontSize.Smaller";
        public const string Small = "FontSize.Small";
        public const string Normal = "FontSize.Normal";
    }
}
