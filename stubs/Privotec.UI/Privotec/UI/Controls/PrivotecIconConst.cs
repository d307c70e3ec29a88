// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.Controls
{
    /// <summary>
    /// 不随主题换色的图标
    /// </summary>
    public class PrivotecIconConst : PrivotecIcon
    {
        public PrivotecIconConst()
        {
        }

        public PrivotecIconConst(string iconKey) : base(iconKey)
        {
        }
    }
}
