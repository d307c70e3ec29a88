// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.Controls
{
    /// <summary>图标尺寸: 图形边长_外框边长</summary>
    public enum IconSizePattern
    {
        Normal12,
        Icon16_32,
    }
}
