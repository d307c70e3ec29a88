// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    public static class LanguageConfigKeys
    {
        public const string LanguageId = "LanguageId";

        public const string BaseFontSize = "BaseFontSize";

        public const string FontWeight = "FontWeight";
    }
}
