// Stand-in for the maker's framework: only the members the program calls.
using Privotec.UI.StandardWindows;

namespace Privotec.CompositeControl
{
    /// <summary>
    /// 新建 (或重命名) 板块: 命名对话窗
    /// </summary>
    public class CreateNewBlockCtrl
    {
        public CreateNewBlockCtrl()
        {
            this.ReNameWindow = new DialogWindow(DialogWindowType.Rename, new DialogWindowViewModel { Title = "新建板块", ContentText = "请输入板块名称" }) { WarnText = "请输入合法字符！", MaxNameLength = 10 };
        }

        public DialogWindow ReNameWindow { get; }
    }
}
