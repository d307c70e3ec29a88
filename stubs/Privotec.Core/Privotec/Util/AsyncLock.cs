// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Threading.Tasks;
using NitoAsyncLock = Nito.AsyncEx.AsyncLock;

namespace Privotec.Util
{
    /// <summary>
    /// 可以 await 的互斥锁: using (await lock.LockAsync()) { ... }
    /// </summary>
    public class AsyncLock
    {
        private readonly NitoAsyncLock _lock = new NitoAsyncLock();

        public Task<IDisposable> LockAsync()
        {
            return _lock.LockAsync().AsTask();
        }
    }
}
