// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    public class DialogWindowViewModel
    {
        public string Title { get; set; } = "提示";

        public string ContentText { get; set; }

        public string LeftButtonText { get; set; } = "确定";

        public string RightButtonText { get; set; } = "取消";

        /// <summary>
        /// 显示"不再提示"选框
        /// </summary>
        public bool HasNoTip { get; set; }

        public bool IsNoTipChecked { get; set; }
    }
}
