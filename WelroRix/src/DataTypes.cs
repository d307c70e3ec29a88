/*
 * Maps each one-character code the trading interface uses to a named constant, with one
 * byte-backed enum per kind of field. Every member's value is the character's code, so 48 is '0',
 * 49 is '1', 65 is 'A' and 97 is 'a'. Because each enum is backed by byte, a code read from a
 * single-character field can be cast straight to its enum and back. For example,
 * (EnumDirectionType)(byte)'1' gives Sell. The enums hold no state and do not depend on each
 * other. Sets that share member names often use different codes, so converting between them has to
 * go by name rather than by casting the byte.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
namespace WelroRix
{
#if WELRORIX_UNBUILT_COPY
	/// <summary>
	/// Codes run '0' to '3' in declaration order, so comparing values matches the listing order.
	/// default(EnumAMLCheckStatusType) is 0, not Init (48), so a field that was never set holds no
	/// named member.
	/// </summary>
	public enum EnumAMLCheckStatusType : byte
	{
		Init = 48,
		Checking = 49,
		Checked = 50,
		RefuseReport = 51
	}
#endif

	public enum EnumAMLGenStatusType : byte
	{
		Program = 48,
		HandWork = 49
	}

	public enum EnumAccountSettlementParamIDType : byte
	{
		BaseMargin = 49,
		LowestInterest = 50
	}

	public enum EnumAccountSourceTypeType : byte
	{
		FBTransfer = 48,
		ManualEntry = 49
	}

	/// <summary>
	/// Delete is '0' and Modify is '3', and '1' and '2' have no member. A byte such as 49 cast to
	/// this type is still stored, but Enum.IsDefined returns false and ToString yields "49".
	/// </summary>
	public enum EnumActionFlagType : byte
	{
		Delete = 48,
		Modify = 51
	}

	public enum EnumActionTypeType : byte
	{
		Exec = 49,
		Abandon = 50
	}

	public enum EnumActiveTypeType : byte
	{
		Intraday = 49,
		Long = 50
	}

	public enum EnumAlgoTypeType : byte
	{
		HandlePositionAlgo = 49,
		FindMarginRateAlgo = 50
	}

	public enum EnumAlgorithmType : byte
	{
		All = 49,
		OnlyLost = 50,
		OnlyGain = 51,
		None = 52
	}

	/// <summary>
	/// Enable is '0', Disable is '2' and NoHoldEnable is '3'. '1' is skipped, so a code cannot be
	/// worked out from a member's position.
	/// </summary>
	public enum EnumAllWithoutTradeType : byte
	{
		Enable = 48,
		Disable = 50,
		NoHoldEnable = 51
	}

	/// <summary>
	/// Other is '9' (57), so '6' to '8' have no member.
	/// </summary>
	public enum EnumAmTypeType : byte
	{
		Bank = 49,
		Securities = 50,
		Fund = 51,
		Insurance = 52,
		Trust = 53,
		Other = 57
	}

	/// <summary>
	/// The digit in each member name matches its character: CheckLevel2 is 50, which is '2'.
	/// </summary>
	public enum EnumAmlCheckLevelType : byte
	{
		CheckLevel0 = 48,
		CheckLevel1 = 49,
		CheckLevel2 = 50,
		CheckLevel3 = 51
	}

	public enum EnumAmlDateTypeType : byte
	{
		DrawDay = 48,
		TouchDay = 49
	}

	public enum EnumAppTypeType : byte
	{
		Investor = 49,
		InvestorRelay = 50,
		OperatorRelay = 51,
		UnKnown = 52
	}

	/// <summary>
	/// '7' (55) is skipped between CancelInvestor '6' and FreezeAccount '8'.
	/// </summary>
	public enum EnumApplyOperateIDType : byte
	{
		OpenInvestor = 49,
		ModifyIDCard = 50,
		ModifyNoIDCard = 51,
		ApplyTradingCode = 52,
		CancelTradingCode = 53,
		CancelInvestor = 54,
		FreezeAccount = 56,
		ActiveFreezeAccount = 57
	}

	public enum EnumApplyStatusIDType : byte
	{
		NoComplete = 49,
		Submited = 50,
		Checked = 51,
		Refused = 52,
		Deleted = 53
	}

	/// <summary>
	/// The only named code is '4'. Any other byte cast to this type is an unnamed value.
	/// </summary>
	public enum EnumApplyTypeType : byte
	{
		NotStrikeNum = 52
	}

	public enum EnumAssetmgrClientTypeType : byte
	{
		Person = 49,
		Organ = 50,
		SpecialOrgan = 52
	}

	public enum EnumAssetmgrTypeType : byte
	{
		Futures = 51,
		SpecialOrgan = 52
	}

	public enum EnumAvailabilityFlagType : byte
	{
		Invalid = 48,
		Valid = 49,
		Repeal = 50
	}

	public enum EnumBackUpStatusType : byte
	{
		UnBak = 48,
		BakUp = 49,
		BakUped = 50,
		BakFail = 51
	}

	public enum EnumBalanceAlgorithmType : byte
	{
		Default = 49,
		IncludeOptValLost = 50
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumBankAccStatusType : byte
	{
		Normal = 48,
		Freeze = 49,
		ReportLoss = 50
	}

	public enum EnumBankAccTypeType : byte
	{
		BankBook = 49,
		SavingCard = 50,
		CreditCard = 51
	}
#endif

	public enum EnumBankAcountOriginType : byte
	{
		ByAccProperty = 48,
		ByFBTransfer = 49
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumBankRepealFlagType : byte
	{
		BankNotNeedRepeal = 48,
		BankWaitingRepeal = 49,
		BankBeenRepealed = 50
	}
#endif

	public enum EnumBanlanceTypeType : byte
	{
		CurrentMoney = 48,
		UsableMoney = 49,
		FetchableMoney = 50,
		FreezeMoney = 51
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumBasisPriceTypeType : byte
	{
		LastSettlement = 49,
		LaseClose = 50
	}
#endif

	public enum EnumBatchStatusType : byte
	{
		NoUpload = 49,
		Uploaded = 50,
		Failed = 51
	}

	public enum EnumBillGenStatusType : byte
	{
		None = 48,
		NoGenerated = 49,
		Generated = 50
	}

	public enum EnumBillHedgeFlagType : byte
	{
		Speculation = 49,
		Arbitrage = 50,
		Hedge = 51
	}

	public enum EnumBizTypeType : byte
	{
		Future = 49,
		Stock = 50
	}

	public enum EnumBrokerDataSyncStatusType : byte
	{
		Synchronized = 49,
		Synchronizing = 50
	}

	public enum EnumBrokerRepealFlagType : byte
	{
		BrokerNotNeedRepeal = 48,
		BrokerWaitingRepeal = 49,
		BrokerBeenRepealed = 50
	}

	public enum EnumBrokerTypeType : byte
	{
		Trade = 48,
		TradeSettle = 49
	}

	public enum EnumBrokerUserTypeType : byte
	{
		Investor = 49,
		BrokerUser = 50
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumBusinessClassType : byte
	{
		Profit = 48,
		Loss = 49,
		Other = 90
	}
#endif

	public enum EnumBusinessTypeType : byte
	{
		Request = 49,
		Response = 50,
		Notice = 51
	}

	/// <summary>
	/// Declared out of numeric order: Investor is '2' (50) and Group is '1' (49), so sorting by
	/// value puts Group first.
	/// </summary>
	public enum EnumByGroupType : byte
	{
		Investor = 50,
		Group = 49
	}

	public enum EnumByInvestorRangeType : byte
	{
		Property = 49,
		All = 50
	}

	public enum EnumCCBFeeModeType : byte
	{
		ByAmount = 49,
		ByMonth = 50
	}

	/// <summary>
	/// Each member's value is the character of its own name: T is 84 ('T') and P is 80 ('P').
	/// </summary>
	public enum EnumCFFEXUploadFileNameType : byte
	{
		T = 84,
		P = 80,
		F = 70,
		S = 83
	}

	/// <summary>
	/// Each value is the first letter of the member name: REQUEST is 82 ('R'), AUTO is 65 ('A') and
	/// MANUAL is 77 ('M').
	/// </summary>
	public enum EnumCFMMCKeyKindType : byte
	{
		REQUEST = 82,
		AUTO = 65,
		MANUAL = 77
	}

	public enum EnumCSRCDataQueyTypeType : byte
	{
		Current = 48,
		History = 49
	}

	public enum EnumCSRCFundIOTypeType : byte
	{
		FundIO = 48,
		SwapCurrency = 49
	}

	/// <summary>
	/// The same letter-for-name rule holds for all eight members. F is 70 here and in the other
	/// upload-name sets, so that byte reads as the same letter in each.
	/// </summary>
	public enum EnumCZCEUploadFileNameType : byte
	{
		O = 79,
		T = 84,
		P = 80,
		N = 78,
		L = 76,
		F = 70,
		C = 67,
		M = 77
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumCashExchangeCodeType : byte
	{
		Exchange = 49,
		Cash = 50
	}
#endif

	/// <summary>
	/// Codes run '0' to '9', then SuperDepAgree is 'a' (97) and OtherCard is 'x' (120). IDCard is
	/// '0' here but '1' in EnumIdCardTypeType, so convert between the two by member name.
	/// </summary>
	public enum EnumCertificationTypeType : byte
	{
		IDCard = 48,
		Passport = 49,
		OfficerIDCard = 50,
		SoldierIDCard = 51,
		HomeComingCard = 52,
		HouseholdRegister = 53,
		LicenseNo = 54,
		InstitutionCodeCard = 55,
		TempLicenseNo = 56,
		NoEnterpriseLicenseNo = 57,
		OtherCard = 120,
		SuperDepAgree = 97
	}

	public enum EnumCfmmcReturnCodeType : byte
	{
		Success = 48,
		Working = 49,
		InfoFail = 50,
		IDCardFail = 51,
		OtherFail = 52
	}

	public enum EnumCheckInstrTypeType : byte
	{
		HasExch = 48,
		HasATP = 49,
		HasDiff = 50
	}

	public enum EnumCheckLevelType : byte
	{
		Zero = 48,
		One = 49,
		Two = 50
	}

	public enum EnumCheckStatusType : byte
	{
		Init = 48,
		Checking = 49,
		Checked = 50,
		Refuse = 51,
		Cancel = 52
	}

	public enum EnumClientIDStatusType : byte
	{
		NoApply = 49,
		Submited = 50,
		Sended = 51,
		Success = 52,
		Refuse = 53,
		Cancel = 54
	}

	/// <summary>
	/// The four codes equal the same-named members of EnumHedgeFlagType (Speculation 49, Arbitrage
	/// 50, Hedge 51, MarketMaker 53), so a byte cast between them keeps the meaning.
	/// </summary>
	public enum EnumClientIDTypeType : byte
	{
		Speculation = 49,
		Arbitrage = 50,
		Hedge = 51,
		MarketMaker = 53
	}

	public enum EnumClientRegionType : byte
	{
		Domestic = 49,
		GMT = 50,
		Foreign = 51
	}

	public enum EnumClientTypeType : byte
	{
		All = 48,
		Person = 49,
		Company = 50,
		Other = 51,
		SpecialOrgan = 52,
		Asset = 53
	}

	public enum EnumCloseDealTypeType : byte
	{
		Normal = 48,
		SpecFirst = 49
	}

	public enum EnumCloseStyleType : byte
	{
		Close = 48,
		CloseToday = 49
	}

	public enum EnumCodeSourceTypeType : byte
	{
		UnifyAccount = 48,
		ManualEntry = 49
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumCombDirectionType : byte
	{
		Comb = 48,
		UnComb = 49
	}
#endif

	public enum EnumCombinationTypeType : byte
	{
		Future = 48,
		BUL = 49,
		BER = 50,
		STD = 51,
		STG = 52,
		PRT = 53,
		CLD = 54
	}

	public enum EnumCommApiTypeType : byte
	{
		Client = 49,
		Server = 50,
		UserApi = 51
	}

	public enum EnumConditionalOrderSortTypeType : byte
	{
		LastPriceAsc = 48,
		LastPriceDesc = 49,
		AskPriceAsc = 50,
		AskPriceDesc = 51,
		BidPriceAsc = 52,
		BidPriceDesc = 53
	}

	public enum EnumConnectModeType : byte
	{
		ShortConnect = 48,
		LongConnect = 49
	}

#if WELRORIX_UNBUILT_COPY
	/// <summary>
	/// After '9' (57) the codes continue at 'A' (65) through 'F' (70), then jump to 'H' (72),
	/// leaving 'G' (71) unnamed. A range test such as 53 &lt;= v &amp;&amp; v &lt;= 72 therefore
	/// also admits the non-members 58 to 64 and 71.
	/// </summary>
	public enum EnumContingentConditionType : byte
	{
		Immediately = 49,
		Touch = 50,
		TouchProfit = 51,
		ParkedOrder = 52,
		LastPriceGreaterThanStopPrice = 53,
		LastPriceGreaterEqualStopPrice = 54,
		LastPriceLesserThanStopPrice = 55,
		LastPriceLesserEqualStopPrice = 56,
		AskPriceGreaterThanStopPrice = 57,
		AskPriceGreaterEqualStopPrice = 65,
		AskPriceLesserThanStopPrice = 66,
		AskPriceLesserEqualStopPrice = 67,
		BidPriceGreaterThanStopPrice = 68,
		BidPriceGreaterEqualStopPrice = 69,
		BidPriceLesserThanStopPrice = 70,
		BidPriceLesserEqualStopPrice = 72
	}
#endif

	public enum EnumCurrExDirectionType : byte
	{
		Settlement = 48,
		Sale = 49
	}

	public enum EnumCurrencySwapStatusType : byte
	{
		Entry = 49,
		Approve = 50,
		Refuse = 51,
		Revoke = 52,
		Send = 53,
		Success = 54,
		Failure = 55
	}

	public enum EnumCusAccountTypeType : byte
	{
		Futures = 49,
		AssetmgrFuture = 50,
		AssetmgrTrustee = 51,
		AssetmgrTransfer = 52
	}

	public enum EnumCustTypeType : byte
	{
		Person = 48,
		Institution = 49
	}

	public enum EnumDAClientTypeType : byte
	{
		Person = 48,
		Company = 49,
		Other = 50
	}

	public enum EnumDBOperationType : byte
	{
		Insert = 48,
		Update = 49,
		Delete = 50
	}

	/// <summary>
	/// Each member's value is again the character of its own name, e.g. D is 68 ('D').
	/// </summary>
	public enum EnumDCEUploadFileNameType : byte
	{
		O = 79,
		T = 84,
		P = 80,
		F = 70,
		C = 67,
		D = 68,
		M = 77,
		S = 83
	}

	public enum EnumDFITCTypeType : byte
	{
		Unkown = 48,
		MainCenter = 49,
		BackUp = 50
	}

	public enum EnumDataResourceType : byte
	{
		Settle = 49,
		Exchange = 50,
		CSRC = 51
	}

	public enum EnumDataStatusType : byte
	{
		Normal = 48,
		Deleted = 49
	}

	/// <summary>
	/// Synchronized is '3' here but '1' in EnumBrokerDataSyncStatusType, and Synchronizing is '2'
	/// in both. A byte from one field does not read the same in the other.
	/// </summary>
	public enum EnumDataSyncStatusType : byte
	{
		Asynchronous = 49,
		Synchronizing = 50,
		Synchronized = 51
	}

	/// <summary>
	/// SFO is 'a' (97), following BFO at '9'. The other ten members fill '0' to '9' in order.
	/// </summary>
	public enum EnumDceCombinationTypeType : byte
	{
		SPL = 48,
		OPL = 49,
		SP = 50,
		SPC = 51,
		BLS = 52,
		BES = 53,
		CAS = 54,
		STD = 55,
		STG = 56,
		BFO = 57,
		SFO = 97
	}

	public enum EnumDeliveryModeType : byte
	{
		CashDeliv = 49,
		CommodityDeliv = 50
	}

	public enum EnumDeliveryTypeType : byte
	{
		HandDeliv = 49,
		PersonDeliv = 50
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumDepartmentRangeType : byte
	{
		All = 49,
		Group = 50,
		Single = 51
	}
#endif

	/// <summary>
	/// Holds the same codes as EnumDirectionType (Buy '0', Sell '1'), so a byte cast between the
	/// two keeps the meaning.
	/// </summary>
	public enum EnumDirectionEnType : byte
	{
		Buy = 48,
		Sell = 49
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumDirectionType : byte
	{
		Buy = 48,
		Sell = 49
	}
#endif

	public enum EnumEventModeType : byte
	{
		ADD = 49,
		UPDATE = 50,
		Delete = 51,
		CHECK = 52,
		COPY = 53,
		CANCEL = 54,
		Reverse = 55
	}

	/// <summary>
	/// Hedge is '1' and Speculation is '3' here, the reverse of EnumHedgeFlagType, where
	/// Speculation is '1' and Hedge is '3'. Casting the byte between the two swaps them, so map by
	/// name.
	/// </summary>
	public enum EnumExClientIDTypeType : byte
	{
		Hedge = 49,
		Arbitrage = 50,
		Speculation = 51
	}

	public enum EnumExDirectionType : byte
	{
		Settlement = 48,
		Sale = 49
	}

	public enum EnumExStatusType : byte
	{
		Before = 48,
		After = 49
	}

	/// <summary>
	/// NoConnection is '1' and QryInstrumentSent is '2', then GotInformation jumps to '9' (57). '3'
	/// to '8' are unnamed.
	/// </summary>
	public enum EnumExchangeConnectStatusType : byte
	{
		NoConnection = 49,
		QryInstrumentSent = 50,
		GotInformation = 57
	}

	/// <summary>
	/// Values are capital letters, not digits: 83 is 'S', 90 is 'Z', 68 is 'D', 74 is 'J', 78 is
	/// 'N' and 71 is 'G'. They are not in numeric order.
	/// </summary>
	public enum EnumExchangeIDTypeType : byte
	{
		SHFE = 83,
		CZCE = 90,
		DCE = 68,
		CFFEX = 74,
		INE = 78,
		GFEX = 71
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumExchangePropertyType : byte
	{
		Normal = 48,
		GenOrderByTrade = 49
	}
#endif

	/// <summary>
	/// DelivFeeMode is '0' although it is listed after '9'. '4' and '8' have no member, and the
	/// last two members continue at 'a' (97) and 'b' (98).
	/// </summary>
	public enum EnumExchangeSettlementParamIDType : byte
	{
		MortgageRatio = 49,
		OtherFundItem = 50,
		OtherFundImport = 51,
		CFFEXMinPrepa = 54,
		CZCESettlementType = 55,
		ExchDelivFeeMode = 57,
		DelivFeeMode = 48,
		CZCEComMarginType = 65,
		DceComMarginType = 66,
		OptOutDisCountRate = 97,
		OptMiniGuarantee = 98
	}

	public enum EnumExecOrderCloseFlagType : byte
	{
		AutoClose = 48,
		NotToClose = 49
	}

	public enum EnumExecOrderPositionFlagType : byte
	{
		Reserve = 48,
		UnReserve = 49
	}

	/// <summary>
	/// Mixes digits and lowercase letters. OK is '0' and the codes run to '9' with '5' skipped,
	/// then Unknown is 'a' (97), Canceled is 'c' (99) and NoExec is 'n' (110). Declaration order is
	/// not numeric order.
	/// </summary>
	public enum EnumExecResultType : byte
	{
		NoExec = 110,
		Canceled = 99,
		OK = 48,
		NoPosition = 49,
		NoDeposit = 50,
		NoParticipant = 51,
		NoClient = 52,
		NoInstrument = 54,
		NoRight = 55,
		InvalidVolume = 56,
		NoEnoughHistoryTrade = 57,
		Unknown = 97
	}

	public enum EnumExportFileTypeType : byte
	{
		CSV = 48,
		EXCEL = 49,
		DBF = 50
	}

	public enum EnumExprSetModeType : byte
	{
		Relative = 49,
		Typical = 50
	}

	public enum EnumFBEAlreadyTradeType : byte
	{
		NotTrade = 48,
		Trade = 49
	}

	public enum EnumFBEExchStatusType : byte
	{
		Normal = 48,
		ReExchange = 49
	}

	public enum EnumFBEFileFlagType : byte
	{
		DataPackage = 48,
		File = 49
	}

	public enum EnumFBEReqFlagType : byte
	{
		UnProcessed = 48,
		WaitSend = 49,
		SendSuccess = 50,
		SendFailed = 51,
		WaitReSend = 52
	}

	/// <summary>
	/// Success is '0', InsufficientBalance '1', UnknownTrading '8' (56) and Fail 'x' (120). Every
	/// other code has no member.
	/// </summary>
	public enum EnumFBEResultFlagType : byte
	{
		Success = 48,
		InsufficientBalance = 49,
		UnknownTrading = 56,
		Fail = 120
	}

	/// <summary>
	/// '0' to '8' are used in order, then Other is 'Z' (90).
	/// </summary>
	public enum EnumFBEUserEventTypeType : byte
	{
		SignIn = 48,
		Exchange = 49,
		ReExchange = 50,
		QueryBankAccount = 51,
		QueryExchDetial = 52,
		QueryExchSummary = 53,
		QueryExchRate = 54,
		CheckBankAccount = 55,
		SignOut = 56,
		Other = 90
	}

	public enum EnumFBTEncryModeType : byte
	{
		NoEncry = 48,
		DES = 49,
		ThreeDES = 50
	}

	public enum EnumFBTPassWordTypeType : byte
	{
		Query = 48,
		Fetch = 49,
		Transfer = 50,
		Trade = 51
	}

	/// <summary>
	/// The byte carried is only '1' to '4' (49 to 52). The six-digit numbers in the member names
	/// are not part of the value.
	/// </summary>
	public enum EnumFBTTradeCodeEnumType : byte
	{
		BankLaunchBankToBroker_102001 = 49,
		BrokerLaunchBankToBroker_202001 = 50,
		BankLaunchBrokerToBank_102002 = 51,
		BrokerLaunchBrokerToBank_202002 = 52
	}

	public enum EnumFBTTransferDirectionType : byte
	{
		FromBankToFuture = 49,
		FromFutureToBank = 50
	}

	/// <summary>
	/// Codes run '0' to '9', continue at 'A' to 'E' (65 to 69), and end with Other at 'Z' (90).
	/// </summary>
	public enum EnumFBTUserEventTypeType : byte
	{
		SignIn = 48,
		FromBankToFuture = 49,
		FromFutureToBank = 50,
		OpenAccount = 51,
		CancelAccount = 52,
		ChangeAccount = 53,
		RepealFromBankToFuture = 54,
		RepealFromFutureToBank = 55,
		QueryBankAccount = 56,
		QueryFutureAccount = 57,
		SignOut = 65,
		SyncKey = 66,
		ReserveOpenAccount = 67,
		CancelReserveOpenAccount = 68,
		ReserveOpenAccountConfirm = 69,
		Other = 90
	}

	public enum EnumFeeAcceptStyleType : byte
	{
		ByTrade = 49,
		ByDeliv = 50,
		None = 51,
		FixFee = 52
	}

	public enum EnumFeePayFlagType : byte
	{
		BEN = 48,
		OUR = 49,
		SHA = 50
	}

	public enum EnumFileBusinessCodeType : byte
	{
		Others = 48,
		TransferDetails = 49,
		CustAccStatus = 50,
		AccountTradeDetails = 51,
		FutureAccountChangeInfoDetails = 52,
		CustMoneyDetail = 53,
		CustCancelAccountInfo = 54,
		CustMoneyResult = 55,
		OthersExceptionResult = 56,
		CustInterestNetMoneyDetails = 57,
		CustMoneySendAndReceiveDetails = 97,
		CorporationMoneyTotal = 98,
		MainbodyMoneyTotal = 99,
		MainPartMonitorData = 100,
		PreparationMoney = 101,
		BankMoneyMonitorData = 102
	}

	public enum EnumFileFormatType : byte
	{
		Txt = 48,
		Zip = 49,
		DBF = 50
	}

	public enum EnumFileGenStyleType : byte
	{
		FileTransmit = 48,
		FileGen = 49
	}

	/// <summary>
	/// Every value is a capital letter, e.g. Trade is 84 ('T') and InvestorPosition is 80 ('P').
	/// The listing follows neither alphabetical nor numeric order.
	/// </summary>
	public enum EnumFileIDType : byte
	{
		SettlementFund = 70,
		Trade = 84,
		InvestorPosition = 80,
		SubEntryFund = 79,
		CZCECombinationPos = 67,
		CSRCData = 82,
		CZCEClose = 76,
		CZCENoClose = 78,
		PositionDtl = 68,
		OptionStrike = 83,
		SettlementPriceComparison = 77,
		NonTradePosChange = 66
	}

	public enum EnumFileStatusType : byte
	{
		NoCreate = 48,
		Created = 49,
		Failed = 50
	}

	public enum EnumFileTypeType : byte
	{
		Settlement = 48,
		Check = 49
	}

	public enum EnumFileUploadStatusType : byte
	{
		SucceedUpload = 49,
		FailedUpload = 50,
		SucceedLoad = 51,
		PartSucceedLoad = 52,
		FailedLoad = 53
	}

	public enum EnumFindMarginRateAlgoIDType : byte
	{
		Base = 49,
		DCE = 50,
		CZCE = 51
	}

	public enum EnumFlexStatModeType : byte
	{
		Product = 49,
		Exchange = 50,
		All = 51
	}

	public enum EnumFlowIDType : byte
	{
		InvestorGroupFlow = 49,
		InvestorRate = 50,
		InvestorCommRateModel = 51
	}

#if WELRORIX_UNBUILT_COPY
	/// <summary>
	/// Uses lowercase letters 'a' to 'c' (97 to 99) instead of digits.
	/// </summary>
	public enum EnumForQuoteStatusType : byte
	{
		Submitted = 97,
		Accepted = 98,
		Rejected = 99
	}
#endif

	/// <summary>
	/// All ten digits '0' to '9' are taken, with NotForceClose at '0'.
	/// </summary>
	public enum EnumForceCloseReasonType : byte
	{
		NotForceClose = 48,
		LackDeposit = 49,
		ClientOverPositionLimit = 50,
		MemberOverPositionLimit = 51,
		NotMultiple = 52,
		Violation = 53,
		Other = 54,
		PersonDeliv = 55,
		HedgeOverPositionLimit = 56,
		OverseasGroupOverPositionLimit = 57
	}

	public enum EnumForceCloseTypeType : byte
	{
		Manual = 48,
		Single = 49,
		Group = 50
	}

	/// <summary>
	/// Normal is '1' and Freeze is '0', the reverse of EnumBankAccStatusType, where Normal is '0'
	/// and Freeze is '1'.
	/// </summary>
	public enum EnumFreezeStatusType : byte
	{
		Normal = 49,
		Freeze = 48
	}

	/// <summary>
	/// '1' to '9' are followed by 'A' (65) through 'F' (70). BachSyncBrokerData is the first letter
	/// code.
	/// </summary>
	public enum EnumFunctionCodeType : byte
	{
		DataAsync = 49,
		ForceUserLogout = 50,
		UserPasswordUpdate = 51,
		BrokerPasswordUpdate = 52,
		InvestorPasswordUpdate = 53,
		OrderInsert = 54,
		OrderAction = 55,
		SyncSystemData = 56,
		SyncBrokerData = 57,
		BachSyncBrokerData = 65,
		SuperQuery = 66,
		ParkedOrderInsert = 67,
		ParkedOrderAction = 68,
		SyncOTP = 69,
		DeleteOrder = 70
	}

	/// <summary>
	/// Same codes as EnumFundDirectionType (In '1', Out '2'). The Fund IO, mortgage-direction and
	/// fund-type pairs that follow are likewise identical to their En twins.
	/// </summary>
	public enum EnumFundDirectionEnType : byte
	{
		In = 49,
		Out = 50
	}

	public enum EnumFundDirectionType : byte
	{
		In = 49,
		Out = 50
	}

	public enum EnumFundEventTypeType : byte
	{
		Restriction = 48,
		TodayRestriction = 49,
		Transfer = 50,
		Credit = 51,
		InvestorWithdrawAlm = 52,
		BankRestriction = 53,
		Accountregister = 54,
		ExchangeFundIO = 55,
		InvestorFundIO = 56
	}

	public enum EnumFundIOTypeEnType : byte
	{
		FundIO = 49,
		Transfer = 50,
		SwapCurrency = 51
	}

	public enum EnumFundIOTypeType : byte
	{
		FundIO = 49,
		Transfer = 50,
		SwapCurrency = 51
	}

	public enum EnumFundMortDirectionEnType : byte
	{
		In = 49,
		Out = 50
	}

	public enum EnumFundMortDirectionType : byte
	{
		In = 49,
		Out = 50
	}

	public enum EnumFundMortgageTypeType : byte
	{
		Mortgage = 49,
		Redemption = 50
	}

	public enum EnumFundStatusType : byte
	{
		Record = 49,
		Check = 50,
		Charge = 51
	}

	public enum EnumFundTypeEnType : byte
	{
		Deposite = 49,
		ItemFund = 50,
		Company = 51,
		InnerTransfer = 52
	}

	public enum EnumFundTypeType : byte
	{
		Deposite = 49,
		ItemFund = 50,
		Company = 51,
		InnerTransfer = 52
	}

	public enum EnumFutMktFrzMarginPriceTypeType : byte
	{
		PreSettlementPrice = 49,
		ULimitPrice = 50,
		LastPrice = 51
	}

	public enum EnumFutureAccTypeType : byte
	{
		BankBook = 49,
		SavingCard = 50,
		CreditCard = 51
	}

	public enum EnumFuturePwdFlagType : byte
	{
		UnCheck = 48,
		Check = 49
	}

	public enum EnumFutureTypeType : byte
	{
		Commodity = 49,
		Financial = 50
	}

	/// <summary>
	/// Unknown is '0' (48), not 0, so a zeroed field reads as no member rather than as Unknown.
	/// </summary>
	public enum EnumGenderType : byte
	{
		Unknown = 48,
		Male = 49,
		Female = 50
	}

	public enum EnumGiveUpDataSourceType : byte
	{
		Gen = 48,
		Hand = 49
	}

	public enum EnumHandlePositionAlgoIDType : byte
	{
		Base = 49,
		DCE = 50,
		CZCE = 51
	}

	public enum EnumHandleTradingAccountAlgoIDType : byte
	{
		Base = 49,
		DCE = 50,
		CZCE = 51
	}

	public enum EnumHasBoardType : byte
	{
		No = 48,
		Yes = 49
	}

	/// <summary>
	/// Same values as EnumHasBoardType (No '0', Yes '1'), though Yes is declared first.
	/// </summary>
	public enum EnumHasTrusteeType : byte
	{
		Yes = 49,
		No = 48
	}

	/// <summary>
	/// Holds only the first three codes of EnumHedgeFlagType. A MarketMaker value (53) cast to this
	/// type is not a named member.
	/// </summary>
	public enum EnumHedgeFlagEnType : byte
	{
		Speculation = 49,
		Arbitrage = 50,
		Hedge = 51
	}

	public enum EnumHedgeFlagType : byte
	{
		Speculation = 49,
		Arbitrage = 50,
		Hedge = 51,
		MarketMaker = 53,
		SpecHedge = 54,
		HedgeSpec = 55
	}

#if WELRORIX_UNBUILT_COPY
	/// <summary>
	/// Codes run '0' to '9', then 'A' to 'D' (65 to 68). 'E' (69) is skipped, 'F' to 'L' (70 to 76)
	/// follow, and OtherCard is 'x' (120).
	/// </summary>
	public enum EnumIdCardTypeType : byte
	{
		EID = 48,
		IDCard = 49,
		OfficerIDCard = 50,
		PoliceIDCard = 51,
		SoldierIDCard = 52,
		HouseholdRegister = 53,
		Passport = 54,
		TaiwanCompatriotIDCard = 55,
		HomeComingCard = 56,
		LicenseNo = 57,
		TaxNo = 65,
		HMMainlandTravelPermit = 66,
		TwMainlandTravelPermit = 67,
		DrivingLicense = 68,
		SocialID = 70,
		LocalID = 71,
		BusinessRegistration = 72,
		HKMCIDCard = 73,
		AccountsPermits = 74,
		FrgPrmtRdCard = 75,
		CptMngPrdLetter = 76,
		OtherCard = 120
	}

	/// <summary>
	/// Include is '0' and NotInclude is '2', and '1' is unused. The next two enums repeat the same
	/// pair of codes.
	/// </summary>
	public enum EnumIncludeCloseProfitType : byte
	{
		Include = 48,
		NotInclude = 50
	}
#endif

	public enum EnumIncludeFloatMarginType : byte
	{
		Include = 48,
		NotInclude = 50
	}

	public enum EnumIncludeRealValueType : byte
	{
		Include = 48,
		NotInclude = 50
	}

	public enum EnumInitSettlementType : byte
	{
		UnInitialize = 48,
		Initialize = 49,
		Initialized = 50
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumInstLifePhaseType : byte
	{
		NotStart = 48,
		Started = 49,
		Pause = 50,
		Expired = 51
	}

	public enum EnumInstStatusEnterReasonType : byte
	{
		Automatic = 49,
		Manual = 50,
		Fuse = 51
	}

	public enum EnumInstitutionTypeType : byte
	{
		Bank = 48,
		Future = 49,
		Store = 50
	}
#endif

	public enum EnumInstrumentStatusType : byte
	{
		BeforeTrading = 48,
		NoTrading = 49,
		Continous = 50,
		AuctionOrdering = 51,
		AuctionBalance = 52,
		AuctionMatch = 53,
		Closed = 54
	}

	public enum EnumInvestorRangeType : byte
	{
		All = 49,
		Group = 50,
		Single = 51
	}

	/// <summary>
	/// Normal through Exception run '1' to '5'. EnumNotifyClassType gives Warn, Call and Force one
	/// code lower, so bytes from the two fields are not interchangeable.
	/// </summary>
	public enum EnumInvestorRiskStatusType : byte
	{
		Normal = 49,
		Warn = 50,
		Call = 51,
		Force = 52,
		Exception = 53
	}

	public enum EnumInvestorSettlementParamIDType : byte
	{
		MortgageRatio = 52,
		MarginWay = 53,
		BillDeposit = 57
	}

	/// <summary>
	/// Person is '0' here but '1' in EnumClientTypeType, and SpecialOrgan is '3' here but '4'
	/// there.
	/// </summary>
	public enum EnumInvestorTypeType : byte
	{
		Person = 48,
		Company = 49,
		Fund = 50,
		SpecialOrgan = 51,
		Asset = 52
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumLanguageTypeType : byte
	{
		Chinese = 49,
		English = 50
	}
#endif

	/// <summary>
	/// Yes is '0' and No is '1', the opposite of EnumHasBoardType, so '1' cannot be read as true
	/// across these flags.
	/// </summary>
	public enum EnumLastFragmentType : byte
	{
		Yes = 48,
		No = 49
	}

	public enum EnumLimitUseTypeType : byte
	{
		Repeatable = 49,
		Unrepeatable = 50
	}

	public enum EnumLinkStatusType : byte
	{
		Connected = 49,
		Disconnected = 50
	}

	public enum EnumLoginModeType : byte
	{
		Trade = 48,
		Transfer = 49
	}

	public enum EnumManageStatusType : byte
	{
		Point = 48,
		PrePoint = 49,
		CancelPoint = 50
	}

	public enum EnumMarginPriceTypeType : byte
	{
		PreSettlementPrice = 49,
		SettlementPrice = 50,
		AveragePrice = 51,
		OpenPrice = 52
	}

	public enum EnumMarginRateTypeType : byte
	{
		Exchange = 49,
		Investor = 50,
		InvestorTrade = 51
	}

	public enum EnumMarginTypeType : byte
	{
		ExchMarginRate = 48,
		InstrMarginRate = 49,
		InstrMarginRateTrade = 50
	}

	public enum EnumMatchTypeType : byte
	{
		DV01 = 49,
		ParValue = 50
	}

	public enum EnumMaxMarginSideAlgorithmType : byte
	{
		NO = 48,
		YES = 49
	}

	public enum EnumMktFrzFeePriceTypeType : byte
	{
		ULimitPrice = 49,
		LastPrice = 50
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumMoneyAccountStatusType : byte
	{
		Normal = 48,
		Cancel = 49
	}
#endif

	public enum EnumMonthBillTradeSumType : byte
	{
		ByInstrument = 48,
		ByDayInsPrc = 49,
		ByDayIns = 50
	}

	public enum EnumMortgageFundUseRangeType : byte
	{
		None = 48,
		Margin = 49,
		All = 50,
		CNY3 = 51
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumMortgageTypeType : byte
	{
		Out = 48,
		In = 49
	}
#endif

	public enum EnumNewsUrgencyType : byte
	{
		WINDOWS = 49,
		LAMP = 50,
		ORDINARY = 51
	}

	public enum EnumNoteTypeType : byte
	{
		TradeSettleBill = 49,
		TradeSettleMonth = 50,
		CallMarginNotes = 51,
		ForceCloseNotes = 52,
		TradeNotes = 53,
		DelivNotes = 54
	}

	/// <summary>
	/// NoError is '0', and CHUANCANG sits at '4' between Force and Exception.
	/// </summary>
	public enum EnumNotifyClassType : byte
	{
		NoError = 48,
		Warn = 49,
		Call = 50,
		Force = 51,
		CHUANCANG = 52,
		Exception = 53
	}

	public enum EnumOTCTradeTypeType : byte
	{
		Block = 48,
		EFP = 49
	}

	public enum EnumOTPStatusType : byte
	{
		Unused = 48,
		Used = 49,
		Disuse = 50
	}

	public enum EnumOTPTypeType : byte
	{
		NONE = 48,
		TOTP = 49
	}

	/// <summary>
	/// Identical to EnumOffsetFlagType, with Open through LocalForceClose at '0' to '6', so a byte
	/// cast between them keeps the meaning.
	/// </summary>
	public enum EnumOffsetFlagEnType : byte
	{
		Open = 48,
		Close = 49,
		ForceClose = 50,
		CloseToday = 51,
		CloseYesterday = 52,
		ForceOff = 53,
		LocalForceClose = 54
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumOffsetFlagType : byte
	{
		Open = 48,
		Close = 49,
		ForceClose = 50,
		CloseToday = 51,
		CloseYesterday = 52,
		ForceOff = 53,
		LocalForceClose = 54
	}

	/// <summary>
	/// Open is '1' and Destroy is '0', declared out of numeric order.
	/// </summary>
	public enum EnumOpenOrDestroyType : byte
	{
		Open = 49,
		Destroy = 48
	}
#endif

	public enum EnumOptSelfCloseFlagType : byte
	{
		CloseSelfOptionPosition = 49,
		ReserveOptionPosition = 50,
		SellCloseSelfFuturePosition = 51,
		ReserveFuturePosition = 52
	}

	/// <summary>
	/// PreSettlementPrice is '1', then OpenPrice '4' and MaxPreSettlementPrice '5'. '2' and '3'
	/// have no member.
	/// </summary>
	public enum EnumOptionRoyaltyPriceTypeType : byte
	{
		PreSettlementPrice = 49,
		OpenPrice = 52,
		MaxPreSettlementPrice = 53
	}

#if WELRORIX_UNBUILT_COPY
	public enum EnumOptionsTypeType : byte
	{
		CallOptions = 49,
		PutOptions = 50
	}

	/// <summary>
	/// Same member names and 'a' to 'c' codes as EnumForQuoteStatusType, so a byte cast between the
	/// two keeps the meaning.
	/// </summary>
	public enum EnumOrderActionStatusType : byte
	{
		Submitted = 97,
		Accepted = 98,
		Rejected = 99
	}
#endif
}
