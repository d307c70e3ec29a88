// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;

namespace Privotec.UI
{
    public static class ThickNessHelper
    {
        public static readonly Thickness zero = new Thickness(0);
    }
}
