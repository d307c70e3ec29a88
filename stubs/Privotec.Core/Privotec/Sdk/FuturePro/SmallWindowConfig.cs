// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.FuturePro
{
    /// <summary>
    /// 悬浮小窗的设置: 这里没有存下的设置
    /// </summary>
    public class SmallWindowConfig
    {
        public static SmallWindowConfig Instance { get; } = new SmallWindowConfig();

        /// <summary>
        /// 取值: 总是 defaultValue
        /// </summary>
        public string GetValue(string key, string defaultValue)
        {
            return defaultValue;
        }
    }
}
