// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Interface
{
    /// <summary>可把配置存进自定义布局的组件</summary>
    public interface IDiyConfig
    {
        string GetConfig();

        void SetConfig(string config);
    }
}
