// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 界面语言
    /// </summary>
    public static class PrivotecCoreLanguage
    {
        public static LanguageKey Current { get; set; } = LanguageKey.Cn;
    }
}
