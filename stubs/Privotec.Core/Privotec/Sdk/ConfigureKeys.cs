// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 设置项的键
    /// </summary>
    public static class ConfigureKeys
    {
        /// <summary>
        /// 小窗不透明度
        /// </summary>
        public const string Opacity = "Opacity";
    }
}
