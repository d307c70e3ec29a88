// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.ModuleModel
{
    /// <summary>
    /// 接收键盘精灵结果的控件
    /// </summary>
    public interface IkeyboardHandle
    {
        void OnkeyboardHandle(object sender, KeyboardElfResultCastArgs args);
    }
}
