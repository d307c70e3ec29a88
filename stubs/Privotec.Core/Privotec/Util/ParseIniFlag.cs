// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Util
{
    /// <summary>
    /// 解析 ini 文件的选项: Trim 去掉键和值两端的空白
    /// </summary>
    public enum ParseIniFlag
    {
        None = 0,
        Trim = 1,
    }
}
