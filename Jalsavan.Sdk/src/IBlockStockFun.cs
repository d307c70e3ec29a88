using Privotec.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 板块信息获取方法
    /// </summary>
    public interface IBlockStockFun
    {
        

        /// <summary>
        /// 板块列表改变事件
        /// </summary>
        event block_list_changed_handler BlockListChanged;
        /// <summary>
        /// 某个板块的股票列表改变事件
        /// </summary>
        event block_securities_changed_handler BlockSecuiritiesChanged;
        /// <summary>
        /// 置顶板块股票
        /// </summary>
        /// <param name="id"></param>
        /// <param name="securities"></param>
        void ChangeSecuritiesToTop(int id, List<Security> securities);
        /// <summary>
        /// 下移板块股票
        /// </summary>
        /// <param name="id"></param>
        /// <param name="securities"></param>
        void ChangeSecuritiesToDown(int id,List<Security> securities);
        /// <summary>
        /// 移动 股票到目标股票 之后
        /// </summary>
        /// <param name="id"></param>
        /// <param name="target"></param>
        /// <param name="moveSecurity"></param>
        void MoveSecurityAfter(int id, Security target, Security moveSecurity);
        /// <summary>
        /// 移动 股票到目标股票 之前
        /// </summary>
        /// <param name="id"></param>
        /// <param name="target"></param>
        /// <param name="moveSecurity"></param>
        void MoveSecurityBefore(int id, Security target, Security moveSecurity);

        /// <summary>
        /// 删除板块中的股票
        /// </summary>
        /// <param name="id"></param>
        /// <param name="securities"></param>
        void DelSecuritiesToBlock(int id, List<Security> securities);

        /// <summary>
        /// 取得某个板块的成分股
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        List<Security> GetBlockSecurities(int id);
        /// <summary>
        /// 板块是否存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool IsBlockExsis(int id);
        /// <summary>
        ///  取得默认板块和用户自定义的板块列表
        /// </summary>
        /// <returns></returns>
        List<BlockStockSubItem> Getblocklist();

        /// <summary>
        /// 取得非缺省的板块个数
        /// </summary>
        /// <returns></returns>
        int GetUnSystemBlockCount();

        /// <summary>
        /// 添加板块股票
        /// </summary>
        /// <param name="id"></param>
        /// <param name="securities"></param>
        void AddSecuritiesToBlock(int id, List<Security> securities);

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <returns></returns>
        Task Start();

        /// <summary>
        /// 停止服务
        /// </summary>
        void Stop();

        /// <summary>
        /// 新增板块
        /// </summary>
        /// <param name="name"></param>
        void AddBlock(string name, int id);

        /// <summary>
        /// 取得板块的依赖关系
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        string GetBlockXn(int id);

        /// <summary>
        /// 新增载入式自动添加板块(并且设置依赖关系,数据版本等)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="Xn"></param>
        void AddIwencaiBlock(string name, int id, string Xn);
        /// <summary>
        /// 检查是否需要自动更新
        /// </summary>
        /// <returns></returns>
        bool CheckIsChanged();
       
        /// <summary>
        /// 上传数据到服务器
        /// </summary>
        Task UploadRequestCloud();

        /// <summary>
        /// 从服务器下载数据
        /// </summary>
        Task DownloadRequest();

        /// <summary>
        /// 通知其它端更新
        /// </summary>
        /// <param name="nofify_version"></param>
        /// <returns></returns>
        Task NotifyUpdate(int nofify_version);

        /// <summary>
        /// 服务器是否无网络
        /// </summary>
        /// <returns></returns>
        bool IsNetError();
        /// <summary>
        /// 移除板块
        /// </summary>
        /// <param name="id"></param>
        void RemoveBlock(int id);
        /// <summary>
        /// 板块排序
        /// </summary>
        /// <param name="ids"></param>
        void SortBlockList(List<int> ids);

        /// <summary>
        /// 更新板块中的数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="securities"></param>
        void UpdateSecuriesToBlock(int id, List<Security> securities);

        /// <summary>
        /// 更新载入式板块的依赖关系
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Xn"></param>
        void UpdateIwencaiBlockXn(int id, string Xn);

        /// <summary>
        /// 更新板块名称
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        void UpdateNameToBlock(int id, string name);

        /// <summary>
        /// 保存文档
        /// </summary>
        void  SaveDoc();
        /// <summary>
        /// 创建一个新的板块规范
        /// </summary>
        /// <param name="StartId"></param>
        /// <returns></returns>
        Block GetNewBlock(int StartId);

        /// <summary>
        /// 判断是不是自选产品
        /// </summary>
        /// <param name="block"></param>
        /// <returns></returns>
        bool isBlockStockId(Block block);

        /// <summary>
        /// 获取默认板块信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Block GetDefaultBlock(int id);
    }
}
