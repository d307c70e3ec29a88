// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 升级程序入口. 这里没有升级服务器: 检查不到更新
    /// </summary>
    public static class LauncherManager
    {
        public static bool CheckUpdate()
        {
            return false;
        }
    }
}
