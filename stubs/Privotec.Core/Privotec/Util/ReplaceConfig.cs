// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Util
{
    /// <summary>
    /// 一条接口地址替换: 接口, 替换后的地址 (null 表示不替换)
    /// </summary>
    public class ReplaceConfig
    {
        public UrlType MatchKeyString { get; set; }

        public string NewUrlString { get; set; }
    }
}
