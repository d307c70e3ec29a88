// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.ModuleModel
{
    /// <summary>
    /// 键盘精灵: 绑到窗口后, 在窗口里打字就弹出
    /// </summary>
    public interface IKeyboardElf
    {
        void BindToWindow(LayoutWindow window);
    }
}
