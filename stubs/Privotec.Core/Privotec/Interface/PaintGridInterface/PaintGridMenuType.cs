// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 表格右键菜单项
    /// </summary>
    public enum PaintGridMenuType
    {
        HorizontalCompare,
        UpdateVideoLink,
        WatchVideoOnLine,
        CopyData,
        SyncCursor,
        LinkageCursorAndQuote,
        MaxMinValue,
    }
}
