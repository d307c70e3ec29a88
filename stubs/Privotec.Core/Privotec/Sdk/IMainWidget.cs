// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>布局窗口的主模块: 切换页面</summary>
    public interface IMainWidget
    {
        void GotoPage(string pageName, object args);
    }
}
