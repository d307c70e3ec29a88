using Privotec.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 自选股函数
    /// </summary>
   public interface ISelfStockFun
    {
        /// <summary>
        /// 自选股改变
        /// </summary>
        event SelfStockChangedEventHandler SelfStockChanged;
        /// <summary>
        /// 检查是否被更新
        /// </summary>
        bool IsSelfStockChanged { get; }
        /// <summary>
        /// 当前列表，包括本地没有同步的数据
        /// </summary>
        List<Security> CurrentSecuities { get; }
        /// <summary>
        /// 已同步的列表数据
        /// </summary>
        List<Security> SelfSecuities { get; }
        /// <summary>
        /// 立即同步数据
        /// </summary>
        /// <returns></returns>
        Task SyncNow();
        /// <summary>
        /// 查询服务器的证券列表，会访问服务器网络
        /// </summary>
        /// <returns></returns>
        Task<List<Security>> Query();
        /// <summary>
        /// 添加证券
        /// </summary>
        /// <param name="security"></param>
        /// <param name="add_to_begin"></param>
        void Add(Security security, bool add_to_begin = true);
        /// <summary>
        ///添加自选股 
        /// </summary>
        /// <param name="securities"></param>
        /// <param name="AddRange"></param>
        void AddRange(IEnumerable<Security> securities, bool AddRange = true);
        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="security"></param>
        void Remove(Security security);
        /// <summary>
        /// 移除某个范围的自选股
        /// </summary>
        /// <param name="list"></param>
        void RemoveRange(IEnumerable<Security> list);
        /// <summary>
        /// 检查是否包含了某个股票
        /// </summary>
        /// <param name="security"></param>
        /// <returns></returns>
        bool Contains(Security security);

        /// <summary>
        /// 移动股票序列，放置在某个序列之前
        /// </summary>
        /// <param name="new_position_security"></param>
        /// <param name="to_be_moved_securities"></param>
        void MoveSecuritiesBefore(Security new_position_security, IEnumerable<Security> to_be_moved_securities);
        /// <summary>
        /// 移动股票序列，放置在某个序列之后
        /// </summary>
        /// <param name="new_position_security"></param>
        /// <param name="to_be_moved_securities"></param>
        void MoveSecuritiesAfter(Security new_position_security, IEnumerable<Security> to_be_moved_securities);
        /// <summary>
        /// 移动股票序列，放在序列的最后
        /// </summary>
        /// <param name="to_be_moved_securities"></param>
        void MoveSecuritiesToEnd(IEnumerable<Security> to_be_moved_securities);
        /// <summary>
        /// 序列移动到最前
        /// </summary>
        /// <param name="to_be_moved_securities"></param>
        void MoveSecuritiesToBegin(IEnumerable<Security> to_be_moved_securities);
        /// <summary>
        /// 通知数据更新给其他终端
        /// </summary>
        /// <param name="data_version"></param>
        /// <returns></returns>
        Task NotifyUpdate(int data_version);
    }
}
