using Privotec.Core;
using System.Windows;
using System.Windows.Controls;

namespace Jalsavan.Sdk
{
    #region 委托事件
    /// <summary>
    /// 代码更换委托
    /// </summary>
    /// <param name="mainCodeArgs"></param>
    public delegate void OnCodeChanged(MainCodeArgs mainCodeArgs);

    /// <summary>
    /// 价格变化委托
    /// </summary>
    /// <param name="price"></param>
    public delegate void OperationPriceChanged(double price);

    /// <summary>
    /// 委托手数变化委托
    /// </summary>
    /// <param name="maxLots"></param>
    public delegate void MaxOrderLotsChanged(int maxLots);

    /// <summary>
    /// 行情权限检测（用于判定外盘、黄金等校验是否有权限）
    /// </summary>
    /// <param name="Market">市场</param>
    /// <param name="isRight">是否有权限</param>
    public delegate void MarketCheckedHandle(string Market, bool isRight);
    #endregion

}
