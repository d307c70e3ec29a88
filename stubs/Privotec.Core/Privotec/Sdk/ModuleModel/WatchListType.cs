// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.ModuleModel
{
    public enum WatchListType
    {
        Normal,
        Group,
    }
}
