// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 用户目录: 记下要上传到云端的文件 (以分号分隔的相对路径)
    /// </summary>
    public class UsersDirectoryManager
    {
        public static UsersDirectoryManager instance { get; } = new UsersDirectoryManager();

        public string uploadfiles = "";
    }
}
