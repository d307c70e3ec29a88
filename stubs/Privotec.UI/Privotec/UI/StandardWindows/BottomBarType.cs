// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    /// <summary>
    /// 业务窗底部按钮: 确定+取消, 只有确定(自定义文字)
    /// </summary>
    public enum BottomBarType
    {
        OkCancel,
        OkCustom,
    }
}
