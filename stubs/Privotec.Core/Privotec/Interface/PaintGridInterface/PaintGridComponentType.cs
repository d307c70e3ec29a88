// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface.PaintGridInterface
{
    /// <summary>
    /// 表格的附加功能
    /// </summary>
    public enum PaintGridComponentType
    {
        MaxMinValue,
        GoToQuanationPage,
        SyncCursor,
        LinkageCursorAndQuote,
        CopyData,
    }
}
