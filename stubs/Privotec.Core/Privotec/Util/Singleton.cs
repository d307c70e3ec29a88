// Stand-in for the maker's framework: only the members the program calls.
using System.Threading;

namespace Privotec.Util
{
    /// <summary>
    /// 单例基类: T.Instance 在第一次使用时创建
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance => LazyInitializer.EnsureInitialized(ref _instance, () => new T());
    }
}
