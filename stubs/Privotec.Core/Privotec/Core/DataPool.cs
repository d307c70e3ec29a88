// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Core
{
    /// <summary>
    /// 行情数据缓存
    /// </summary>
    public static class DataPool
    {
        /// <summary>市场重新初始化时通知订阅者丢弃该市场的缓存</summary>
        public static event Action<string> MarketChangedEvent;

        public static void MarketChanged(string market) => MarketChangedEvent?.Invoke(market);
    }
}
