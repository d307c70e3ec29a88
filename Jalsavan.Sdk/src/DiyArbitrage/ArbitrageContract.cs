/*
 * Holds a user-defined arbitrage contract and the argument object used to add one, together with
 * the order settings that drive its legs. ArbitrageContract takes its identity from Code alone:
 * Equals, GetHashCode and both operators compare only that string, so contracts match in
 * collections no matter what else differs. CopyTradeArgs moves only the trade settings from
 * another contract into this one and builds new leg objects instead of sharing the source's.
 * GetOrderedList turns the leg list into the sequence of legs to send. ArbitrageContractComparer
 * orders contracts by their CreateTime text.
 */
using Flight.Base;
using nsPrivotecGridSheetLib.Utility;
using Org.BouncyCastle.Utilities;
using System;
using System.Linq;

namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// 添加口诀信息
    /// </summary>
    public class AddArbitrageContractArg
    {
        /// <summary>
        /// 前缀口诀
        /// </summary>
        public string PrefixExpression { get; set; }
        /// <summary>
        /// 口诀名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 价格小数点位数
        /// </summary>
        public uint Digits { get; set; }
        /// <summary>
        /// 策略类型
        /// </summary>
        public ArbitrageTradeStrategy Strategy { get; set; }
        /// <summary>
        /// 条件委托主动腿
        /// </summary>
        public DiyLeg InitiativeLeg { get; set; }
        /// <summary>
        /// 是否开启风控设置
        /// </summary>
        public bool IsRiskManagementOpen { get; set; }

        /// <summary>
        /// 自定义下单方式：全部腿下单方式
        /// </summary>
        public OrderType AllOrderType { get; set; } = OrderType.Limit;
        /// <summary>
        /// 自定义下单方式：主动腿下单方式
        /// </summary>
        public OrderType InitiativeOrderType { get; set; } = OrderType.Limit;
        /// <summary>
        /// 自定义下单方式：主动腿跟价方式
        /// </summary>
        public InitiativeFollowType InitiativeFollowType { get; set; } = InitiativeFollowType.PartialFillNoFollow;
        /// <summary>
        /// 自定义下单方式：从动腿跟价方式
        /// </summary>
        public UnInitiativeFollowType UnInitiativeFollowType { get; set; } = UnInitiativeFollowType.Follow;
        /// <summary>
        /// 自定义下单方式：跟价档数
        /// </summary>
        public int FollowTickAmount { get; set; } = 1;
        /// <summary>
        /// 自定义下单方式：追单次数
        /// </summary>
        public int FollowCount { get; set; } = 10;
        /// <summary>
        /// 自定义下单参数集合
        /// </summary>
        public System.Collections.Generic.List<DiyArbitrageLegArg> SendOrderArgList { get; set; }
    }

    /// <summary>
    /// 自定义口诀合约类
    /// </summary>
    public class ArbitrageContract
    {
        /// <summary>
        /// 口诀名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The sole identity of the contract. Two instances with the same Code are equal and hash
        /// alike even if Name or legs differ, and two instances whose Code is null are also equal.
        /// </summary>
        public string Code { get; set; }
        public string Detail { get; set; }
        /// <summary>
        /// Kept as text. ArbitrageContractComparer only understands the "yyyy-MM-dd HH:mm:ss"
        /// layout and sorts any other value ahead of parsable ones.
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 价格小数点位数
        /// </summary>
        public uint Digits { get; set; }
        /// <summary>
        /// 条件委托主动腿
        /// </summary>
        public DiyLeg InitiativeLeg { get; set; }
        /// <summary>
        /// 是否开启风控设置
        /// </summary>
        public bool IsRiskManagementOpen { get; set; }
        /// <summary>
        /// 策略类型
        /// </summary>
        public ArbitrageTradeStrategy TradeStrategy { get; set; } = ArbitrageTradeStrategy.Concurrent;

        /// <summary>
        /// 自定义下单方式：全部腿下单方式
        /// </summary>
        public OrderType AllOrderType { get; set; } = OrderType.Limit;
        /// <summary>
        /// 自定义下单方式：主动腿下单方式
        /// </summary>
        public OrderType InitiativeOrderType { get; set; } = OrderType.Limit;
        /// <summary>
        /// 自定义下单方式：主动腿跟价方式
        /// </summary>
        public InitiativeFollowType InitiativeFollowType { get; set; } = InitiativeFollowType.PartialFillNoFollow;
        /// <summary>
        /// 自定义下单方式：从动腿跟价方式
        /// </summary>
        public UnInitiativeFollowType UnInitiativeFollowType { get; set; } = UnInitiativeFollowType.Follow;
        /// <summary>
        /// 自定义下单方式：跟价档数
        /// </summary>
        public int FollowTickAmount { get; set; } = 1;
        /// <summary>
        /// 自定义下单方式：追单次数
        /// </summary>
        public int FollowCount { get; set; } = 10;
        /// <summary>
        /// 自定义下单参数集合
        /// </summary>
        public System.Collections.Generic.List<DiyArbitrageLegArg> SendOrderArgList { get; set; }

        /// <summary>
        /// 拷贝下单参数
        /// </summary>
        /// <param name="srcContract"></param>
        public void CopyTradeArgs(ArbitrageContract srcContract)
        {
            // A null source leaves every property of this contract unchanged.
            if (srcContract == null)
            {
                return;
            }
            // Name, Code, Detail, CreateTime and Digits are not copied, so the target keeps its
            // own identity and display data.
            TradeStrategy = srcContract.TradeStrategy;
            AllOrderType = srcContract.AllOrderType;
            if (srcContract.InitiativeLeg != null)
            {
                // The new DiyLeg carries only MarketStr and CodeStr, so DisplayStr is not copied.
                // When the source has no initiative leg, this contract keeps the one it already
                // had.
                InitiativeLeg = new DiyLeg { MarketStr = srcContract.InitiativeLeg.MarketStr, CodeStr = srcContract.InitiativeLeg.CodeStr };
            }
            InitiativeOrderType = srcContract.InitiativeOrderType;
            InitiativeFollowType = srcContract.InitiativeFollowType;
            UnInitiativeFollowType = srcContract.UnInitiativeFollowType;
            IsRiskManagementOpen = srcContract.IsRiskManagementOpen;
            FollowTickAmount = srcContract.FollowTickAmount;
            FollowCount = srcContract.FollowCount;
            // 下单参数
            if (srcContract.SendOrderArgList != null && srcContract.SendOrderArgList.Any())
            {
                // The list is replaced only when the source has at least one entry. A null or
                // empty source list leaves this contract's own list in place.
                SendOrderArgList = new System.Collections.Generic.List<DiyArbitrageLegArg>();
                foreach (var legArg in srcContract.SendOrderArgList)
                {
                    // Null entries and entries without a leg are skipped, so the copy can hold
                    // fewer legs than the source.
                    if (legArg?.Leg == null)
                    {
                        continue;
                    }
                    // TotalOrdered and TotalFilled are not set, so each copied leg starts with
                    // both counts at zero.
                    DiyArbitrageLegArg legInfo = new DiyArbitrageLegArg
                    {
                        Leg = new DiyLeg(legArg.Leg.MarketStr, legArg.Leg.CodeStr),
                        OrderSide = legArg.OrderSide,
                        Quantity = legArg.Quantity,
                        Offset = legArg.Offset,
                        HedgeFlag = legArg.HedgeFlag,
                        OrderCommand = legArg.OrderCommand,
                        IsCalculate = legArg.IsCalculate,
                        IsInitiative = legArg.IsInitiative
                    };
                    SendOrderArgList.Add(legInfo);
                }
            }
        }

        /// <summary>
        /// 获取排序列表
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<DiyArbitrageLegArg> GetOrderedList()
        {
            if (SendOrderArgList != null)
            {
                // Drops synthetic legs (IsCalculate) and puts initiative legs first. The sort is
                // stable, so the other legs keep their list order. For legs A (IsCalculate), B, C
                // (IsInitiative) and D, the result is C, B, D.
                var list = SendOrderArgList.FindAll(r => !r.IsCalculate).OrderByDescending(r => r.IsInitiative).ToList();
                return list;
            }
            // Without a list an empty list is returned, so callers get a non-null result either
            // way.
            return new System.Collections.Generic.List<DiyArbitrageLegArg>();
        }

        /// <summary>
        /// 重写Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            ArbitrageContract c = obj as ArbitrageContract;
            if (c == null)
            {
                return false;
            }
            else
            {
                // Compares only Code, matching GetHashCode and the == operator.
                return this.Code == c.Code;
            }
        }

        /// <summary>
        /// 重写GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null Code hashes to 0, which stays consistent with Equals treating two null Codes
            // as equal.
            return this.Code == null ? 0 : this.Code.GetHashCode();
        }

        /// <summary>
        /// 重载操作符 ==
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator ==(ArbitrageContract lhs, ArbitrageContract rhs)
        {
            // Casting to object compares references and avoids calling this operator again. It
            // also makes two null operands equal.
            if ((System.Object)lhs == (System.Object)rhs)
            {
                return true;
            }
            // Exactly one operand is null here, since the both-null case returned above.
            if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }
            return (lhs.Code == rhs.Code);
        }

        /// <summary>
        /// 重载操作符 !=
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator !=(ArbitrageContract lhs, ArbitrageContract rhs)
        {
            // Defined through == so the two operators always agree.
            return !(lhs == rhs);
        }
    }

    /// <summary>
    /// 自定义合约列表排序比较器
    /// </summary>
    public class ArbitrageContractComparer : System.Collections.Generic.IComparer<ArbitrageContract>
    {
        /// <summary>
        /// 比较方法
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(ArbitrageContract x, ArbitrageContract y)
        {
            // The non-short-circuit & makes TryParseExact run in every case, which keeps time1
            // definitely assigned for the compare at the end. A value fails if it is empty or not
            // in the exact format under the current culture.
            bool valid1 = !string.IsNullOrEmpty(x.CreateTime) & DateTime.TryParseExact(x.CreateTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out var time1);
            bool valid2 = !string.IsNullOrEmpty(y.CreateTime) & DateTime.TryParseExact(y.CreateTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out var time2);
            if (!valid1 || !valid2)
            {
                // If both values are unparsable the result is 0. If only x fails it is -1, and if
                // only y fails it is 1, so contracts without a valid time sort before dated ones.
                return valid1 == valid2 ? 0 : (valid1 ? 1 : -1);
            }
            // When both values parse, contracts sort by ascending time, earliest first.
            return DateTime.Compare(time1, time2);
        }
    }
}
