// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>要激活的子页: 三级路径</summary>
    public class sub_page_path_args
    {
        public sub_page_path_args(string first, string second, string third)
        {
        }
    }
}
