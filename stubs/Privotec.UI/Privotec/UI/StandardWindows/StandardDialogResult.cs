// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 标准弹窗的结果: 按下了哪个按钮. 左 (确定) 按钮各处叫 OK / Ok / Yes / Confirmed / Left, 右按钮叫 No / Right, 关闭叫 Cancel
    /// </summary>
    public enum StandardDialogResult
    {
        None = 0,
        OK = 1,
        Ok = 1,
        Yes = 1,
        Confirmed = 1,
        Left = 1,
        No = 2,
        Right = 2,
        Cancel = 3,
    }
}
