using Privotec.Core;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 自选股改变事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public delegate void SelfStockChangedEventHandler(object sender, SelfStockChangedEventArgs args);

    /// <summary>
    /// 板块列表更改事件
    /// </summary>
    public delegate void block_list_changed_handler();

    /// <summary>
    /// 板块列表更改板块的股票（新增，删除，置顶，到后），类型
    /// </summary>
    /// <param name="id"></param>
    public delegate void block_securities_changed_handler(int id);

}
