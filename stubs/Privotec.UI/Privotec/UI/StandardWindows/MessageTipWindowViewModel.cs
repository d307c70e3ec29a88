// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    public class MessageTipWindowViewModel
    {
        public string Title { get; set; }

        public string IconGeometryKey { get; set; }

        public string ContentPart1 { get; set; }

        public string ContentPart2 { get; set; }

        public HyperlinkLocation HyperlinkLocation { get; set; }

        public string LeftButtonText { get; set; }

        public string RightButtonText { get; set; }

        public bool IsAutoClose { get; set; }

        /// <summary>
        /// 自动关闭前显示的秒数
        /// </summary>
        public int ShowSeconds { get; set; } = 3;
    }
}
