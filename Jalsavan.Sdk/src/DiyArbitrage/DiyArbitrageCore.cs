using Flight.Base;
using Privotec.Core;

namespace Jalsavan.Sdk.DiyArbitrage;

/// <summary>
/// 单腿信息
/// </summary>
public class DiyLeg
{
    /// <summary>
    /// 市场ID，使用字符串类型避免K模样时找不到市场类型
    /// </summary>
    public string          MarketStr { get; set; }

    /// <summary>
    /// 品种代码
    /// </summary>
    public string          CodeStr   { get; set; }

    /// <summary>
    /// 品种显示值
    /// </summary>
    public string DisplayStr { get; set; }

    /// <summary>
    /// 获取品种对象
    /// </summary>
    /// <returns></returns>
    public Security GetSecurity()
    {
        return new Security(MarketStr, CodeStr);
    }

    /// <summary>
    /// 构造
    /// </summary>
    public DiyLeg()
    {

    }

    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="market"></param>
    /// <param name="code"></param>
    public DiyLeg(string market, string code)
    {
        MarketStr = market;
        CodeStr = code;
    }

    #region Equals
    /// <summary>
    /// 重写Equals
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
        if (obj == null) return false;

        DiyLeg c = obj as DiyLeg;
        if (c == null)
        {
            return false;
        }
        else
        {
            return MarketStr == c.MarketStr && CodeStr == c.CodeStr;
        }
    }

    /// <summary>
    /// 重写GetHashCode
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
        return (MarketStr.GetHashCode() + CodeStr.GetHashCode());
    }

    /// <summary>
    /// 重载操作符 ==
    /// </summary>
    /// <param name="lhs"></param>
    /// <param name="rhs"></param>
    /// <returns></returns>
    public static bool operator == (DiyLeg lhs, DiyLeg rhs)
    {
        if ((System.Object)lhs == (System.Object)rhs)
        {
            return true;
        }
        if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        return (lhs.MarketStr == rhs.MarketStr && lhs.CodeStr == rhs.CodeStr);
    }

    /// <summary>
    /// 重载操作符 !=
    /// </summary>
    /// <param name="lhs"></param>
    /// <param name="rhs"></param>
    /// <returns></returns>
    public static bool operator != (DiyLeg lhs, DiyLeg rhs)
    {
        return !(lhs == rhs);
    }
    #endregion
}

/// <summary>
/// 口诀相关计算结果
/// </summary>
public class CalculateResult
{
    /// <summary>
    /// 当前口诀状态
    /// </summary>
    public CalculateStatus Status { get; set; }

    /// <summary>
    /// 通知进度值：0~100
    /// </summary>
    public double ProgressValue { get; set; }
}

/// <summary>
/// 自定义下单参数
/// </summary>
public class DiyArbitrageLegArg
{
    /// <summary>
    /// 套利品种信息
    /// </summary>
    public DiyLeg Leg { get; set; }
    /// <summary>
    /// 下单方向
    /// </summary>
    public OrderSide OrderSide { get; set; }
    /// <summary>
    /// 下单量
    /// </summary>
    public int Quantity { get; set; }
    /// <summary>
    /// 已委托单量
    /// </summary>
    public int TotalOrdered { get; set; }
    /// <summary>
    /// 成交单量
    /// </summary>
    public int TotalFilled { get; set; }
    /// <summary>
    /// 开平：OPEN/CLOSE/CLOSE_TODAY/CLOSE_YESTERDAY
    /// </summary>
    public Offset Offset { get; set; }
    /// <summary>
    /// 投保：投机/套保，股票默认投机
    /// </summary>
    public HedgeFlag HedgeFlag { get; set; }
    /// <summary>
    /// 策略类型：期货指令下单，股票指令无作用
    /// </summary>
    public OrderCommand OrderCommand { get; set; }
    /// <summary>
    /// 是否是合成腿
    /// </summary>
    public bool IsCalculate { get; set; }
    /// <summary>
    /// 是否是主动腿
    /// </summary>
    public bool IsInitiative { get; set; }
}

/// <summary>
/// 操作项基础数据
/// </summary>
public class ExpItemInfo
{
    /// <summary>
    /// 操作项类型
    /// </summary>
    public ExpItemType ItemType { get; set; }
    /// <summary>
    /// 品种信息
    /// </summary>
    public Security Security { get; set; }
    /// <summary>
    /// 内容 品种代码或者运算符
    /// </summary>
    public string Content { get; set; }
}
