/*
 * Defines the coded values used by this namespace as enums. All but one are stored in a single
 * byte, so each value converts directly to and from a one-byte field. Several sets reuse the same
 * numbers for parallel meanings, so a value can be cast from one set to another. Only
 * EnumResumeType has a member equal to zero. In every other enum, default(T) and any
 * zero-initialised field hold an unnamed value rather than a listed member.
 */
using System;

namespace Femas
{
    ///<summary>
    ///组合合约类型
    ///</summary>
    [Serializable]
    public enum EnumArbiTypeType : byte
    {
        /// <summary>
        /// Values run consecutively from 48 to 57, then jump to 97 through 103. EnumCombTypeType
        /// repeats all seventeen of these names and numbers exactly, so a cast between the two
        /// enums keeps the member name for every value here.
        /// </summary>
        Basic = 48,//48
        SP = 49,//49
        SPC = 50,//50
        SPX = 51,//51
        Combo = 52,//52
        Strip = 53,//53
        Exec = 54,//54
        Both = 55,//55
        Swap = 56,//56
        Other = 57,//57
        BUL = 97,//97
        BER = 98,//98
        BLT = 99,//99
        BRT = 100,//100
        STD = 101,//101
        STG = 102,//102
        PRT = 103,//103
    }

    ///<summary>
    ///组合类型
    ///</summary>
    [Serializable]
    public enum EnumCombTypeType : byte
    {
        /// <summary>
        /// This enum shares Basic through PRT with EnumArbiTypeType and extends the upper run to
        /// 117. Casting any value from 104 upward into EnumArbiTypeType yields an unnamed value.
        /// </summary>
        Basic = 48,//48
        SP = 49,//49
        SPC = 50,//50
        SPX = 51,//51
        Combo = 52,//52
        Strip = 53,//53
        Exec = 54,//54
        Both = 55,//55
        Swap = 56,//56
        Other = 57,//57
        BUL = 97,//97
        BER = 98,//98
        BLT = 99,//99
        BRT = 100,//100
        STD = 101,//101
        STG = 102,//102
        PRT = 103,//103
        /// <summary>
        /// From here the upper run continues without gaps, so every number from 97 to 117 is a
        /// named member of this enum.
        /// </summary>
        DS = 104,//104
        BVS = 105,//105
        SVS = 106,//106
        CS = 107,//107
        CSO = 108,//108
        CBO = 109,//109
        STR = 110,//110
        BUCS = 111,//111
        BEPS = 112,//112
        BUPS = 113,//113
        BECS = 114,//114
        CC = 115,//115
        SSC = 116,//116
        DSO = 117,//117
    }

    ///<summary>
    ///合约交易状态
    ///</summary>
    [Serializable]
    public enum EnumInstrumentStatusType : byte
    {
        /// <summary>
        /// These are eight consecutive values from 48 to 55. Unknown is an ordinary member with the
        /// highest number, so numeric comparisons place it after Closed.
        /// </summary>
        BeforeTrading = 48,//48
        NoTrading = 49,//49
        Continous = 50,//50
        AuctionOrdering = 51,//51
        AuctionBalance = 52,//52
        AuctionMatch = 53,//53
        Closed = 54,//54
        Unknown = 55,//55
    }

    ///<summary>
    ///用户类型
    ///</summary>
    [Serializable]
    public enum EnumUserTypeType : byte
    {
        /// <summary>
        /// Numbering starts at 49. The number 48, which many other sets use for their first member,
        /// is not defined here, so Enum.IsDefined returns false for it.
        /// </summary>
        Person = 49,//49
        Business = 50,//50
        Manager = 51,//51
        SpecialBusiness = 52,//52
        AssesManage = 53,//53
    }

    ///<summary>
    ///期权类型
    ///</summary>
    [Serializable]
    public enum EnumOptionsTypeType : byte
    {
        /// <summary>
        /// ALL takes 57 after a gap from 51 to 56. The same number is ALL in EnumDirectionType,
        /// EnumOffsetFlagType and EnumProductClassType, and AllValue in EnumHedgeFlagType.
        /// </summary>
        NotOptions = 48,//48
        CallOptions = 49,//49
        PutOptions = 50,//50
        ALL = 57,//57
    }

    ///<summary>
    ///产品分类
    ///</summary>
    [Serializable]
    public enum EnumProductClassType : byte
    {
        /// <summary>
        /// Declaration order differs from numeric order: Unknown is 122 but is listed before ALL at
        /// 57. Enum.GetValues returns members sorted by value, so it yields ALL before Unknown.
        /// </summary>
        Futures = 49,//49
        Options = 50,//50
        FuturCombination = 51,//51
        Spot = 52,//52
        EFP = 53,//53
        OptiCombination = 54,//54
        TAS = 55,//55
        Unknown = 122,//122
        ALL = 57,//57
    }

    ///<summary>
    ///风险通知方式
    ///</summary>
    [Serializable]
    public enum EnumRiskNotifyWayType : byte
    {
        SystemNotify = 48,//48
        ShortMessage = 49,//49
        Email = 50,//50
    }

    ///<summary>
    ///有效标志
    ///</summary>
    [Serializable]
    public enum EnumAvailabilityFlagTypeType : byte
    {
        Invalid = 48,//48
        Valid = 49,//49
        Repeal = 50,//50
    }

    ///<summary>
    ///强平原因
    ///</summary>
    [Serializable]
    public enum EnumForceCloseReasonType : byte
    {
        /// <summary>
        /// These are nine consecutive values from 48 to 56. The not-forced case is 48 rather than
        /// zero, so a zero byte read into this type is not NotForceClose.
        /// </summary>
        NotForceClose = 48,//48
        LackDeposit = 49,//49
        ClientOverPositionLimit = 50,//50
        MemberOverPositionLimit = 51,//51
        NotMultiple = 52,//52
        Violation = 53,//53
        Other = 54,//54
        PersonDeliv = 55,//55
        HedgeOverPositionLimit = 56,//56
    }

    ///<summary>
    ///成交类型
    ///</summary>
    [Serializable]
    public enum EnumTradeTypeType : byte
    {
        Common = 48,//48
        OptionsExecution = 49,//49
        OTC = 50,//50
        EFP = 51,//51
        CombinationDerived = 52,//52
        ForceLower = 53,//53
    }

    ///<summary>
    ///通知范围
    ///</summary>
    [Serializable]
    public enum EnumNotifyRangeType : byte
    {
        All = 48,//48
        Group = 49,//49
        Individual = 50,//50
    }

    ///<summary>
    ///同步来源
    ///</summary>
    [Serializable]
    public enum EnumTradeSyncSourceType : byte
    {
        /// <summary>
        /// Numbering begins at 49, so 48 is not a member of this set.
        /// </summary>
        Terminal = 49,//49
        Second = 50,//50
        Bank = 51,//51
        Settle = 52,//52
    }

    ///<summary>
    ///布尔标志
    ///</summary>
    [Serializable]
    public enum EnumBoolFlagType : byte
    {
        /// <summary>
        /// False and True are 48 and 49, not 0 and 1. Casting the integers 0 or 1 to this type
        /// therefore gives unnamed values. EnumCharBoolType uses the same two numbers, so a value
        /// cast between the two enums keeps its meaning.
        /// </summary>
        False = 48,//48
        True = 49,//49
    }

    ///<summary>
    ///风险状态
    ///</summary>
    [Serializable]
    public enum EnumRiskStatusType : byte
    {
        Normal = 48,//48
        Warning = 49,//49
        CallMargin = 50,//50
        ForceClose = 51,//51
        CreditMargin = 52,//52
        Exception = 53,//53
    }

    ///<summary>
    ///申报类别
    ///</summary>
    [Serializable]
    public enum EnumOrderTypeType : byte
    {
        Common = 48,//48
        OptExec = 49,//49
        OptAbandon = 50,//50
        OTCDerived = 51,//51
        EFPDerived = 52,//52
    }

    ///<summary>
    ///货币类型
    ///</summary>
    [Serializable]
    public enum EnumCurrencyType : byte
    {
        /// <summary>
        /// There are only two members, 49 and 50. Any other byte stored in this type keeps its
        /// number, and ToString prints that number instead of a name.
        /// </summary>
        RMB = 49,//49
        UDOLLAR = 50,//50
    }

    ///<summary>
    ///风险级别
    ///</summary>
    [Serializable]
    public enum EnumRiskWarningTypeType : byte
    {
        Prompt = 48,//48
        Warning = 49,//49
    }

    ///<summary>
    ///买卖方向
    ///</summary>
    [Serializable]
    public enum EnumDirectionType : byte
    {
        /// <summary>
        /// Buy and Sell are adjacent at 48 and 49. ALL at 57 leaves 50 through 56 undefined.
        /// </summary>
        Buy = 48,//48
        Sell = 49,//49
        ALL = 57,//57
    }

    ///<summary>
    ///开销户类型
    ///</summary>
    [Serializable]
    public enum EnumOpenOrDestroyTypeType : byte
    {
        Open = 48,//48
        Destroy = 49,//49
    }

    ///<summary>
    ///报单价格条件
    ///</summary>
    [Serializable]
    public enum EnumOrderPriceTypeType : byte
    {
        /// <summary>
        /// These are eight consecutive values from 49 to 56, and no member uses 48.
        /// </summary>
        AnyPrice = 49,//49
        LimitPrice = 50,//50
        BestPrice = 51,//51
        FiveLevelPrice = 52,//52
        StopLosPrice = 53,//53
        StopProfitPrice = 54,//54
        LimitStopLosPrice = 55,//55
        LimitStopProfitPrice = 56,//56
    }

    ///<summary>
    ///有效期类型
    ///</summary>
    [Serializable]
    public enum EnumTimeConditionType : byte
    {
        /// <summary>
        /// These are six consecutive values from 49 to 54, starting at 49 rather than 48.
        /// </summary>
        IOC = 49,//49
        GFS = 50,//50
        GFD = 51,//51
        GTD = 52,//52
        GTC = 53,//53
        GFA = 54,//54
    }

    ///<summary>
    ///执行结果
    ///</summary>
    [Serializable]
    public enum EnumExecResultType : byte
    {
        /// <summary>
        /// Members are declared out of numeric order, and 53 is skipped between NoClient and
        /// NoInstrument. Enum.IsDefined is false for 53, and numeric comparisons do not follow
        /// declaration order. OK at 48 is the lowest value and NoExec at 110 the highest.
        /// </summary>
        NoExec = 110,//110
        Canceled = 99,//99
        OK = 48,//48
        NoPosition = 49,//49
        NoDeposit = 50,//50
        NoParticipant = 51,//51
        NoClient = 52,//52
        NoInstrument = 54,//54
        NoRight = 55,//55
        InvalidVolume = 56,//56
        NoEnoughHistoryTrade = 57,//57
        Unknown = 97,//97
    }

    ///<summary>
    ///提交状态
    ///</summary>
    [Serializable]
    public enum EnumSubmitStatusType : byte
    {
        InsertSubmitted = 48,//48
        CancelSubmitted = 49,//49
        ModifySubmitted = 50,//50
        Accepted = 51,//51
        InsertRejected = 52,//52
        CancelRejected = 53,//53
        ModifyRejected = 54,//54
    }

    ///<summary>
    ///预埋单状态
    ///</summary>
    [Serializable]
    public enum EnumParkedOrderStatusType : byte
    {
        /// <summary>
        /// The names and numbers are identical to EnumConditionalOrderStatusType, so a value cast
        /// between the two keeps its member name. Unknown at 52 sits between Canceled and
        /// TriggeredSubmitted rather than at either end.
        /// </summary>
        TriggeredSubmitting = 48,//48
        FemasAccepted = 49,//49
        OrderFailed = 50,//50
        Canceled = 51,//51
        Unknown = 52,//52
        TriggeredSubmitted = 53,//53
        TriggeredFailed = 54,//54
    }

    ///<summary>
    ///申报来源
    ///</summary>
    [Serializable]
    public enum EnumOrderSourceType : byte
    {
        Participant = 48,//48
        Administrator = 49,//49
        QuoteSplit = 50,//50
        ForceLower = 51,//51
        Parked = 52,//52
        Conditional = 53,//53
    }

    ///<summary>
    ///条件单状态
    ///</summary>
    [Serializable]
    public enum EnumConditionalOrderStatusType : byte
    {
        /// <summary>
        /// This enum mirrors EnumParkedOrderStatusType value for value.
        /// </summary>
        TriggeredSubmitting = 48,//48
        FemasAccepted = 49,//49
        OrderFailed = 50,//50
        Canceled = 51,//51
        Unknown = 52,//52
        TriggeredSubmitted = 53,//53
        TriggeredFailed = 54,//54
    }

    ///<summary>
    ///申报状态
    ///</summary>
    [Serializable]
    public enum EnumOrderStatusType : byte
    {
        /// <summary>
        /// These are eight consecutive values from 48 to 55, with AllTraded as the lowest.
        /// </summary>
        AllTraded = 48,//48
        PartTradedQueueing = 49,//49
        PartTradedNotQueueing = 50,//50
        NoTradeQueueing = 51,//51
        NoTradeNotQueueing = 52,//52
        Canceled = 53,//53
        AcceptedNoReply = 54,//54
        TimeOut = 55,//55
    }

    ///<summary>
    ///冻结动作
    ///</summary>
    [Serializable]
    public enum EnumFrozenActionType : byte
    {
        Frozen = 48,//48
        UnFrozen = 49,//49
    }

    ///<summary>
    ///交割类型
    ///</summary>
    [Serializable]
    public enum EnumDeliveryFlagType : byte
    {
        /// <summary>
        /// EnumSelfCloseFlagType reuses 49 through 53 with the same names but has no 48. Casting
        /// ExecOpen into that type gives an unnamed value.
        /// </summary>
        ExecOpen = 48,//48
        Delivery = 49,//49
        OptDelivery = 50,//50
        OptHold = 51,//51
        SellDelivery = 52,//52
        SellNoDelivery = 53,//53
    }

    ///<summary>
    ///出入金方向
    ///</summary>
    [Serializable]
    public enum EnumAccountDirectionType : byte
    {
        /// <summary>
        /// These four names and numbers match the first four members of EnumTransferEventType,
        /// which adds further states at 53 to 55.
        /// </summary>
        In = 49,//49
        Out = 50,//50
        InReserval = 51,//51
        OutReserval = 52,//52
    }

    ///<summary>
    ///报价状态
    ///</summary>
    [Serializable]
    public enum EnumQuoteStatusType : byte
    {
        InitedInFEMAS = 48,//48
        AcceptedInTradingSystem = 49,//49
        CanceledSingleLeg = 50,//50
        CanceledAll = 51,//51
        TradedSingleLeg = 52,//52
        TradedAll = 53,//53
        ErrorQuoteAction = 54,//54
    }

    ///<summary>
    ///密码类型
    ///</summary>
    [Serializable]
    public enum EnumPasswordTypeType : byte
    {
        Trade = 48,//48
        Account = 49,//49
        Delegate = 50,//50
    }

    ///<summary>
    ///质押操作类型
    ///</summary>
    [Serializable]
    public enum EnumPledgeActionTypeType : byte
    {
        Pledge = 48,//48
        UnPledge = 49,//49
    }

    ///<summary>
    ///管理报单命令标志
    ///</summary>
    [Serializable]
    public enum EnumAdminOrderCommandFlagType : byte
    {
        /// <summary>
        /// Numbering starts at 49, so 48 is undefined in this set.
        /// </summary>
        InvalidPositionForceClose = 49,//49
        InitCreditLimit = 50,//50
        AlterCreditLimit = 51,//51
        CancelCreditLimit = 52,//52
    }

    ///<summary>
    ///客户交易权限
    ///</summary>
    [Serializable]
    public enum EnumTradingRightType : byte
    {
        Allow = 48,//48
        CloseOnly = 49,//49
        Forbidden = 50,//50
    }

    ///<summary>
    ///持仓类型
    ///</summary>
    [Serializable]
    public enum EnumPositionTypeType : byte
    {
        Net = 49,//49
        Gross = 50,//50
    }

    ///<summary>
    ///投资者类型
    ///</summary>
    [Serializable]
    public enum EnumInvestorTypeType : byte
    {
        Domestic = 48,//48
        DomesticAgancyAbroad = 49,//49
        AbroadSpeBrokerPart = 50,//50
        AbroadAgencyIntroduce = 51,//51
        AbroadAgencyRepresent = 52,//52
        AbroadSpeNotBroker = 53,//53
    }

    ///<summary>
    ///开平标志
    ///</summary>
    [Serializable]
    public enum EnumOffsetFlagType : byte
    {
        /// <summary>
        /// Seven consecutive values run from 48 to 54, and ALL is 57, so 55 and 56 are undefined.
        /// </summary>
        Open = 48,//48
        Close = 49,//49
        ForceClose = 50,//50
        CloseToday = 51,//51
        CloseYesterday = 52,//52
        CombOpenClose = 53,//53
        CombCloseOpen = 54,//54
        ALL = 57,//57
    }

    ///<summary>
    ///系统状态
    ///</summary>
    [Serializable]
    public enum EnumSystemStatusType : byte
    {
        DbOperational = 48,//48
        DbBeginImporting = 49,//49
        SyncDataReady = 50,//50
        DataSyncing = 51,//51
        DataSynced = 52,//52
        InstrumentTradingDayDown = 53,//53
        TradingDayOver = 54,//54
    }

    ///<summary>
    ///银行账户类型
    ///</summary>
    [Serializable]
    public enum EnumBankAccType : byte
    {
        /// <summary>
        /// The same three names and numbers appear in EnumFutureAccType, so a cast between the two
        /// keeps the member name.
        /// </summary>
        BankBook = 48,//48
        SavingCard = 49,//49
        CreditCard = 50,//50
    }

    ///<summary>
    ///产品类型
    ///</summary>
    [Serializable]
    public enum EnumProductTypeType : byte
    {
        Common = 48,//48
        Specail = 49,//49
    }

    ///<summary>
    ///授权功能集
    ///</summary>
    [Serializable]
    public enum EnumGrantFuncSetType : byte
    {
        Trading = 48,//48
        CloseOnly = 49,//49
        CanotTrade = 50,//50
    }

    ///<summary>
    ///冻结原因
    ///</summary>
    [Serializable]
    public enum EnumFrozenReasonType : byte
    {
        Pledge = 48,//48
        BuyWhRcpt = 49,//49
    }

    ///<summary>
    ///组合操作状态
    ///</summary>
    [Serializable]
    public enum EnumCombActionStatusType : byte
    {
        /// <summary>
        /// Numbering starts at 49. The four states occupy 49 to 52, and 48 is not a member.
        /// </summary>
        Submitted = 49,//49
        Accepted = 50,//50
        Rejected = 51,//51
        Canceled = 52,//52
    }

    ///<summary>
    ///通知来源
    ///</summary>
    [Serializable]
    public enum EnumNotifySourceType : byte
    {
        Risk = 48,//48
        SystemGen = 49,//49
        Manual = 50,//50
    }

    ///<summary>
    ///触发条件
    ///</summary>
    [Serializable]
    public enum EnumContingentConditionTypeType : byte
    {
        /// <summary>
        /// Numbering starts at 53 and has gaps. After 57 it resumes at 65, skipping 58 to 64, and
        /// 71 is skipped between BidPriceLesserThanStopPrice and BidPriceLesserEqualStopPrice.
        /// Numbers in those gaps are not defined members.
        /// </summary>
        LastPriceGreaterThanStopPrice = 53,//53
        LastPriceGreaterEqualStopPrice = 54,//54
        LastPriceLesserThanStopPrice = 55,//55
        LastPriceLesserEqualStopPrice = 56,//56
        AskPriceGreaterThanStopPrice = 57,//57
        AskPriceGreaterEqualStopPrice = 65,//65
        AskPriceLesserThanStopPrice = 66,//66
        AskPriceLesserEqualStopPrice = 67,//67
        BidPriceGreaterThanStopPrice = 68,//68
        BidPriceGreaterEqualStopPrice = 69,//69
        BidPriceLesserThanStopPrice = 70,//70
        BidPriceLesserEqualStopPrice = 72,//72
    }

    ///<summary>
    ///客户保证金组合类型
    ///</summary>
    [Serializable]
    public enum EnumClientMarginCombTypeType : byte
    {
        /// <summary>
        /// These are six consecutive values from 48 to 53.
        /// </summary>
        SingleLeg = 48,//48
        BigLeg = 49,//49
        StrategyManual = 50,//50
        StrategyAuto = 51,//51
        StrategyBigLegManual = 52,//52
        StrategyBigLegAuto = 53,//53
    }

    ///<summary>
    ///银行账号类型
    ///</summary>
    [Serializable]
    public enum EnumFutureAccType : byte
    {
        /// <summary>
        /// This enum matches EnumBankAccType value for value.
        /// </summary>
        BankBook = 48,//48
        SavingCard = 49,//49
        CreditCard = 50,//50
    }

    ///<summary>
    ///成交量类型
    ///</summary>
    [Serializable]
    public enum EnumVolumeConditionType : byte
    {
        AV = 49,//49
        MV = 50,//50
        CV = 51,//51
    }

    ///<summary>
    ///转账事件类型
    ///</summary>
    [Serializable]
    public enum EnumTransferEventType : byte
    {
        In = 49,//49
        Out = 50,//50
        InReserval = 51,//51
        OutReserval = 52,//52
        /// <summary>
        /// PreOut, PreOutSuccess and PreOutFailed take 53 to 55, numbers that
        /// EnumAccountDirectionType does not define. Casting them there yields unnamed values.
        /// </summary>
        PreOut = 53,//53
        PreOutSuccess = 54,//54
        PreOutFailed = 55,//55
    }

    ///<summary>
    ///操作标志
    ///</summary>
    [Serializable]
    public enum EnumActionFlagType : byte
    {
        Delete = 48,//48
        Suspend = 49,//49
        Active = 50,//50
        Modify = 51,//51
    }

    ///<summary>
    ///持仓组合类型
    ///</summary>
    [Serializable]
    public enum EnumPosLegCombTypeType : byte
    {
        Leg = 48,//48
        Comb = 49,//49
        Offset = 50,//50
    }

    ///<summary>
    ///激活状态
    ///</summary>
    [Serializable]
    public enum EnumIsActiveType : byte
    {
        NoActive = 48,//48
        Active = 49,//49
        Committing = 50,//50
        Updating = 51,//51
    }

    ///<summary>
    ///流重传方式
    ///</summary>
    [Serializable]
    public enum EnumResumeType : int
    {
        /// <summary>
        /// This is the only set backed by int and the only one starting at 0. Because of that,
        /// default(EnumResumeType) and any zero-initialised field equal RESTART, and each value
        /// occupies four bytes rather than one.
        /// </summary>
        RESTART = 0,//0 
        RESUME = 1,//1 
        QUICK = 2,//2 
    }

    ///<summary>
    ///交割类型
    ///</summary>
    [Serializable]
    public enum EnumSelfCloseFlagType : byte
    {
        /// <summary>
        /// Numbering begins at 49, so unlike EnumDeliveryFlagType this set has no member for 48.
        /// </summary>
        Delivery = 49,//49
        OptDelivery = 50,//50
        OptHold = 51,//51
        SellDelivery = 52,//52
        SellNoDelivery = 53,//53
    }

    ///<summary>
    ///客户类型
    ///</summary>
    [Serializable]
    public enum EnumCustTypeType : byte
    {
        Person = 48,//48
        Institution = 49,//49
    }

    ///<summary>
    ///结算类型
    ///</summary>
    [Serializable]
    public enum EnumSettlementTypeType : byte
    {
        Day = 49,//49
        Month = 50,//50
        Interval = 51,//51
    }

    ///<summary>
    ///应用程序类型
    ///</summary>
    [Serializable]
    public enum EnumDSAppIDTypeType : byte
    {
        /// <summary>
        /// The four members take 49 to 52, and 48 is not defined.
        /// </summary>
        PC = 49,//49
        App = 50,//50
        ProxyNoOperator = 51,//51
        ProxyOperator = 52,//52
    }

    ///<summary>
    ///重发类型
    ///</summary>
    [Serializable]
    public enum EnumReSendType : byte
    {
        Once = 48,//48
        Cycle = 49,//49
        Done = 50,//50
    }

    ///<summary>
    ///组合方向
    ///</summary>
    [Serializable]
    public enum EnumCombDirectionType : byte
    {
        Combine = 48,//48
        UnCombine = 49,//49
    }

    ///<summary>
    ///证件类型
    ///</summary>
    [Serializable]
    public enum EnumIdCardTypeType : byte
    {
        /// <summary>
        /// Values run from 48 to 57, then jump to 65 for TaxNo and to 120 for OtherCard. The
        /// numbers 58 to 64 and 66 to 119 are undefined.
        /// </summary>
        EID = 48,//48
        IDCard = 49,//49
        OfficerIDCard = 50,//50
        PoliceIDCard = 51,//51
        SoldierIDCard = 52,//52
        HouseholdRegister = 53,//53
        Passport = 54,//54
        TaiwanCompatriotIDCard = 55,//55
        HomeComingCard = 56,//56
        LicenseNo = 57,//57
        TaxNo = 65,//65
        OtherCard = 120,//120
    }

    ///<summary>
    ///账户交易状态
    ///</summary>
    [Serializable]
    public enum EnumAccountTradingStatusType : byte
    {
        /// <summary>
        /// Normal is the only member. Any other byte cast to this type is unnamed, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        Normal = 48,//48
    }

    ///<summary>
    ///账户资金状态
    ///</summary>
    [Serializable]
    public enum EnumAccountMoneyStatusType : byte
    {
        /// <summary>
        /// As in EnumAccountTradingStatusType, Normal is the single member and is 48.
        /// </summary>
        Normal = 48,//48
    }

    ///<summary>
    ///二次认证类型
    ///</summary>
    [Serializable]
    public enum EnumAuthenticate2TypeType : byte
    {
        Blank = 48,//48
        ShortMessage = 49,//49
        DynamicToken = 50,//50
        GraphicVerificationCode = 51,//51
    }

    ///<summary>
    ///字符布尔类型
    ///</summary>
    [Serializable]
    public enum EnumCharBoolType : byte
    {
        /// <summary>
        /// These are the same numbers as EnumBoolFlagType under different names.
        /// </summary>
        CBFalse = 48,//48
        CBTrue = 49,//49
    }

    ///<summary>
    ///首次登录标志
    ///</summary>
    [Serializable]
    public enum EnumFirstLoginFlagType : byte
    {
        /// <summary>
        /// YES is declared before NO even though it has the larger number. NO is 48 and YES is 49,
        /// so declaration order is not value order.
        /// </summary>
        YES = 49,//49
        NO = 48,//48
    }

    ///<summary>
    ///投机套保标志
    ///</summary>
    [Serializable]
    public enum EnumHedgeFlagType : byte
    {
        /// <summary>
        /// Six consecutive values run from 49 to 54, and AllValue is 57, leaving 48, 55 and 56
        /// undefined.
        /// </summary>
        Speculation = 49,//49
        Arbitrage = 50,//50
        Hedge = 51,//51
        MarketMaker = 52,//52
        SpecHedge = 53,//53
        HedgeSpec = 54,//54
        AllValue = 57,//57
    }

    ///<summary>
    ///昨仓类型
    ///</summary>
    [Serializable]
    public enum EnumYestPosType : byte
    {
        /// <summary>
        /// Here ALL takes the lowest number, 48, unlike the sets where ALL is 57.
        /// </summary>
        ALL = 48,//48
        YESTODAY = 49,//49
        TODAY = 50,//50
    }
}
