/*
 * Declares the callback delegate types and byte-sized enumerations shared by the trading wrapper.
 * Each delegate fixes the parameter shape a handler must have for one connection event, response
 * or error return. Each enum member's value is the ASCII code of a single character, so a member
 * converts directly to and from the one byte a native char field holds. For example,
 * EnumDirectionType.Sell is '1', which is 49. Nothing here holds state or requires any call order;
 * the file only defines types.
 */
using System;
using System.Runtime.InteropServices;

namespace WelroRix
{
	/// <summary>
	/// The response shape with no payload field. The [MarshalAs(UnmanagedType.U1)] on bIsLast makes
	/// the flag cross a native boundary as one byte instead of the default four-byte Win32 BOOL.
	/// Invocations made directly from managed code ignore the attribute.
	/// </summary>
	public delegate void RspError(ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// Parameterless, so any void method with no arguments can be assigned. Like every delegate
	/// type, instances can be combined with += to call several handlers in order.
	/// </summary>
	public delegate void FrontConnected();
	/// <summary>
	/// nReason arrives as a raw Int32. No enum in this file names its values, so handlers receive
	/// the bare number.
	/// </summary>
	public delegate void FrontDisconnected(Int32 nReason);
	/// <summary>
	/// nErrCode is likewise an unmapped Int32. Its shape matches FrontDisconnected, but the two are
	/// distinct delegate types. A method group converts to either type, but an instance of one
	/// cannot be assigned to the other without wrapping it.
	/// </summary>
	public delegate void FrontConnectError(Int32 nErrCode);
	/// <summary>
	/// Starts the common response shape: payload field, ThostFtdcRspInfoField, Int32 nRequestID,
	/// and a one-byte bool bIsLast. Only the first parameter's type changes from one Rsp delegate
	/// to the next, so one handler pattern fits all of them.
	/// </summary>
	public delegate void RspAuthenticate(ThostFtdcRspAuthenticateField pRspAuthenticateField, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryTradeParam(ThostFtdcTradeParamField pTradeParam, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryBrokerTradingParams(ThostFtdcBrokerTradingParamsField pBrokerTradingParams, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryCFMMCTradingAccountKey(ThostFtdcCFMMCTradingAccountKeyField pCFMMCTradingAccountKey, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// The payload is the input-side order type, ThostFtdcInputOrderField. The history-order query
	/// further down passes ThostFtdcOrderField instead, so handlers for the two are not
	/// interchangeable.
	/// </summary>
	public delegate void RspOrderInsert(ThostFtdcInputOrderField pInputOrder, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// Uses the same ThostFtdcParkedOrderField payload as RspQryParkedOrder. One method can
	/// therefore be bound to both delegate types.
	/// </summary>
	public delegate void RspParkedOrderInsert(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspOrderAction(ThostFtdcInputOrderActionField pInputOrderAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// Its payload type is ThostFtdcQryMaxOrderVolumeField, the Qry-named type, and not a separate
	/// result type.
	/// </summary>
	public delegate void RspQryMaxOrderVolume(ThostFtdcQryMaxOrderVolumeField pQryMaxOrderVolume, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// The exec-order, quote, self-close, comb-action and auto-exec-cancel delegates that follow
	/// each pair an Input*Field payload for inserts and actions. Query callbacks for the same areas
	/// use the non-Input field types.
	/// </summary>
	public delegate void RspExecOrderInsert(ThostFtdcInputExecOrderField pInputExecOrder, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspExecOrderAction(ThostFtdcInputExecOrderActionField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspForQuoteInsert(ThostFtdcInputForQuoteField pInputForQuote, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQuoteInsert(ThostFtdcInputQuoteField pInputQuote, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQuoteAction(ThostFtdcInputQuoteActionField pInputQuoteAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspOptionSelfCloseInsert(ThostFtdcInputOptionSelfCloseField pInputOptionSelfClose, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspOptionSelfCloseAction(ThostFtdcInputOptionSelfCloseActionField pInputOptionSelfCloseAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspCombActionInsert(ThostFtdcInputCombActionField pInputCombAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryCombAction(ThostFtdcCombActionField pCombAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspCancelAutoExecOptionInsert(ThostFtdcInputCancelAutoExecOptionField pInputCancelAutoExecOptionInsert, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// The parameter name differs from its type ThostFtdcCancelAutoExecOptionField. Only the type
	/// matters when binding a handler; C# ignores parameter names for delegate compatibility.
	/// </summary>
	public delegate void RspQryCancelAutoExecOption(ThostFtdcCancelAutoExecOptionField pOptionSelfClose, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspCancelAutoExecOptionAction(ThostFtdcInputCancelAutoExecOptionActionField pInputCancelAutoExecOptionAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryAccountregister(ThostFtdcAccountregisterField pAccountregister, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// The ErrRtn shapes drop nRequestID and bIsLast, taking only the payload and
	/// ThostFtdcRspInfoField. This and the next delegate share identical signatures but remain
	/// separate types.
	/// </summary>
	public delegate void ErrRtnBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo);
	public delegate void ErrRtnFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo);
	/// <summary>
	/// Takes ThostFtdcReqQueryAccountField rather than the transfer field used by the two delegates
	/// above.
	/// </summary>
	public delegate void ErrRtnQueryBankBalanceByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo);
	/// <summary>
	/// Both manual-repeal error returns take ThostFtdcReqRepealField. Their signatures are
	/// identical, so one method can serve both.
	/// </summary>
	public delegate void ErrRtnRepealBankToFutureByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo);
	public delegate void ErrRtnRepealFutureToBankByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo);
	/// <summary>
	/// Same ThostFtdcReqTransferField payload as the ErrRtn transfer delegates above, plus the
	/// usual request id and one-byte last flag.
	/// </summary>
	public delegate void RspFromFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspFromBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryExchange(ThostFtdcExchangeField pExchange, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryExchangeRate(ThostFtdcExchangeRateField pExchangeRate, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryForQuote(ThostFtdcForQuoteField pForQuote, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// History orders and trades use the plain ThostFtdcOrderField and ThostFtdcTradeField
	/// payloads.
	/// </summary>
	public delegate void RspQryHistoryOrder(ThostFtdcOrderField pOrder, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryHistoryTrade(ThostFtdcTradeField pTrade, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInstrument(ThostFtdcInstrumentField pInstrument, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInvestorPositionDetail(ThostFtdcInvestorPositionDetailField pInvestorPositionDetail, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryContractBank(ThostFtdcContractBankField pContractBank, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryParkedOrder(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryParkedOrderAction(ThostFtdcParkedOrderActionField pParkedOrderAction, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryEWarrantOffset(ThostFtdcEWarrantOffsetField pEWarrantOffset, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInstrumentOrderCommRate(ThostFtdcInstrumentOrderCommRateField pInstrumentOrderCommRate, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryExecOrder(ThostFtdcExecOrderField pExecOrder, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryExchangeMarginRate(ThostFtdcExchangeMarginRateField pExchangeMarginRate, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInvestorPosition(ThostFtdcInvestorPositionField pInvestorPosition, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryQuote(ThostFtdcQuoteField pQuote, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	/// <summary>
	/// Named pInstrument but typed ThostFtdcCombInstrumentField, so it is not compatible with
	/// RspQryInstrument handlers.
	/// </summary>
	public delegate void RspQryCombInstrument(ThostFtdcCombInstrumentField pInstrument, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryDepthMarketData(ThostFtdcDepthMarketDataField pDepthMarketData, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInvestor(ThostFtdcInvestorField pInvestor, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInstrumentCommissionRate(ThostFtdcInstrumentCommissionRateField pInstrumentCommissionRate, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInstrumentMarginRate(ThostFtdcInstrumentMarginRateField pInstrumentMarginRate, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInvestorPositionCombineDetail(ThostFtdcInvestorPositionCombineDetailField pInvestorPositionCombineDetail, ThostFtdcRspInfoField pRspInfo, Int32 nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspUserLogin(ThostFtdcRspUserLoginField pRspUserLogin, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspUserLogout(ThostFtdcUserLogoutField pUserLogout, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspUserPasswordUpdate(ThostFtdcUserPasswordUpdateField pUserPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspTradingAccountPasswordUpdate(ThostFtdcTradingAccountPasswordUpdateField pTradingAccountPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQueryMaxOrderVolume(ThostFtdcQueryMaxOrderVolumeField pQueryMaxOrderVolume, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspSettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspRemoveParkedOrder(ThostFtdcRemoveParkedOrderField pRemoveParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RtnForQuoteInsert(ThostFtdcForQuoteField pForQuote);
	public delegate void RspQryOrder(ThostFtdcOrderField pOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryTrade(ThostFtdcTradeField pTrade, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryTradingAccount(ThostFtdcTradingAccountField pTradingAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryTradingCode(ThostFtdcTradingCodeField pTradingCode, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryProduct(ThostFtdcProductField pProduct, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQrySettlementInfo(ThostFtdcSettlementInfoField pSettlementInfo, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryTransferBank(ThostFtdcTransferBankField pTransferBank, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryNotice(ThostFtdcNoticeField pNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQrySettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryInvestorProductGroupMargin(ThostFtdcInvestorProductGroupMarginField pInvestorProductGroupMargin, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryProductExchRate(ThostFtdcProductExchRateField pProductExchRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryProductGroup(ThostFtdcProductGroupField pProductGroup, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryOptionInstrTradeCost(ThostFtdcOptionInstrTradeCostField pOptionInstrTradeCost, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryOptionInstrCommRate(ThostFtdcOptionInstrCommRateField pOptionInstrCommRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryOptionSelfClose(ThostFtdcOptionSelfCloseField pOptionSelfClose, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQryTransferSerial(ThostFtdcTransferSerialField pTransferSerial, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RtnOrder(ThostFtdcOrderField pOrder);
	public delegate void RtnTrade(ThostFtdcTradeField pTrade);
	public delegate void RtnInstrumentStatus(ThostFtdcInstrumentStatusField pInstrumentStatus);
	public delegate void RtnBulletin(ThostFtdcBulletinField pBulletin);
	public delegate void RtnTradingNotice(ThostFtdcTradingNoticeInfoField pTradingNoticeInfo);
	public delegate void RtnErrorConditionalOrder(ThostFtdcErrorConditionalOrderField pErrorConditionalOrder);
	public delegate void RtnExecOrder(ThostFtdcExecOrderField pExecOrder);
	public delegate void RtnQuote(ThostFtdcQuoteField pQuote);
	public delegate void RtnForQuoteRsp(ThostFtdcForQuoteRspField pForQuoteRsp);
	public delegate void RtnCFMMCTradingAccountToken(ThostFtdcCFMMCTradingAccountTokenField pCFMMCTradingAccountToken);
	public delegate void RtnOptionSelfClose(ThostFtdcOptionSelfCloseField pOptionSelfClose);
	public delegate void RtnOptionSelfCloseDetail(ThostFtdcOptionSelfCloseField pOptionSelfClose);
	public delegate void RtnCancelAutoExecOption(ThostFtdcCancelAutoExecOptionField pCancelAutoExecOption);
	public delegate void RtnCancelAutoExecOptionDetail(ThostFtdcCancelAutoExecOptionField pCancelAutoExecOption);
	public delegate void RtnCombAction(ThostFtdcCombActionField pCombAction);
	public delegate void RspQryTradingNotice(ThostFtdcTradingNoticeField pTradingNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RspQueryCFMMCTradingAccountToken(ThostFtdcCFMMCTradingAccountTokenField pQueryCFMMCTradingAccountToken, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RtnFromBankToFutureByBank(ThostFtdcRspTransferField pRspTransfer);
	public delegate void RtnFromFutureToBankByBank(ThostFtdcRspTransferField pRspTransfer);
	public delegate void RtnRepealFromBankToFutureByBank(ThostFtdcRspRepealField pRspRepeal);
	public delegate void RtnRepealFromFutureToBankByBank(ThostFtdcRspRepealField pRspRepeal);
	public delegate void RtnFromBankToFutureByFuture(ThostFtdcRspTransferField pRspTransfer);
	public delegate void RtnFromFutureToBankByFuture(ThostFtdcRspTransferField pRspTransfer);
	public delegate void RtnRepealFromBankToFutureByFutureManual(ThostFtdcRspRepealField pRspRepeal);
	public delegate void RtnRepealFromFutureToBankByFutureManual(ThostFtdcRspRepealField pRspRepeal);
	public delegate void RtnQueryBankBalanceByFuture(ThostFtdcNotifyQueryAccountField pNotifyQueryAccount);
	public delegate void RtnRepealFromBankToFutureByFuture(ThostFtdcRspRepealField pRspRepeal);
	public delegate void RtnRepealFromFutureToBankByFuture(ThostFtdcRspRepealField pRspRepeal);
	public delegate void RspQueryBankAccountMoneyByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast);
	public delegate void RtnOpenAccountByBank(ThostFtdcOpenAccountField pOpenAccount);
	public delegate void RtnCancelAccountByBank(ThostFtdcCancelAccountField pCancelAccount);
	public delegate void RtnChangeAccountByBank(ThostFtdcChangeAccountField pChangeAccount);
	/// <summary>
	/// The enums below all follow one pattern. The underlying type is Byte, and each value is a
	/// char literal cast to Byte, so Participant is 48 and Administrator is 49. None is marked
	/// [Flags], and an enum's default value is 0, which matches no member here. Casting any byte
	/// compiles and never throws, so Enum.IsDefined is the way to detect unnamed values.
	/// </summary>
	public enum EnumOrderSourceType : Byte
	{
		Participant = (Byte)'0',
		Administrator = (Byte)'1',
	}
	/// <summary>
	/// Values begin at '1', so a zero-initialised field of this type holds 0, not Day.
	/// </summary>
	public enum EnumSettlementStyleType : Byte
	{
		Day = (Byte)'1',
		Volume = (Byte)'2',
	}
	public enum EnumBrokerAccessType : Byte
	{
		Trade = (Byte)'1',
		Business = (Byte)'2',
	}
	/// <summary>
	/// Seven states coded '0' through '6' in declaration order. Cancel is 49.
	/// </summary>
	public enum EnumBankAccStatusType : Byte
	{
		Open = (Byte)'0',
		Cancel = (Byte)'1',
		RegOkByFuture = (Byte)'2',
		OpenOkByFuture = (Byte)'3',
		OpenFailByFuture = (Byte)'4',
		TransferPassByFuture = (Byte)'5',
		TransferFailByFuture = (Byte)'6',
	}
	public enum EnumOrgSystemIDType : Byte
	{
		Standard = (Byte)'0',
		ESunny = (Byte)'1',
		KingStarV6 = (Byte)'2',
	}
	/// <summary>
	/// Four repeal states, '0' to '3'.
	/// </summary>
	public enum EnumBankRepealFlagType : Byte
	{
		BankSendWaitSend = (Byte)'0',
		BankSendNoWaitSend = (Byte)'1',
		BankNotSendNeedSend = (Byte)'2',
		BankSendFail = (Byte)'3',
	}
	public enum EnumBankChargeType : Byte
	{
		Customer = (Byte)'0',
		Broker = (Byte)'1',
	}
	/// <summary>
	/// Here Out is '0' and In is '1'. EnumCashExchangeDirectionType and EnumFundIOTypeType instead
	/// use In '1' and Out '2'. Converting between these enums must go by member name, not by raw
	/// byte.
	/// </summary>
	public enum EnumTransferDirectionType : Byte
	{
		Out = (Byte)'0',
		In = (Byte)'1',
	}
	/// <summary>
	/// Codes are not contiguous: Bank '1', Future '2', then PlateForm '9' (57). Bytes 51 to 56 cast
	/// to unnamed values.
	/// </summary>
	public enum EnumOrganTypeType : Byte
	{
		Bank = (Byte)'1',
		Future = (Byte)'2',
		PlateForm = (Byte)'9',
	}
	public enum EnumOrganLevelType : Byte
	{
		HeadQuarters = (Byte)'1',
		Branch = (Byte)'2',
	}
	public enum EnumAuthModeType : Byte
	{
		PrivateKey = (Byte)'0',
		SymmetricKey = (Byte)'1',
	}
	/// <summary>
	/// Digits '0' to '5' plus the letter 'X' (88). A lowercase 'x' (120) is not a member.
	/// </summary>
	public enum EnumProtocalIDType : Byte
	{
		FutureProtocal = (Byte)'0',
		ICBCProtocal = (Byte)'1',
		ABCProtocal = (Byte)'2',
		CBCProtocal = (Byte)'3',
		CCBProtocal = (Byte)'4',
		BOCOMProtocal = (Byte)'5',
		FBTPlateFormProtocal = (Byte)'X',
	}
	public enum EnumReserveOpenAccStasType : Byte
	{
		Processing = (Byte)'0',
		Cancelled = (Byte)'1',
		Opened = (Byte)'2',
		Invalid = (Byte)'3',
	}
	/// <summary>
	/// Shares '0' Normal with EnumMoneyAccountStatusType2, but '1' here is Cancel, while there it
	/// is Freeze. The same byte means different things depending on which enum reads it.
	/// </summary>
	public enum EnumMoneyAccountStatusType : Byte
	{
		Normal = (Byte)'0',
		Cancel = (Byte)'1',
	}
	public enum EnumReqFlagType : Byte
	{
		NoSend = (Byte)'0',
		SendSuccess = (Byte)'1',
		SendFailed = (Byte)'2',
		WaitReSend = (Byte)'3',
	}
	/// <summary>
	/// Success '0', InsuffiCient '1', UnKnown '8' (56). Bytes '2' to '7' are unnamed.
	/// </summary>
	public enum EnumResFlagType : Byte
	{
		Success = (Byte)'0',
		InsuffiCient = (Byte)'1',
		UnKnown = (Byte)'8',
	}
	/// <summary>
	/// Same codes and names as EnumVirBankAccTypeType, but a separate type. EnumBankAccTypeType2
	/// reuses '2' and '3' for Savings and TrustAccount, so a '2' byte reads as BankCard here and as
	/// Savings there.
	/// </summary>
	public enum EnumBankAccTypeType : Byte
	{
		BankBook = (Byte)'1',
		BankCard = (Byte)'2',
		CreditCard = (Byte)'3',
	}
	public enum EnumOpenOrDestroyType : Byte
	{
		Destroy = (Byte)'0',
		CreatTmp = (Byte)'1',
		CreatPerm = (Byte)'2',
	}
	/// <summary>
	/// Single member, SHA1 = '0' (48). Every other byte casts to an unnamed value.
	/// </summary>
	public enum EnumRegDigestType : Byte
	{
		SHA1 = (Byte)'0',
	}
	public enum EnumBankAccTypeType2 : Byte
	{
		BankBook = (Byte)'1',
		Savings = (Byte)'2',
		TrustAccount = (Byte)'3',
	}
	public enum EnumDeviceIDType : Byte
	{
		IC = (Byte)'0',
		ID = (Byte)'1',
		ThridParty = (Byte)'2',
	}
	public enum EnumPassWordKeyTypeType : Byte
	{
		ExchangeKey = (Byte)'0',
		PassWordKey = (Byte)'1',
		MACKey = (Byte)'2',
		MessageKey = (Byte)'3',
	}
	public enum EnumPasswordTypeType : Byte
	{
		Trade = (Byte)'1',
		Account = (Byte)'2',
	}
	public enum EnumPwdFlagType : Byte
	{
		NoCheck = (Byte)'0',
		BlankCheck = (Byte)'1',
		EncryptCheck = (Byte)'2',
	}
	public enum EnumSecuAccTypeType : Byte
	{
		AccountID = (Byte)'1',
		CardID = (Byte)'2',
		SHStockholderID = (Byte)'3',
		SZStockholderID = (Byte)'4',
	}
	public enum EnumTransferStatusType : Byte
	{
		Normal = (Byte)'0',
		Repealed = (Byte)'1',
	}
	public enum EnumBankAccountOriginType : Byte
	{
		ByAccProperty = (Byte)'0',
		ByFBTransfer = (Byte)'1',
	}
	public enum EnumMoneyAccountTypeType : Byte
	{
		Company = (Byte)'0',
		Person = (Byte)'1',
	}
	public enum EnumAMLCheckStatusType : Byte
	{
		Init = (Byte)'0',
		Checking = (Byte)'1',
		Checked = (Byte)'2',
		RefuseReported = (Byte)'3',
	}
	/// <summary>
	/// None is '0' (48), not the default 0. A zero-initialised field therefore does not equal
	/// EnumSexType.None.
	/// </summary>
	public enum EnumSexType : Byte
	{
		None = (Byte)'0',
		Man = (Byte)'1',
		Woman = (Byte)'2',
	}
	/// <summary>
	/// Same four codes and names as EnumRiskLevelType, '1' Low to '4' Risk. Moving a value between
	/// the two needs an explicit cast through Byte, which keeps the byte unchanged.
	/// </summary>
	public enum EnumAMLCheckLevelType : Byte
	{
		Low = (Byte)'1',
		Normal = (Byte)'2',
		Focus = (Byte)'3',
		Risk = (Byte)'4',
	}
	/// <summary>
	/// Runs '0' to '5', then jumps to Invalid '9' (57).
	/// </summary>
	public enum EnumOrganStatusType : Byte
	{
		Ready = (Byte)'0',
		CheckIn = (Byte)'1',
		CheckOut = (Byte)'2',
		CheckFileArrived = (Byte)'3',
		CheckDetail = (Byte)'4',
		DayEndClean = (Byte)'5',
		Invalid = (Byte)'9',
	}
	public enum EnumThresholdMoneyTypeType : Byte
	{
		SettlementReserve = (Byte)'0',
		OrderFrequency = (Byte)'1',
	}
	public enum EnumCashExchangeCodeType : Byte
	{
		Remit = (Byte)'0',
		Draft = (Byte)'1',
	}
	public enum EnumProductLifePhaseType : Byte
	{
		Active = (Byte)'1',
		NonActive = (Byte)'2',
		Canceled = (Byte)'3',
	}
	/// <summary>
	/// Digits '1' to '7' plus MI = 'I' (73). EnumProductTypeType reuses '1' Futures and '2' Options
	/// with the same meaning, but as a different type.
	/// </summary>
	public enum EnumProductClassType : Byte
	{
		Futures = (Byte)'1',
		Options = (Byte)'2',
		Combination = (Byte)'3',
		Spot = (Byte)'4',
		EFP = (Byte)'5',
		SpotOption = (Byte)'6',
		TAS = (Byte)'7',
		MI = (Byte)'I',
	}
	public enum EnumCashExchangeStatusType : Byte
	{
		Processing = (Byte)'0',
		Success = (Byte)'1',
		Failure = (Byte)'2',
		Finished = (Byte)'3',
	}
	public enum EnumWeakPasswordSourceType : Byte
	{
		Lib = (Byte)'1',
		Manual = (Byte)'2',
	}
	/// <summary>
	/// Six states, '0' NoUpdate through '5' Cancel.
	/// </summary>
	public enum EnumUpdateFlagType : Byte
	{
		NoUpdate = (Byte)'0',
		Success = (Byte)'1',
		Fail = (Byte)'2',
		TCSuccess = (Byte)'3',
		TCFail = (Byte)'4',
		Cancel = (Byte)'5',
	}
	public enum EnumMoneyAccountStatusType2 : Byte
	{
		Normal = (Byte)'0',
		Freeze = (Byte)'1',
	}
	public enum EnumCashExchangeDirectionType : Byte
	{
		In = (Byte)'1',
		Out = (Byte)'2',
	}
	/// <summary>
	/// After '9' Trustee the codes continue with uppercase letters 'A' (65) to 'E' (69). Numeric
	/// order therefore follows declaration order, because every uppercase letter code is above '9'
	/// (57).
	/// </summary>
	public enum EnumPersonTypeType : Byte
	{
		Order = (Byte)'1',
		Open = (Byte)'2',
		Fund = (Byte)'3',
		Settlement = (Byte)'4',
		Company = (Byte)'5',
		Corporation = (Byte)'6',
		LinkMan = (Byte)'7',
		Ledger = (Byte)'8',
		Trustee = (Byte)'9',
		TrusteeCorporation = (Byte)'A',
		TrusteeOpen = (Byte)'B',
		TrusteeContact = (Byte)'C',
		ForeignerRefer = (Byte)'D',
		CorporationRefer = (Byte)'E',
	}
	public enum EnumBusinessClassType : Byte
	{
		Delivery = (Byte)'1',
		CommissionAgent = (Byte)'2',
		ForeignExchange = (Byte)'3',
		DeliveryAgent = (Byte)'4',
	}
	/// <summary>
	/// Digits, then 'A' to 'M', then OtherCard = lowercase 'x' (120). Case matters: 'X' (88) casts
	/// to an unnamed value.
	/// </summary>
	public enum EnumIdCardTypeType : Byte
	{
		EID = (Byte)'0',
		IDCard = (Byte)'1',
		OfficerIDCard = (Byte)'2',
		SoldierIDCard = (Byte)'3',
		PoliceIDCard = (Byte)'4',
		ShortIDCard = (Byte)'5',
		HuKouBook = (Byte)'6',
		Passport = (Byte)'7',
		TaiwanCompatriotIDCard = (Byte)'8',
		HomeComingCard = (Byte)'9',
		LicenseNo = (Byte)'A',
		TaxNo = (Byte)'B',
		HMMainlandTravelPermit = (Byte)'C',
		TwMainlandTravelPermit = (Byte)'D',
		DrivingLicense = (Byte)'E',
		SocialID = (Byte)'F',
		LocalID = (Byte)'G',
		BusinessRegistration = (Byte)'H',
		HKMCIDCard = (Byte)'I',
		AccountsPermits = (Byte)'J',
		FrgPrmtERCEL = (Byte)'K',
		FrgPrmtPRC = (Byte)'L',
		CorporationCertNo = (Byte)'M',
		OtherCard = (Byte)'x',
	}
#if WELRORIX_UNBUILT_COPY
	/// <summary>
	/// Single member, SpecClientID = '1'.
	/// </summary>
	public enum EnumClientIDTypeType : Byte
	{
		SpecClientID = (Byte)'1',
	}
#endif
	/// <summary>
	/// Net '1', Long '2', Short '3'. Direction of a position is coded separately from
	/// EnumDirectionType, which uses '0' Buy and '1' Sell.
	/// </summary>
	public enum EnumPosiDirectionType : Byte
	{
		Net = (Byte)'1',
		Long = (Byte)'2',
		Short = (Byte)'3',
	}
	/// <summary>
	/// Today '1' and History '2'. EnumPositionDateTypeType has a nearly identical name but a
	/// different meaning for the same bytes ('1' UseHistory, '2' NoUseHistory).
	/// </summary>
	public enum EnumPositionDateType : Byte
	{
		Today = (Byte)'1',
		History = (Byte)'2',
	}
	public enum EnumPositionDateTypeType : Byte
	{
		UseHistory = (Byte)'1',
		NoUseHistory = (Byte)'2',
	}
	public enum EnumPositionTypeType : Byte
	{
		Net = (Byte)'1',
		Gross = (Byte)'2',
	}
	/// <summary>
	/// LastPrice is '0' (48); the rest follow to '3' OTC.
	/// </summary>
	public enum EnumPriceSourceType : Byte
	{
		LastPrice = (Byte)'0',
		Buy = (Byte)'1',
		Sell = (Byte)'2',
		OTC = (Byte)'3',
	}
	public enum EnumProcessStatusType : Byte
	{
		NotProcess = (Byte)'0',
		StartProcess = (Byte)'1',
		Finished = (Byte)'2',
	}
	public enum EnumProductTypeType : Byte
	{
		Futures = (Byte)'1',
		Options = (Byte)'2',
	}
	public enum EnumPromptTypeType : Byte
	{
		Instrument = (Byte)'1',
		Margin = (Byte)'2',
	}
	public enum EnumPropertyInvestorRangeType : Byte
	{
		All = (Byte)'1',
		Property = (Byte)'2',
		Single = (Byte)'3',
	}
	public enum EnumPublishStatusType : Byte
	{
		None = (Byte)'1',
		Publishing = (Byte)'2',
		Published = (Byte)'3',
	}
	public enum EnumQueryInvestorRangeType : Byte
	{
		All = (Byte)'1',
		Group = (Byte)'2',
		Single = (Byte)'3',
	}
	public enum EnumQuestionTypeType : Byte
	{
		Radio = (Byte)'1',
		Option = (Byte)'2',
		Blank = (Byte)'3',
	}
	public enum EnumRateInvestorRangeType : Byte
	{
		All = (Byte)'1',
		Model = (Byte)'2',
		Single = (Byte)'3',
	}
	/// <summary>
	/// Only '2' is named. A '1' byte cast to this type is unnamed.
	/// </summary>
	public enum EnumRateTypeType : Byte
	{
		MarginRate = (Byte)'2',
	}
	public enum EnumRatioAttrType : Byte
	{
		Trade = (Byte)'0',
		Settlement = (Byte)'1',
	}
	/// <summary>
	/// Three two-letter codes, '0' to '2'.
	/// </summary>
	public enum EnumReasonType : Byte
	{
		CD = (Byte)'0',
		ZT = (Byte)'1',
		QT = (Byte)'2',
	}
	public enum EnumReportStatusType : Byte
	{
		NoCreate = (Byte)'0',
		Create = (Byte)'1',
		Created = (Byte)'2',
		CreateFail = (Byte)'3',
	}
	public enum EnumReqRspTypeType : Byte
	{
		Request = (Byte)'0',
		Response = (Byte)'1',
	}
	/// <summary>
	/// Level1 to Level9 map to '1' to '9', so each member's byte minus 48 equals its level number.
	/// For example, Level7 is 55, and 55 - 48 = 7.
	/// </summary>
	public enum EnumReturnLevelType : Byte
	{
		Level1 = (Byte)'1',
		Level2 = (Byte)'2',
		Level3 = (Byte)'3',
		Level4 = (Byte)'4',
		Level5 = (Byte)'5',
		Level6 = (Byte)'6',
		Level7 = (Byte)'7',
		Level8 = (Byte)'8',
		Level9 = (Byte)'9',
	}
	public enum EnumResponseValueType : Byte
	{
		Right = (Byte)'0',
		Refuse = (Byte)'1',
	}
	public enum EnumReturnPatternType : Byte
	{
		ByVolume = (Byte)'1',
		ByFeeOnHand = (Byte)'2',
	}
	public enum EnumReturnStandardType : Byte
	{
		ByPeriod = (Byte)'1',
		ByStandard = (Byte)'2',
	}
	public enum EnumReturnStyleType : Byte
	{
		All = (Byte)'1',
		ByProduct = (Byte)'2',
	}
	/// <summary>
	/// Member names equal their characters: O is 79, T 84, P 80, F 70.
	/// </summary>
	public enum EnumSHFEUploadFileNameType : Byte
	{
		O = (Byte)'O',
		T = (Byte)'T',
		P = (Byte)'P',
		F = (Byte)'F',
	}
	/// <summary>
	/// Four rights, '1' Freeze to '4' RelieveOpenLimit.
	/// </summary>
	public enum EnumRightParamTypeType : Byte
	{
		Freeze = (Byte)'1',
		FreezeActive = (Byte)'2',
		OpenLimit = (Byte)'3',
		RelieveOpenLimit = (Byte)'4',
	}
	public enum EnumRiskNotifyMethodType : Byte
	{
		System = (Byte)'0',
		SMS = (Byte)'1',
		EMail = (Byte)'2',
		Manual = (Byte)'3',
	}
	public enum EnumRiskNotifyStatusType : Byte
	{
		NotGen = (Byte)'0',
		Generated = (Byte)'1',
		SendError = (Byte)'2',
		SendOk = (Byte)'3',
		Received = (Byte)'4',
		Confirmed = (Byte)'5',
	}
	public enum EnumRiskUserEventType : Byte
	{
		ExportData = (Byte)'0',
	}
	public enum EnumSaveStatusType : Byte
	{
		UnSaveData = (Byte)'0',
		SaveDatad = (Byte)'1',
	}
	public enum EnumSendMethodType : Byte
	{
		ByAPI = (Byte)'1',
		ByFile = (Byte)'2',
	}
	public enum EnumSettArchiveStatusType : Byte
	{
		UnArchived = (Byte)'0',
		Archiving = (Byte)'1',
		Archived = (Byte)'2',
		ArchiveFail = (Byte)'3',
	}
	public enum EnumSettlementBillTypeType : Byte
	{
		Day = (Byte)'0',
		Month = (Byte)'1',
	}
	/// <summary>
	/// EnumSyncDataStatusType repeats '0' to '2' with the same names, but lacks '3' Finished.
	/// </summary>
	public enum EnumSettlementStatusType : Byte
	{
		Initialize = (Byte)'0',
		Settlementing = (Byte)'1',
		Settlemented = (Byte)'2',
		Finished = (Byte)'3',
	}
	/// <summary>
	/// Identical codes to EnumAMLCheckLevelType. The two are distinct types with no implicit
	/// conversion.
	/// </summary>
	public enum EnumRiskLevelType : Byte
	{
		Low = (Byte)'1',
		Normal = (Byte)'2',
		Focus = (Byte)'3',
		Risk = (Byte)'4',
	}
	public enum EnumSettleManagerTypeType : Byte
	{
		Before = (Byte)'1',
		Settlement = (Byte)'2',
		After = (Byte)'3',
		Settlemented = (Byte)'4',
	}
	public enum EnumItemTypeType : Byte
	{
		Parameter = (Byte)'1',
		Function = (Byte)'2',
	}
	public enum EnumSettleManagerGroupType : Byte
	{
		Exhcange = (Byte)'1',
		ASP = (Byte)'2',
		CSRC = (Byte)'3',
	}
	public enum EnumSettleManagerLevelType : Byte
	{
		Must = (Byte)'1',
		Alarm = (Byte)'2',
		Prompt = (Byte)'3',
		Ignore = (Byte)'4',
	}
	/// <summary>
	/// '0' WaitSend through '3' Failed.
	/// </summary>
	public enum EnumSquareStatusType : Byte
	{
		WaitSend = (Byte)'0',
		Sending = (Byte)'1',
		Success = (Byte)'2',
		Failed = (Byte)'3',
	}
	/// <summary>
	/// Seven states, '0' to '6'. Fail '5' and SendFail '3' are distinct bytes.
	/// </summary>
	public enum EnumSendTypeType : Byte
	{
		NoSend = (Byte)'0',
		Sended = (Byte)'1',
		Generated = (Byte)'2',
		SendFail = (Byte)'3',
		Success = (Byte)'4',
		Fail = (Byte)'5',
		Cancel = (Byte)'6',
	}
	/// <summary>
	/// Same five names as parts of EnumSendTypeType but different codes. Success is '4' here and in
	/// EnumSendTypeType too, while Cancel is '1' here and '6' there.
	/// </summary>
	public enum EnumOfflineTranStatusType : Byte
	{
		Wait = (Byte)'0',
		Cancel = (Byte)'1',
		Send = (Byte)'2',
		Fail = (Byte)'3',
		Success = (Byte)'4',
	}
	public enum EnumStandardStatusType : Byte
	{
		Standard = (Byte)'0',
		NonStandard = (Byte)'1',
	}
	public enum EnumBridgeTypeType : Byte
	{
		ExchToBank = (Byte)'0',
		BankToExch = (Byte)'1',
	}
	public enum EnumSpecialCreateRuleType : Byte
	{
		NoSpecialRule = (Byte)'0',
		NoSpringFestival = (Byte)'1',
	}
	public enum EnumSponsorTypeType : Byte
	{
		Broker = (Byte)'0',
		Bank = (Byte)'1',
	}
	public enum EnumBasisPriceTypeType : Byte
	{
		LastSettlementPrice = (Byte)'1',
		LaseClosePrice = (Byte)'2',
	}
	public enum EnumStatModeType : Byte
	{
		Non = (Byte)'0',
		Instrument = (Byte)'1',
		Product = (Byte)'2',
		Investor = (Byte)'3',
	}
	public enum EnumClearingPriceSourceType : Byte
	{
		LastPriceInLastSettlement = (Byte)'1',
		LastPriceInThisSettlement = (Byte)'2',
	}
	public enum EnumClearPriceTypeType : Byte
	{
		ClearingPrice = (Byte)'1',
		SettlementPrice = (Byte)'2',
	}
	public enum EnumStartModeType : Byte
	{
		Normal = (Byte)'1',
		Emerge = (Byte)'2',
		Restore = (Byte)'3',
	}
	public enum EnumStrikeModeType : Byte
	{
		Continental = (Byte)'0',
		American = (Byte)'1',
		Bermuda = (Byte)'2',
	}
	public enum EnumStrikeOffsetTypeType : Byte
	{
		RealValue = (Byte)'1',
		ProfitValue = (Byte)'2',
		RealRatio = (Byte)'3',
		ProfitRatio = (Byte)'4',
	}
	public enum EnumStrikeTypeType : Byte
	{
		Hedge = (Byte)'0',
		Match = (Byte)'1',
	}
	public enum EnumSwapSourceTypeType : Byte
	{
		Manual = (Byte)'0',
		Automatic = (Byte)'1',
	}
	public enum EnumSyncDataStatusType : Byte
	{
		Initialize = (Byte)'0',
		Settlementing = (Byte)'1',
		Settlemented = (Byte)'2',
	}
	/// <summary>
	/// Yes is '0' (48) and No is '1' (49), and both are non-zero. Testing the raw byte for non-zero
	/// cannot distinguish them, so compare against the members. EnumYesNoIndicatorType uses the
	/// same coding.
	/// </summary>
	public enum EnumSyncFlagType : Byte
	{
		Yes = (Byte)'0',
		No = (Byte)'1',
	}
	public enum EnumSyncModeType : Byte
	{
		ASync = (Byte)'0',
		Sync = (Byte)'1',
	}
	/// <summary>
	/// Common is '#' (35) and Tas is '0' (48). Common sorts below Tas numerically even though it is
	/// declared first.
	/// </summary>
	public enum EnumSpecPosiTypeType : Byte
	{
		Common = (Byte)'#',
		Tas = (Byte)'0',
	}
	public enum EnumTasMarginPriceTypeType : Byte
	{
		PreSettlementPrice = (Byte)'1',
		ULimitPrice = (Byte)'2',
	}
	public enum EnumSpecProductTypeType : Byte
	{
		CzceHedge = (Byte)'1',
		IneForeignCurrency = (Byte)'2',
		DceOpenClose = (Byte)'3',
	}
	public enum EnumSyncTypeType : Byte
	{
		OneOffSync = (Byte)'0',
		TimerSync = (Byte)'1',
		TimerFullSync = (Byte)'2',
	}
	/// <summary>
	/// Seven operations, '1' to '7'. The mixed-case names (AcTive, CanCel, ReSet) are the
	/// identifiers as written.
	/// </summary>
	public enum EnumSysOperModeType : Byte
	{
		Add = (Byte)'1',
		Update = (Byte)'2',
		Delete = (Byte)'3',
		Copy = (Byte)'4',
		AcTive = (Byte)'5',
		CanCel = (Byte)'6',
		ReSet = (Byte)'7',
	}
	/// <summary>
	/// '0' to '9', then 'A' (65) to 'F' (70).
	/// </summary>
	public enum EnumSysOperTypeType : Byte
	{
		UpdatePassword = (Byte)'0',
		UserDepartment = (Byte)'1',
		RoleManager = (Byte)'2',
		RoleFunction = (Byte)'3',
		BaseParam = (Byte)'4',
		SetUserID = (Byte)'5',
		SetUserRole = (Byte)'6',
		UserIpRestriction = (Byte)'7',
		DepartmentManager = (Byte)'8',
		DepartmentCopy = (Byte)'9',
		Tradingcode = (Byte)'A',
		InvestorStatus = (Byte)'B',
		InvestorAuthority = (Byte)'C',
		PropertySet = (Byte)'D',
		ReSetInvestorPasswd = (Byte)'E',
		InvestorPersonalityInfo = (Byte)'F',
	}
	public enum EnumSysSettlementStatusType : Byte
	{
		NonActive = (Byte)'1',
		Startup = (Byte)'2',
		Operating = (Byte)'3',
		Settlement = (Byte)'4',
		SettlementFinished = (Byte)'5',
	}
	/// <summary>
	/// MarginModelRight ('9') is declared before IsStandardActive ('8'). Declaration order does not
	/// set values, and Enum.GetValues returns members sorted by value. Lowercase and uppercase
	/// codes are distinct: InvestorIDType 'a' is 97 while IsSync 'A' is 65, and FreezeMaxReMain 'r'
	/// (114) differs from CSRCData 'R' (82).
	/// </summary>
	public enum EnumSystemParamIDType : Byte
	{
		InvestorIDMinLength = (Byte)'1',
		AccountIDMinLength = (Byte)'2',
		UserRightLogon = (Byte)'3',
		SettlementBillTrade = (Byte)'4',
		TradingCode = (Byte)'5',
		CheckFund = (Byte)'6',
		CommModelRight = (Byte)'7',
		MarginModelRight = (Byte)'9',
		IsStandardActive = (Byte)'8',
		UploadSettlementFile = (Byte)'U',
		DownloadCSRCFile = (Byte)'D',
		SettlementBillFile = (Byte)'S',
		CSRCOthersFile = (Byte)'C',
		InvestorPhoto = (Byte)'P',
		CSRCData = (Byte)'R',
		InvestorPwdModel = (Byte)'I',
		CFFEXInvestorSettleFile = (Byte)'F',
		InvestorIDType = (Byte)'a',
		FreezeMaxReMain = (Byte)'r',
		IsSync = (Byte)'A',
		RelieveOpenLimit = (Byte)'O',
		IsStandardFreeze = (Byte)'X',
		CZCENormalProductHedge = (Byte)'B',
	}
	public enum EnumSystemStatusType : Byte
	{
		NonActive = (Byte)'1',
		Startup = (Byte)'2',
		Initialize = (Byte)'3',
		Initialized = (Byte)'4',
		Close = (Byte)'5',
		Closed = (Byte)'6',
		Settlement = (Byte)'7',
	}
	/// <summary>
	/// The only enum here backed by Int32 with plain numbers 0, 1, 2 instead of char codes. Its
	/// default value 0 is THOST_TERT_RESTART.
	/// </summary>
	public enum EnumTeResumeType : Int32
	{
		THOST_TERT_RESTART = 0,
		THOST_TERT_RESUME = 1,
		THOST_TERT_QUICK = 2,
	}
	public enum EnumSystemTypeType : Byte
	{
		FutureBankTransfer = (Byte)'0',
		StockBankTransfer = (Byte)'1',
		TheThirdPartStore = (Byte)'2',
	}
	public enum EnumTemplateTypeType : Byte
	{
		Full = (Byte)'1',
		Increment = (Byte)'2',
		BackUp = (Byte)'3',
	}
	public enum EnumTradeSumStatModeType : Byte
	{
		Instrument = (Byte)'1',
		Product = (Byte)'2',
		Exchange = (Byte)'3',
	}
	/// <summary>
	/// Six conditions, '1' to '6'.
	/// </summary>
	public enum EnumTimeConditionType : Byte
	{
		IOC = (Byte)'1',
		GFS = (Byte)'2',
		GFD = (Byte)'3',
		GTD = (Byte)'4',
		GTC = (Byte)'5',
		GFA = (Byte)'6',
	}
	/// <summary>
	/// Codes are letters, not in alphabetical order. BalanceMorgage is lowercase 'a' (97), distinct
	/// from IsAuthForce 'A' (65).
	/// </summary>
	public enum EnumTradeParamIDType : Byte
	{
		EncryptionStandard = (Byte)'E',
		RiskMode = (Byte)'R',
		RiskModeGlobal = (Byte)'G',
		modeEncode = (Byte)'P',
		tickMode = (Byte)'T',
		SingleUserSessionMaxNum = (Byte)'S',
		LoginFailMaxNum = (Byte)'L',
		IsAuthForce = (Byte)'A',
		IsPosiFreeze = (Byte)'F',
		IsPosiLimit = (Byte)'M',
		ForQuoteTimeInterval = (Byte)'Q',
		IsFuturePosiLimit = (Byte)'B',
		IsFutureOrderFreq = (Byte)'C',
		IsExecOrderProfit = (Byte)'H',
		IsCheckBankAcc = (Byte)'I',
		PasswordDeadLine = (Byte)'J',
		IsStrongPassword = (Byte)'K',
		BalanceMorgage = (Byte)'a',
		MinPwdLen = (Byte)'O',
		LoginFailMaxNumForIP = (Byte)'U',
		PasswordPeriod = (Byte)'V',
	}
	public enum EnumTradeSourceType : Byte
	{
		NORMAL = (Byte)'0',
		QUERY = (Byte)'1',
	}
	/// <summary>
	/// Four states, '1' to '4'. Zero is not among them.
	/// </summary>
	public enum EnumTraderConnectStatusType : Byte
	{
		NotConnected = (Byte)'1',
		Connected = (Byte)'2',
		QryInstrumentSent = (Byte)'3',
		SubPrivateFlow = (Byte)'4',
	}
	public enum EnumVirBankAccTypeType : Byte
	{
		BankBook = (Byte)'1',
		BankCard = (Byte)'2',
		CreditCard = (Byte)'3',
	}
	public enum EnumTradingRoleType : Byte
	{
		Broker = (Byte)'1',
		Host = (Byte)'2',
		Maker = (Byte)'3',
	}
	public enum EnumVirDealStatusType : Byte
	{
		Dealing = (Byte)'1',
		DeaclSucceed = (Byte)'2',
	}
	/// <summary>
	/// SplitCombination is '#' (35), below Common '0' (48).
	/// </summary>
	public enum EnumTradeTypeType : Byte
	{
		SplitCombination = (Byte)'#',
		Common = (Byte)'0',
		OptionsExecution = (Byte)'1',
		OTC = (Byte)'2',
		EFPDerived = (Byte)'3',
		CombinationDerived = (Byte)'4',
		BlockTrade = (Byte)'5',
	}
	/// <summary>
	/// Seven states, '0' to '6'.
	/// </summary>
	public enum EnumVirTradeStatusType : Byte
	{
		NaturalDeal = (Byte)'0',
		SucceedEnd = (Byte)'1',
		FailedEND = (Byte)'2',
		Exception = (Byte)'3',
		ManualDeal = (Byte)'4',
		MesException = (Byte)'5',
		SysException = (Byte)'6',
	}
	public enum EnumTradingRightType : Byte
	{
		Allow = (Byte)'0',
		CloseOnly = (Byte)'1',
		Forbidden = (Byte)'2',
	}
	public enum EnumVirementAvailAbilityType : Byte
	{
		NoAvailAbility = (Byte)'0',
		AvailAbility = (Byte)'1',
		Repeal = (Byte)'2',
	}
	public enum EnumTransferTypeType : Byte
	{
		BankToFuture = (Byte)'0',
		FutureToBank = (Byte)'1',
	}
	public enum EnumVirementStatusType : Byte
	{
		Natural = (Byte)'0',
		Canceled = (Byte)'9',
	}
	/// <summary>
	/// The numeric suffixes are part of the names only. Each value is a single character, so
	/// (Byte)BankBankToFuture_102001 is 49.
	/// </summary>
	public enum EnumVirementTradeCodeType : Byte
	{
		BankBankToFuture_102001 = (Byte)'1',
		BankFutureToBank_102002 = (Byte)'2',
		FutureBankToFuture_202001 = (Byte)'3',
		FutureFutureToBank_202002 = (Byte)'4',
	}
	public enum EnumTransferValidFlagType : Byte
	{
		Invalid = (Byte)'0',
		Valid = (Byte)'1',
		Reverse = (Byte)'2',
	}
	/// <summary>
	/// Seven end states, '0' to '6'.
	/// </summary>
	public enum EnumTxnEndFlagType : Byte
	{
		NormalProcessing = (Byte)'0',
		Success = (Byte)'1',
		Failed = (Byte)'2',
		Abnormal = (Byte)'3',
		ManualProcessedForException = (Byte)'4',
		CommuFailedNeedManualProcess = (Byte)'5',
		SysErrorNeedManualProcess = (Byte)'6',
	}
	public enum EnumUOAAssetmgrTypeType : Byte
	{
		Futures = (Byte)'1',
		SpecialOrgan = (Byte)'2',
	}
	/// <summary>
	/// Four codes, '1' to '4'.
	/// </summary>
	public enum EnumUOAAutoSendType : Byte
	{
		ASR = (Byte)'1',
		ASNR = (Byte)'2',
		NSAR = (Byte)'3',
		NSR = (Byte)'4',
	}
	public enum EnumUsedStatusType : Byte
	{
		Unused = (Byte)'0',
		Used = (Byte)'1',
		Fail = (Byte)'2',
	}
	/// <summary>
	/// '1' to '6', then Other '9' (57).
	/// </summary>
	public enum EnumUserEventTypeType : Byte
	{
		Login = (Byte)'1',
		Logout = (Byte)'2',
		Trading = (Byte)'3',
		TradingError = (Byte)'4',
		UpdatePassword = (Byte)'5',
		Authenticate = (Byte)'6',
		Other = (Byte)'9',
	}
	public enum EnumUserRangeType : Byte
	{
		All = (Byte)'0',
		Single = (Byte)'1',
	}
	public enum EnumValueMethodType : Byte
	{
		Absolute = (Byte)'0',
		Ratio = (Byte)'1',
	}
	public enum EnumUserRightTypeType : Byte
	{
		Logon = (Byte)'1',
		Transfer = (Byte)'2',
		EMail = (Byte)'3',
		Fax = (Byte)'4',
		ConditionOrder = (Byte)'5',
	}
	/// <summary>
	/// Three codes, '1' to '3'.
	/// </summary>
	public enum EnumVolumeConditionType : Byte
	{
		AV = (Byte)'1',
		MV = (Byte)'2',
		CV = (Byte)'3',
	}
	public enum EnumUserTypeType : Byte
	{
		Investor = (Byte)'0',
		Operator = (Byte)'1',
		SuperUser = (Byte)'2',
	}
	/// <summary>
	/// Same coding as EnumSyncFlagType: Yes is '0' and No is '1'. A cast from bool (false 0, true
	/// 1) matches neither member.
	/// </summary>
	public enum EnumYesNoIndicatorType : Byte
	{
		Yes = (Byte)'0',
		No = (Byte)'1',
	}
	public enum EnumCombDirectionType : Byte
	{
		Comb = (Byte)'0',
		UnComb = (Byte)'1',
	}
	/// <summary>
	/// Hedge1 to Hedge5 map to '1' to '5'.
	/// </summary>
	public enum EnumCombHedgeFlagType : Byte
	{
		Hedge1 = (Byte)'1',
		Hedge2 = (Byte)'2',
		Hedge3 = (Byte)'3',
		Hedge4 = (Byte)'4',
		Hedge5 = (Byte)'5',
	}
	/// <summary>
	/// Ten letter codes, 'A' (65) to 'J' (74). The *R names take 'A' to 'E' and the *P names take
	/// 'F' to 'J', so AP is 'F', not 'A'.
	/// </summary>
	public enum EnumCombOffsetFlagType : Byte
	{
		AR = (Byte)'A',
		BR = (Byte)'B',
		CR = (Byte)'C',
		DR = (Byte)'D',
		ER = (Byte)'E',
		AP = (Byte)'F',
		BP = (Byte)'G',
		CP = (Byte)'H',
		DP = (Byte)'I',
		EP = (Byte)'J',
	}
	/// <summary>
	/// After '9' the codes run 'A' to 'F' and then skip to 'H' (72). A 'G' byte (71) casts to an
	/// unnamed value.
	/// </summary>
	public enum EnumContingentConditionType : Byte
	{
		Immediately = (Byte)'1',
		Touch = (Byte)'2',
		TouchProfit = (Byte)'3',
		ParkedOrder = (Byte)'4',
		LastPriceGreaterThanStopPrice = (Byte)'5',
		LastPriceGreaterEqualStopPrice = (Byte)'6',
		LastPriceLesserThanStopPrice = (Byte)'7',
		LastPriceLesserEqualStopPrice = (Byte)'8',
		AskPriceGreaterThanStopPrice = (Byte)'9',
		AskPriceGreaterEqualStopPrice = (Byte)'A',
		AskPriceLesserThanStopPrice = (Byte)'B',
		AskPriceLesserEqualStopPrice = (Byte)'C',
		BidPriceGreaterThanStopPrice = (Byte)'D',
		BidPriceGreaterEqualStopPrice = (Byte)'E',
		BidPriceLesserThanStopPrice = (Byte)'F',
		BidPriceLesserEqualStopPrice = (Byte)'H',
	}
	/// <summary>
	/// Buy '0' (48), Sell '1' (49). Because these are not flags, combining them with | gives 49,
	/// which reads as Sell.
	/// </summary>
	public enum EnumDirectionType : Byte
	{
		Buy = (Byte)'0',
		Sell = (Byte)'1',
	}
	public enum EnumExchangePropertyType : Byte
	{
		Normal = (Byte)'0',
		GenOrderByTrade = (Byte)'1',
	}
#if WELRORIX_UNBUILT_COPY
	/// <summary>
	/// Eight reasons, '0' NotForceClose to '7'.
	/// </summary>
	public enum EnumForceCloseReasonType : Byte
	{
		NotForceClose = (Byte)'0',
		LackDeposit = (Byte)'1',
		ClientOverPositionLimit = (Byte)'2',
		MemberOverPositionLimit = (Byte)'3',
		NotMultiple = (Byte)'4',
		Violation = (Byte)'5',
		Other = (Byte)'6',
		PersonDeliv = (Byte)'7',
	}
#endif
	/// <summary>
	/// NotSend is '0' here, while EnumParkedOrderStatusType codes NotSend as '1'. Equal member
	/// names do not mean equal bytes.
	/// </summary>
	public enum EnumForQuoteStatusType : Byte
	{
		NotSend = (Byte)'0',
		Sent = (Byte)'1',
		Deleted = (Byte)'2',
	}
#if WELRORIX_UNBUILT_COPY
	/// <summary>
	/// Written with lowercase byte, the same type as Byte. ChangeLimitParam ('3') and the '7'/'8'
	/// members are declared after the letters. The values cover '1' to '9' plus 'a' (97) and 'b'
	/// (98).
	/// </summary>
	public enum EnumFunctionCodeType : byte
	{
		DataSync = (byte)'1',
		PlateFlow = (byte)'2',
		PasswordUpdate = (byte)'4',
		PlateFlowHalf = (byte)'5',
		FundShift = (byte)'6',
		PlateAutoFlow = (byte)'9',
		ExchangeStatus = (byte)'a',
		FastQuery = (byte)'b',
		ChangeLimitParam = (byte)'3',
		GenAgentRelation = (byte)'7',
		SetAgentRelation = (byte)'8',
	}
	public enum EnumFundIOTypeType : byte
	{
		In = (byte)'1',
		Out = (byte)'2',
	}
#endif
	/// <summary>
	/// Same codes as EnumInvestorTypeType: '1', '2', '3' and then '5' Market. A '4' byte is unnamed
	/// in both.
	/// </summary>
	public enum EnumHedgeTypeType : Byte
	{
		Speculation = (Byte)'1',
		Arbitrage = (Byte)'2',
		Hedge = (Byte)'3',
		Market = (Byte)'5',
	}
	public enum EnumHisDataStatusType : Byte
	{
		NormalActive = (Byte)'0',
		NonActive = (Byte)'1',
	}
	/// <summary>
	/// Four phases, '0' to '3'.
	/// </summary>
	public enum EnumInstLifePhaseType : Byte
	{
		NotStart = (Byte)'0',
		Started = (Byte)'1',
		Pause = (Byte)'2',
		Expired = (Byte)'3',
	}
	public enum EnumInstStatusEnterReasonType : Byte
	{
		Automatic = (Byte)'1',
		Manual = (Byte)'2',
		Fuse = (Byte)'3',
	}
	public enum EnumInstitutionTypeType : Byte
	{
		ArbitrageTrader = (Byte)'1',
		NormalTrader = (Byte)'2',
		MarketMaker = (Byte)'3',
	}
#if WELRORIX_UNBUILT_COPY
	public enum EnumInvestorTypeType : Byte
	{
		Speculation = (Byte)'1',
		Arbitrage = (Byte)'2',
		Hedge = (Byte)'3',
		Market = (Byte)'5',
	}
#endif
	public enum EnumIncludeCloseProfitType : Byte
	{
		ExcludeCloseProfit = (Byte)'1',
		IncludeCloseProfit = (Byte)'2',
	}
	public enum EnumLanguageTypeType : Byte
	{
		Chinese = (Byte)'1',
		English = (Byte)'2',
	}
	public enum EnumPTypeType : Byte
	{
		Parent = (Byte)'1',
		Administrator = (Byte)'2',
	}
	public enum EnumMortgageTypeType : Byte
	{
		In = (Byte)'0',
		Out = (Byte)'1',
	}
	/// <summary>
	/// Seven flags, '0' Open through '6' LocalForceClose.
	/// </summary>
	public enum EnumOffsetFlagType : Byte
	{
		Open = (Byte)'0',
		Close = (Byte)'1',
		ForceClose = (Byte)'2',
		CloseToday = (Byte)'3',
		CloseYesterday = (Byte)'4',
		ForceOff = (Byte)'5',
		LocalForceClose = (Byte)'6',
	}
	public enum EnumOptionsTypeType : Byte
	{
		CallOptions = (Byte)'1',
		PutOptions = (Byte)'2',
	}
	/// <summary>
	/// UnUsed '0', Abandon '1', SellClose '2'.
	/// </summary>
	public enum EnumOptSelfCloseTypeType : Byte
	{
		UnUsed = (Byte)'0',
		Abandon = (Byte)'1',
		SellClose = (Byte)'2',
	}
#if WELRORIX_UNBUILT_COPY
	public enum EnumOptSelfCloseFlagType : Byte
	{
		AutoClose = (Byte)'0',
		NotToClose = (Byte)'1',
	}
#endif
	public enum EnumOptionsModeType : Byte
	{
		Continental = (Byte)'0',
		American = (Byte)'1',
	}
	/// <summary>
	/// Uses lowercase 'a' (97) to 'c' (99). EnumOrderStatusType also uses 'a' to 'c', but for
	/// Unknown, NotTouched and Touched, so the same byte means different things in each.
	/// </summary>
	public enum EnumOrderActionStatusType : Byte
	{
		Submitted = (Byte)'a',
		Accepted = (Byte)'b',
		Rejected = (Byte)'c',
	}
	/// <summary>
	/// Because these are not flags, OR-ing members yields another member's code: AnyPrice |
	/// LimitPrice is 49 | 50 = 51, which is BestPrice. After '9' the codes run 'A' to 'G' (71).
	/// </summary>
	public enum EnumOrderPriceTypeType : Byte
	{
		AnyPrice = (Byte)'1',
		LimitPrice = (Byte)'2',
		BestPrice = (Byte)'3',
		LastPrice = (Byte)'4',
		LastPricePlusOneTicks = (Byte)'5',
		LastPricePlusTwoTicks = (Byte)'6',
		LastPricePlusThreeTicks = (Byte)'7',
		AskPrice1 = (Byte)'8',
		AskPrice1PlusOneTicks = (Byte)'9',
		AskPrice1PlusTwoTicks = (Byte)'A',
		AskPrice1PlusThreeTicks = (Byte)'B',
		BidPrice1 = (Byte)'C',
		BidPrice1PlusOneTicks = (Byte)'D',
		BidPrice1PlusTwoTicks = (Byte)'E',
		BidPrice1PlusThreeTicks = (Byte)'F',
		FiveLevelPrice = (Byte)'G',
	}
	/// <summary>
	/// Digits '0' to '5' for traded, queued and canceled states, then lowercase 'a' to 'c'.
	/// </summary>
	public enum EnumOrderStatusType : Byte
	{
		AllTraded = (Byte)'0',
		PartTradedQueueing = (Byte)'1',
		PartTradedNotQueueing = (Byte)'2',
		NoTradeQueueing = (Byte)'3',
		NoTradeNotQueueing = (Byte)'4',
		Canceled = (Byte)'5',
		Unknown = (Byte)'a',
		NotTouched = (Byte)'b',
		Touched = (Byte)'c',
	}
	/// <summary>
	/// Seven submit states, '0' InsertSubmitted to '6' ModifyRejected.
	/// </summary>
	public enum EnumOrderSubmitStatusType : Byte
	{
		InsertSubmitted = (Byte)'0',
		CancelSubmitted = (Byte)'1',
		ModifySubmitted = (Byte)'2',
		Accepted = (Byte)'3',
		InsertRejected = (Byte)'4',
		CancelRejected = (Byte)'5',
		ModifyRejected = (Byte)'6',
	}
	/// <summary>
	/// Eight types, '0' Normal to '7' DeriveFromEFPTrade.
	/// </summary>
	public enum EnumOrderTypeType : Byte
	{
		Normal = (Byte)'0',
		DeriveFromQuote = (Byte)'1',
		DeriveFromCombination = (Byte)'2',
		Combination = (Byte)'3',
		ConditionalOrder = (Byte)'4',
		Swap = (Byte)'5',
		DeriveFromBlockTrade = (Byte)'6',
		DeriveFromEFPTrade = (Byte)'7',
	}
	/// <summary>
	/// Five states, '0' Idle to '4' Upgrading.
	/// </summary>
	public enum EnumBankStatusType : Byte
	{
		Idle = (Byte)'0',
		Connecting = (Byte)'1',
		Opened = (Byte)'2',
		Offline = (Byte)'3',
		Upgrading = (Byte)'4',
	}
	public enum EnumDepartmentRangeType : Byte
	{
		All = (Byte)'1',
		Group = (Byte)'2',
		Single = (Byte)'3',
	}
	/// <summary>
	/// Starts at '1', so the default 0 of a fresh field matches no member. Compare
	/// EnumForQuoteStatusType, where NotSend is '0'.
	/// </summary>
	public enum EnumParkedOrderStatusType : Byte
	{
		NotSend = (Byte)'1',
		Send = (Byte)'2',
		Deleted = (Byte)'3',
	}
}
