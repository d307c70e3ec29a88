// Stand-in for the maker's framework: only the members the program calls.
using System.Runtime.InteropServices;

namespace Privotec.Util
{
    public static class SystemInfos
    {
        public static string GetSystemName()
        {
            return RuntimeInformation.OSDescription;
        }
    }
}
