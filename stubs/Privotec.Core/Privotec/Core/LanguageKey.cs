// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    public enum LanguageKey
    {
        Cn,
        Tw,
        Us,
    }
}
