/*
 * Turns callback data into .NET events. The namespace declares one delegate type for each callback
 * shape, and the partial PRITANIATraderAdapter class gives each shape a public event backed by its
 * own private delegate field. Subscribers attach and detach through custom add and remove
 * accessors that rebuild that field with Delegate.Combine and Delegate.Remove. A public raise_
 * method per event checks the field for null and then runs every handler on the caller's thread,
 * in attach order, with the arguments it was given. The class also holds native pointers and
 * routes Dispose through Cleanup to Release, and each accessor, raiser and Dispose ends with
 * GC.KeepAlive(this).
 */
using KingstarAPI;
using System;
using System.Collections.Generic;
using Native;

using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace PRITANIA
{
    #region delegate define
    /// <summary>
    /// FrontConnected takes no arguments, so a handler learns only that the event fired; every
    /// other delegate here carries at least one value.
    /// </summary>
    public delegate void FrontConnected();
    /// <summary>
    /// nReason is handed to handlers unchanged by raise_OnFrontDisconnected; nothing in this class
    /// interprets or range-checks it.
    /// </summary>
    public delegate void FrontDisconnected(int nReason);
    /// <summary>
    /// nTimeLapse is likewise forwarded untouched, so any meaning given to a particular value is
    /// decided by the handlers.
    /// </summary>
    public delegate void HeartBeatWarning(int nTimeLapse);
    /// <summary>
    /// Shape shared by the Rsp delegates: a payload record, a ThostFtdcRspInfoField, the request id
    /// and the bIsLast flag. The adapter neither inspects the info record nor collects replies
    /// across calls, so each raise reaches handlers as a separate call.
    /// </summary>
    public delegate void RspUserLogin(ThostFtdcRspUserLoginField pRspUserLogin, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspUserLogout(ThostFtdcUserLogoutField pUserLogout, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// Unlike the other Rsp delegates, RspError has no payload record; only the info record, the
    /// request id and bIsLast reach the handler.
    /// </summary>
    public delegate void RspError(ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspAuthenticate(ThostFtdcRspAuthenticateField pRspAuthenticateField, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspUserPasswordUpdate(ThostFtdcUserPasswordUpdateField pUserPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspTradingAccountPasswordUpdate(ThostFtdcTradingAccountPasswordUpdateField pTradingAccountPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspOrderInsert(ThostFtdcInputOrderField pInputOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspParkedOrderInsert(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspParkedOrderAction(ThostFtdcParkedOrderActionField pParkedOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspOrderAction(ThostFtdcInputOrderActionField pInputOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQueryMaxOrderVolume(ThostFtdcQueryMaxOrderVolumeField pQueryMaxOrderVolume, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspSettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspRemoveParkedOrder(ThostFtdcRemoveParkedOrderField pRemoveParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspRemoveParkedOrderAction(ThostFtdcRemoveParkedOrderActionField pRemoveParkedOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// Query delegates such as RspQryOrder keep the four-argument shape, and each raise passes
    /// exactly one record of the payload type.
    /// </summary>
    public delegate void RspQryOrder(ThostFtdcOrderField pOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryTrade(ThostFtdcTradeField pTrade, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryInvestorPosition(ThostFtdcInvestorPositionField pInvestorPosition, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryTradingAccount(ThostFtdcTradingAccountField pTradingAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryInvestor(ThostFtdcInvestorField pInvestor, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryTradingCode(ThostFtdcTradingCodeField pTradingCode, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryInstrumentMarginRate(ThostFtdcInstrumentMarginRateField pInstrumentMarginRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryInstrumentCommissionRate(ThostFtdcInstrumentCommissionRateField pInstrumentCommissionRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryExchange(ThostFtdcExchangeField pExchange, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryInstrument(ThostFtdcInstrumentField pInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryDepthMarketData(ThostFtdcDepthMarketDataField pDepthMarketData, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQrySettlementInfo(ThostFtdcSettlementInfoField pSettlementInfo, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryTransferBank(ThostFtdcTransferBankField pTransferBank, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryInvestorPositionDetail(ThostFtdcInvestorPositionDetailField pInvestorPositionDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryNotice(ThostFtdcNoticeField pNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQrySettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryInvestorPositionCombineDetail(ThostFtdcInvestorPositionCombineDetailField pInvestorPositionCombineDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryCFMMCTradingAccountKey(ThostFtdcCFMMCTradingAccountKeyField pCFMMCTradingAccountKey, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryEWarrantOffset(ThostFtdcEWarrantOffsetField pEWarrantOffset, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryTransferSerial(ThostFtdcTransferSerialField pTransferSerial, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryAccountregister(ThostFtdcAccountregisterField pAccountregister, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// Rtn delegates carry only the pushed record, with no request id and no bIsLast, so nothing in
    /// the arguments ties a call to an earlier request.
    /// </summary>
    public delegate void RtnOrder(ThostFtdcOrderField pOrder);
    public delegate void RtnTrade(ThostFtdcTradeField pTrade);
    /// <summary>
    /// ErrRtn delegates pair the input record with an info record and, like the Rtn ones, carry no
    /// request id or bIsLast.
    /// </summary>
    public delegate void ErrRtnOrderInsert(ThostFtdcInputOrderField pInputOrder, ThostFtdcRspInfoField pRspInfo);
    public delegate void ErrRtnOrderAction(ThostFtdcOrderActionField pOrderAction, ThostFtdcRspInfoField pRspInfo);
    public delegate void RtnInstrumentStatus(ThostFtdcInstrumentStatusField pInstrumentStatus);
    public delegate void RtnTradingNotice(ThostFtdcTradingNoticeInfoField pTradingNoticeInfo);
    public delegate void RtnErrorConditionalOrder(ThostFtdcErrorConditionalOrderField pErrorConditionalOrder);
    public delegate void RspQryContractBank(ThostFtdcContractBankField pContractBank, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryParkedOrder(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryParkedOrderAction(ThostFtdcParkedOrderActionField pParkedOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryTradingNotice(ThostFtdcTradingNoticeField pTradingNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryBrokerTradingParams(ThostFtdcBrokerTradingParamsField pBrokerTradingParams, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryBrokerTradingAlgos(ThostFtdcBrokerTradingAlgosField pBrokerTradingAlgos, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// The four transfer Rtn delegates take a ThostFtdcRspTransferField, while the six repeal Rtn
    /// delegates take a ThostFtdcRspRepealField, so a handler written for one group cannot be
    /// attached to the other.
    /// </summary>
    public delegate void RtnFromBankToFutureByBank(ThostFtdcRspTransferField pRspTransfer);
    public delegate void RtnFromFutureToBankByBank(ThostFtdcRspTransferField pRspTransfer);
    public delegate void RtnRepealFromBankToFutureByBank(ThostFtdcRspRepealField pRspRepeal);
    public delegate void RtnRepealFromFutureToBankByBank(ThostFtdcRspRepealField pRspRepeal);
    public delegate void RtnFromBankToFutureByFuture(ThostFtdcRspTransferField pRspTransfer);
    public delegate void RtnFromFutureToBankByFuture(ThostFtdcRspTransferField pRspTransfer);
    public delegate void RtnRepealFromBankToFutureByFutureManual(ThostFtdcRspRepealField pRspRepeal);
    public delegate void RtnRepealFromFutureToBankByFutureManual(ThostFtdcRspRepealField pRspRepeal);
    /// <summary>
    /// RtnQueryBankBalanceByFuture is the only delegate here whose payload is a
    /// ThostFtdcNotifyQueryAccountField.
    /// </summary>
    public delegate void RtnQueryBankBalanceByFuture(ThostFtdcNotifyQueryAccountField pNotifyQueryAccount);
    /// <summary>
    /// The transfer ErrRtn delegates pass the request record type, ThostFtdcReqTransferField,
    /// rather than a response record, next to the info record.
    /// </summary>
    public delegate void ErrRtnBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo);
    public delegate void ErrRtnFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo);
    /// <summary>
    /// The repeal ErrRtn delegates likewise pass the request type ThostFtdcReqRepealField, unlike
    /// the repeal Rtn delegates, which pass the response type.
    /// </summary>
    public delegate void ErrRtnRepealBankToFutureByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo);
    public delegate void ErrRtnRepealFutureToBankByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo);
    public delegate void ErrRtnQueryBankBalanceByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo);
    public delegate void RtnRepealFromBankToFutureByFuture(ThostFtdcRspRepealField pRspRepeal);
    public delegate void RtnRepealFromFutureToBankByFuture(ThostFtdcRspRepealField pRspRepeal);
    /// <summary>
    /// These transfer Rsp delegates also hand back the request record type, together with the
    /// request id and bIsLast.
    /// </summary>
    public delegate void RspFromBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspFromFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQueryBankAccountMoneyByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// The three account delegates below each take a different record type, so one handler
    /// signature does not fit all three events.
    /// </summary>
    public delegate void RtnOpenAccountByBank(ThostFtdcOpenAccountField pOpenAccount);
    public delegate void RtnCancelAccountByBank(ThostFtdcCancelAccountField pCancelAccount);
    public delegate void RtnChangeAccountByBank(ThostFtdcChangeAccountField pChangeAccount);
    /// <summary>
    /// RspQryInvestorOpenPosition reuses ThostFtdcInvestorPositionDetailField, the payload type of
    /// RspQryInvestorPositionDetail, so one method with that parameter list can be attached to both
    /// events.
    /// </summary>
    public delegate void RspQryInvestorOpenPosition(ThostFtdcInvestorPositionDetailField pInvestorPositionDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// Likewise, this delegate shares its payload type with RspQryInvestorPositionCombineDetail.
    /// </summary>
    public delegate void RspQryInvestorOpenCombinePosition(ThostFtdcInvestorPositionCombineDetailField pInvestorPositionCombineDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspBulkCancelOrder(ThostFtdcBulkCancelOrderField pBulkCancelOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// The payload here is KSTransferInfoResultField rather than a ThostFtdc type; the info,
    /// request id and bIsLast arguments keep the common shape.
    /// </summary>
    public delegate void RspQryTransferInfo(KSTransferInfoResultField pTransferInfo, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryOptionInstrTradeCost(ThostFtdcOptionInstrTradeCostField pOptionInstrTradeCost, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryOptionInstrCommRate(ThostFtdcOptionInstrCommRateField pOptionInstrCommRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    /// <summary>
    /// The exec-order and for-quote delegates from here on follow the same Rsp, ErrRtn and Rtn
    /// shapes as the order delegates above.
    /// </summary>
    public delegate void RspExecOrderInsert(ThostFtdcInputExecOrderField pInputExecOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspExecOrderAction(ThostFtdcInputExecOrderActionField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryExecOrder(ThostFtdcExecOrderField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspForQuoteInsert(ThostFtdcInputForQuoteField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void RspQryForQuote(ThostFtdcForQuoteField pForQuote, ThostFtdcRspInfoField pRspInfo, int nRequestID, bool bIsLast);
    public delegate void ErrRtnExecOrderInsert(ThostFtdcInputExecOrderField pInputExecOrder, ThostFtdcRspInfoField pRspInfo);
    public delegate void ErrRtnExecOrderAction(ThostFtdcExecOrderActionField pExecOrderAction, ThostFtdcRspInfoField pRspInfo);
    public delegate void ErrRtnForQuoteInsert(ThostFtdcInputForQuoteField pInputForQuote, ThostFtdcRspInfoField pRspInfo);
    /// <summary>
    /// RtnExecOrder carries one ThostFtdcExecOrderField, the same payload type that RspQryExecOrder
    /// delivers.
    /// </summary>
    public delegate void RtnExecOrder(ThostFtdcExecOrderField pInputExecOrder);
    /// <summary>
    /// MarshalAs(UnmanagedType.U1) fixes bIsLast as a one-byte value when an instance of this
    /// delegate is marshaled to or from a native function pointer: a byte of 0 becomes false and
    /// any nonzero byte true. An ordinary managed call ignores the attribute.
    /// </summary>
    public delegate void RspSubMarketData(ThostFtdcSpecificInstrumentField pSpecificInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAsAttribute(UnmanagedType.U1)] bool bIsLast);
    public delegate void RspUnSubMarketData(ThostFtdcSpecificInstrumentField pSpecificInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAsAttribute(UnmanagedType.U1)] bool bIsLast);
    /// <summary>
    /// RtnDepthMarketData takes one ThostFtdcDepthMarketDataField, the type that
    /// RspQryDepthMarketData also delivers, but without a request id or bIsLast.
    /// </summary>
    public delegate void RtnDepthMarketData(ThostFtdcDepthMarketDataField pDepthMarketData);

    #endregion

	public partial class PRITANIATraderAdapter : IDisposable
	{
        #region Event

        /// <summary>
        /// Custom accessors store subscribers in FrontConnected_delegate instead of a
        /// compiler-generated field, which is what lets raise_OnFrontConnected read that field
        /// directly. Both += and -= on the event run the explicit blocks below.
        /// </summary>
        public event FrontConnected OnFrontConnected
        {
            add
            {
                // Delegate.Combine returns a new multicast delegate with value appended and leaves
                // the old one untouched; if the field was null, the result is just value. Adding
                // the same handler twice makes it run twice per raise.
                FrontConnected_delegate = (FrontConnected)Delegate.Combine(FrontConnected_delegate, value);
                // GC.KeepAlive(this) marks the adapter as reachable up to this point, so the
                // collector cannot reclaim it while the accessor is still running, even though
                // nothing after the assignment uses it.
                GC.KeepAlive(this);
            }
            remove
            {
                // Delegate.Remove drops the last matching occurrence of value. If value was never
                // added, the field is unchanged, and removing the only handler leaves null.
                // Example: with A, B, A attached, removing A leaves A, B.
                FrontConnected_delegate = (FrontConnected)Delegate.Remove(FrontConnected_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// SpecialName marks raise_OnFrontConnected as a special member for tools that honour the
        /// flag; C# callers still see and call it as an ordinary public method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnFrontConnected()
        {

            // The null test is what lets a raise with no subscribers do nothing; invoking a null
            // field would throw NullReferenceException.
            if (FrontConnected_delegate != null)
            {
                // The call runs synchronously on the caller's thread and invokes handlers in
                // attach order. An exception from one handler skips the rest and leaves this
                // method.
                FrontConnected_delegate();

            }
            // Because the KeepAlive follows the invocation, the adapter stays reachable for the
            // whole handler run; if a handler throws, this line is not reached.
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnFrontDisconnected uses the same accessor pattern on FrontDisconnected_delegate. Each
        /// add or remove replaces the field with a new delegate and never edits the old list in
        /// place.
        /// </summary>
        public event FrontDisconnected OnFrontDisconnected
        {
            add
            {
                FrontDisconnected_delegate = (FrontDisconnected)Delegate.Combine(FrontDisconnected_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                FrontDisconnected_delegate = (FrontDisconnected)Delegate.Remove(FrontDisconnected_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnFrontDisconnected gives the same nReason to every handler: a raise with 7 while
        /// A then B are attached calls A(7), then B(7).
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnFrontDisconnected(int nReason)
        {

            if (FrontDisconnected_delegate != null)
            {
                FrontDisconnected_delegate(nReason);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Detaching a handler from OnHeartBeatWarning that was never attached leaves
        /// HeartBeatWarning_delegate as it was and throws nothing, because Delegate.Remove returns
        /// the source when nothing matches.
        /// </summary>
        public event HeartBeatWarning OnHeartBeatWarning
        {
            add
            {
                HeartBeatWarning_delegate = (HeartBeatWarning)Delegate.Combine(HeartBeatWarning_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                HeartBeatWarning_delegate = (HeartBeatWarning)Delegate.Remove(HeartBeatWarning_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnHeartBeatWarning forwards nTimeLapse without validation, so zero or negative
        /// values reach handlers exactly as passed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnHeartBeatWarning(int nTimeLapse)
        {

            if (HeartBeatWarning_delegate != null)
            {
                HeartBeatWarning_delegate(nTimeLapse);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspUserLogin is the first four-argument Rsp event; its handlers live in
        /// RspUserLogin_delegate and are managed by the same Combine and Remove calls.
        /// </summary>
        public event RspUserLogin OnRspUserLogin
        {
            add
            {
                RspUserLogin_delegate = (RspUserLogin)Delegate.Combine(RspUserLogin_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspUserLogin_delegate = (RspUserLogin)Delegate.Remove(RspUserLogin_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// The U1 attribute on bIsLast shapes the value only when this method is entered through a
        /// marshaled function pointer; a managed caller passes the bool as is. The method never
        /// branches on pRspInfo, so every reply reaches handlers the same way.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspUserLogin(ThostFtdcRspUserLoginField pRspUserLogin, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspUserLogin_delegate != null)
            {
                RspUserLogin_delegate(pRspUserLogin, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// A handler attached to OnRspUserLogout while raise_OnRspUserLogout is running is not
        /// called by that raise. Combine builds a new delegate, and the running call already holds
        /// the old invocation list.
        /// </summary>
        public event RspUserLogout OnRspUserLogout
        {
            add
            {
                RspUserLogout_delegate = (RspUserLogout)Delegate.Combine(RspUserLogout_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspUserLogout_delegate = (RspUserLogout)Delegate.Remove(RspUserLogout_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspUserLogout passes nRequestID through untouched: with handlers A and B and a
        /// request id of 3, A and then B each receive 3.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspUserLogout(ThostFtdcUserLogoutField pUserLogout, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspUserLogout_delegate != null)
            {
                RspUserLogout_delegate(pUserLogout, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Detaching from OnRspAuthenticate inside a handler does not stop the later handlers of
        /// the current raise, because the invocation list was fixed when the call began. The change
        /// applies from the next raise.
        /// </summary>
        public event RspAuthenticate OnRspAuthenticate
        {
            add
            {
                RspAuthenticate_delegate = (RspAuthenticate)Delegate.Combine(RspAuthenticate_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspAuthenticate_delegate = (RspAuthenticate)Delegate.Remove(RspAuthenticate_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspAuthenticate hands pRspAuthenticateField to handlers as the first argument,
        /// followed by pRspInfo, nRequestID and bIsLast in declaration order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspAuthenticate(ThostFtdcRspAuthenticateField pRspAuthenticateField, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspAuthenticate_delegate != null)
            {
                RspAuthenticate_delegate(pRspAuthenticateField, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// The cast around Delegate.Combine in OnRspUserPasswordUpdate is needed because Combine
        /// returns the base Delegate type; with two inputs of the field's type, the result has that
        /// type too.
        /// </summary>
        public event RspUserPasswordUpdate OnRspUserPasswordUpdate
        {
            add
            {
                RspUserPasswordUpdate_delegate = (RspUserPasswordUpdate)Delegate.Combine(RspUserPasswordUpdate_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspUserPasswordUpdate_delegate = (RspUserPasswordUpdate)Delegate.Remove(RspUserPasswordUpdate_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspUserPasswordUpdate returns normally whether or not anyone is subscribed, so a
        /// caller cannot learn from it that a reply went unhandled.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspUserPasswordUpdate(ThostFtdcUserPasswordUpdateField pUserPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspUserPasswordUpdate_delegate != null)
            {
                RspUserPasswordUpdate_delegate(pUserPasswordUpdate, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Attaching null to OnRspTradingAccountPasswordUpdate leaves the field unchanged, because
        /// Delegate.Combine with a null second argument returns the first.
        /// </summary>
        public event RspTradingAccountPasswordUpdate OnRspTradingAccountPasswordUpdate
        {
            add
            {
                RspTradingAccountPasswordUpdate_delegate = (RspTradingAccountPasswordUpdate)Delegate.Combine(RspTradingAccountPasswordUpdate_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspTradingAccountPasswordUpdate_delegate = (RspTradingAccountPasswordUpdate)Delegate.Remove(RspTradingAccountPasswordUpdate_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// Handlers of raise_OnRspTradingAccountPasswordUpdate run before its GC.KeepAlive call, so
        /// the adapter stays reachable for their whole run.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspTradingAccountPasswordUpdate(ThostFtdcTradingAccountPasswordUpdateField pTradingAccountPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspTradingAccountPasswordUpdate_delegate != null)
            {
                RspTradingAccountPasswordUpdate_delegate(pTradingAccountPasswordUpdate, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// RspOrderInsert_delegate is private, so outside code reaches OnRspOrderInsert only
        /// through these accessors, while any code holding the adapter can fire it through the
        /// public raise_OnRspOrderInsert.
        /// </summary>
        public event RspOrderInsert OnRspOrderInsert
        {
            add
            {
                RspOrderInsert_delegate = (RspOrderInsert)Delegate.Combine(RspOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspOrderInsert_delegate = (RspOrderInsert)Delegate.Remove(RspOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// With no subscriber, raise_OnRspOrderInsert discards pInputOrder and the info record;
        /// nothing is queued for handlers attached later.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspOrderInsert(ThostFtdcInputOrderField pInputOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspOrderInsert_delegate != null)
            {
                RspOrderInsert_delegate(pInputOrder, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Removing a handler from OnRspParkedOrderInsert by method group works because
        /// Delegate.Remove compares target and method, not delegate instances. += Handler followed
        /// by -= Handler detaches it, although each expression creates a fresh delegate.
        /// </summary>
        public event RspParkedOrderInsert OnRspParkedOrderInsert
        {
            add
            {
                RspParkedOrderInsert_delegate = (RspParkedOrderInsert)Delegate.Combine(RspParkedOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspParkedOrderInsert_delegate = (RspParkedOrderInsert)Delegate.Remove(RspParkedOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspParkedOrderInsert calls each handler once per subscription, in the order they
        /// were attached.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspParkedOrderInsert(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspParkedOrderInsert_delegate != null)
            {
                RspParkedOrderInsert_delegate(pParkedOrder, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// A lambda given to OnRspParkedOrderAction cannot be removed by writing the same lambda
        /// again, because each lambda expression compiles to its own method. Keep the delegate in a
        /// variable if it must be detached.
        /// </summary>
        public event RspParkedOrderAction OnRspParkedOrderAction
        {
            add
            {
                RspParkedOrderAction_delegate = (RspParkedOrderAction)Delegate.Combine(RspParkedOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspParkedOrderAction_delegate = (RspParkedOrderAction)Delegate.Remove(RspParkedOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspParkedOrderAction catches nothing: if the first of two handlers throws, the
        /// second is skipped and the exception reaches whoever called this method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspParkedOrderAction(ThostFtdcParkedOrderActionField pParkedOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspParkedOrderAction_delegate != null)
            {
                RspParkedOrderAction_delegate(pParkedOrderAction, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspOrderAction also accepts multicast values: adding a delegate that holds [B, C] to a
        /// field that holds [A] gives [A, B, C].
        /// </summary>
        public event RspOrderAction OnRspOrderAction
        {
            add
            {
                RspOrderAction_delegate = (RspOrderAction)Delegate.Combine(RspOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspOrderAction_delegate = (RspOrderAction)Delegate.Remove(RspOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspOrderAction forwards pInputOrderAction, a ThostFtdcInputOrderActionField,
        /// followed by the info record, the request id and the flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspOrderAction(ThostFtdcInputOrderActionField pInputOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspOrderAction_delegate != null)
            {
                RspOrderAction_delegate(pInputOrderAction, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Removing a multicast value from OnRspQueryMaxOrderVolume removes only a matching
        /// contiguous run: from [A, B, C], removing [B, C] leaves [A], but removing [A, C] leaves
        /// all three.
        /// </summary>
        public event RspQueryMaxOrderVolume OnRspQueryMaxOrderVolume
        {
            add
            {
                RspQueryMaxOrderVolume_delegate = (RspQueryMaxOrderVolume)Delegate.Combine(RspQueryMaxOrderVolume_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQueryMaxOrderVolume_delegate = (RspQueryMaxOrderVolume)Delegate.Remove(RspQueryMaxOrderVolume_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// The delegates here return void, so raise_OnRspQueryMaxOrderVolume gathers no handler
        /// results and returns nothing to its caller.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQueryMaxOrderVolume(ThostFtdcQueryMaxOrderVolumeField pQueryMaxOrderVolume, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQueryMaxOrderVolume_delegate != null)
            {
                RspQueryMaxOrderVolume_delegate(pQueryMaxOrderVolume, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspSettlementInfoConfirm and OnRspQrySettlementInfoConfirm have different delegate
        /// types with the same parameter list and separate fields. A method group fits both, but it
        /// needs its own += on each.
        /// </summary>
        public event RspSettlementInfoConfirm OnRspSettlementInfoConfirm
        {
            add
            {
                RspSettlementInfoConfirm_delegate = (RspSettlementInfoConfirm)Delegate.Combine(RspSettlementInfoConfirm_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspSettlementInfoConfirm_delegate = (RspSettlementInfoConfirm)Delegate.Remove(RspSettlementInfoConfirm_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// Nothing is cached between raises: raise_OnRspSettlementInfoConfirm gives handlers only
        /// its own arguments, never an earlier record.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspSettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspSettlementInfoConfirm_delegate != null)
            {
                RspSettlementInfoConfirm_delegate(pSettlementInfoConfirm, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// After every handler is removed from OnRspRemoveParkedOrder, its field returns to null,
        /// the same state as on a new adapter.
        /// </summary>
        public event RspRemoveParkedOrder OnRspRemoveParkedOrder
        {
            add
            {
                RspRemoveParkedOrder_delegate = (RspRemoveParkedOrder)Delegate.Combine(RspRemoveParkedOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspRemoveParkedOrder_delegate = (RspRemoveParkedOrder)Delegate.Remove(RspRemoveParkedOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// Because the field can return to null after unsubscribing, the null check in
        /// raise_OnRspRemoveParkedOrder matters for the adapter's whole lifetime, not just before
        /// the first subscription.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspRemoveParkedOrder(ThostFtdcRemoveParkedOrderField pRemoveParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspRemoveParkedOrder_delegate != null)
            {
                RspRemoveParkedOrder_delegate(pRemoveParkedOrder, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Attaching the same handler to OnRspRemoveParkedOrderAction twice and removing it once
        /// leaves one copy: [A, A] minus A is [A], so it still runs once per raise.
        /// </summary>
        public event RspRemoveParkedOrderAction OnRspRemoveParkedOrderAction
        {
            add
            {
                RspRemoveParkedOrderAction_delegate = (RspRemoveParkedOrderAction)Delegate.Combine(RspRemoveParkedOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspRemoveParkedOrderAction_delegate = (RspRemoveParkedOrderAction)Delegate.Remove(RspRemoveParkedOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspRemoveParkedOrderAction passes pRemoveParkedOrderAction as the payload and
        /// hands bIsLast on without comparing it to anything.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspRemoveParkedOrderAction(ThostFtdcRemoveParkedOrderActionField pRemoveParkedOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspRemoveParkedOrderAction_delegate != null)
            {
                RspRemoveParkedOrderAction_delegate(pRemoveParkedOrderAction, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Each accessor of OnRspQryOrder stores the new list before its KeepAlive, so once +=
        /// returns, the next raise includes the handler.
        /// </summary>
        public event RspQryOrder OnRspQryOrder
        {
            add
            {
                RspQryOrder_delegate = (RspQryOrder)Delegate.Combine(RspQryOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryOrder_delegate = (RspQryOrder)Delegate.Remove(RspQryOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryOrder delivers one ThostFtdcOrderField per call and keeps nothing between
        /// calls, so handlers that need several records must hold them themselves.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryOrder(ThostFtdcOrderField pOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryOrder_delegate != null)
            {
                RspQryOrder_delegate(pOrder, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Declaring OnRspQryTrade as an event stops outside code from assigning or invoking
        /// RspQryTrade_delegate directly; only += and -= reach these accessors.
        /// </summary>
        public event RspQryTrade OnRspQryTrade
        {
            add
            {
                RspQryTrade_delegate = (RspQryTrade)Delegate.Combine(RspQryTrade_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryTrade_delegate = (RspQryTrade)Delegate.Remove(RspQryTrade_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryTrade hands pTrade to handlers in attach order and stops at the first
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryTrade(ThostFtdcTradeField pTrade, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryTrade_delegate != null)
            {
                RspQryTrade_delegate(pTrade, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Handlers attached to OnRspQryInvestorPosition from several places run in the order they
        /// were added, because Combine always appends.
        /// </summary>
        public event RspQryInvestorPosition OnRspQryInvestorPosition
        {
            add
            {
                RspQryInvestorPosition_delegate = (RspQryInvestorPosition)Delegate.Combine(RspQryInvestorPosition_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorPosition_delegate = (RspQryInvestorPosition)Delegate.Remove(RspQryInvestorPosition_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// When RspQryInvestorPosition_delegate is null, raise_OnRspQryInvestorPosition does
        /// nothing beyond its KeepAlive.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInvestorPosition(ThostFtdcInvestorPositionField pInvestorPosition, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInvestorPosition_delegate != null)
            {
                RspQryInvestorPosition_delegate(pInvestorPosition, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Each add on OnRspQryTradingAccount allocates a new delegate holding the whole invocation
        /// list, so the cost of one subscription grows with the number already attached.
        /// </summary>
        public event RspQryTradingAccount OnRspQryTradingAccount
        {
            add
            {
                RspQryTradingAccount_delegate = (RspQryTradingAccount)Delegate.Combine(RspQryTradingAccount_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryTradingAccount_delegate = (RspQryTradingAccount)Delegate.Remove(RspQryTradingAccount_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryTradingAccount does not store pTradingAccount in any field, so a handler
        /// attached later cannot read a value raised earlier.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryTradingAccount(ThostFtdcTradingAccountField pTradingAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryTradingAccount_delegate != null)
            {
                RspQryTradingAccount_delegate(pTradingAccount, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// The remove accessor of OnRspQryInvestor never throws for an unknown handler; the field
        /// simply stays as it was.
        /// </summary>
        public event RspQryInvestor OnRspQryInvestor
        {
            add
            {
                RspQryInvestor_delegate = (RspQryInvestor)Delegate.Combine(RspQryInvestor_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestor_delegate = (RspQryInvestor)Delegate.Remove(RspQryInvestor_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInvestor forwards pInvestor and the three trailing arguments exactly as
        /// received.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInvestor(ThostFtdcInvestorField pInvestor, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInvestor_delegate != null)
            {
                RspQryInvestor_delegate(pInvestor, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// A handler attached to OnRspQryTradingCode is not attached to any other event, because
        /// each accessor writes only its own field.
        /// </summary>
        public event RspQryTradingCode OnRspQryTradingCode
        {
            add
            {
                RspQryTradingCode_delegate = (RspQryTradingCode)Delegate.Combine(RspQryTradingCode_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryTradingCode_delegate = (RspQryTradingCode)Delegate.Remove(RspQryTradingCode_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryTradingCode passes pRspInfo next to pTradingCode without reading it,
        /// leaving every check of the info record to handlers.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryTradingCode(ThostFtdcTradingCodeField pTradingCode, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryTradingCode_delegate != null)
            {
                RspQryTradingCode_delegate(pTradingCode, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Removing from OnRspQryInstrumentMarginRate a handler bound to a different object than
        /// the one added does not match, because Delegate.Remove compares the target as well as the
        /// method.
        /// </summary>
        public event RspQryInstrumentMarginRate OnRspQryInstrumentMarginRate
        {
            add
            {
                RspQryInstrumentMarginRate_delegate = (RspQryInstrumentMarginRate)Delegate.Combine(RspQryInstrumentMarginRate_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInstrumentMarginRate_delegate = (RspQryInstrumentMarginRate)Delegate.Remove(RspQryInstrumentMarginRate_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInstrumentMarginRate runs handlers on whatever thread calls it; nothing
        /// here moves the call to another thread.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInstrumentMarginRate(ThostFtdcInstrumentMarginRateField pInstrumentMarginRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInstrumentMarginRate_delegate != null)
            {
                RspQryInstrumentMarginRate_delegate(pInstrumentMarginRate, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// The Combine result replaces RspQryInstrumentCommissionRate_delegate in a single
        /// reference assignment, so a reader of the field sees either the old list or the new one,
        /// never a half-built list.
        /// </summary>
        public event RspQryInstrumentCommissionRate OnRspQryInstrumentCommissionRate
        {
            add
            {
                RspQryInstrumentCommissionRate_delegate = (RspQryInstrumentCommissionRate)Delegate.Combine(RspQryInstrumentCommissionRate_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInstrumentCommissionRate_delegate = (RspQryInstrumentCommissionRate)Delegate.Remove(RspQryInstrumentCommissionRate_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInstrumentCommissionRate passes nRequestID and bIsLast after the payload
        /// and info record, in the order the delegate declares them.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInstrumentCommissionRate(ThostFtdcInstrumentCommissionRateField pInstrumentCommissionRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInstrumentCommissionRate_delegate != null)
            {
                RspQryInstrumentCommissionRate_delegate(pInstrumentCommissionRate, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// An instance method attached to OnRspQryExchange keeps its target object reachable for as
        /// long as the adapter holds the delegate, so short-lived subscribers should detach.
        /// </summary>
        public event RspQryExchange OnRspQryExchange
        {
            add
            {
                RspQryExchange_delegate = (RspQryExchange)Delegate.Combine(RspQryExchange_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryExchange_delegate = (RspQryExchange)Delegate.Remove(RspQryExchange_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryExchange forwards pExchange; with A attached twice and B once, a single
        /// raise calls A, A, B.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryExchange(ThostFtdcExchangeField pExchange, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryExchange_delegate != null)
            {
                RspQryExchange_delegate(pExchange, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// RspQryInstrument_delegate starts null, so on a new adapter raising OnRspQryInstrument
        /// reaches nobody until the first +=.
        /// </summary>
        public event RspQryInstrument OnRspQryInstrument
        {
            add
            {
                RspQryInstrument_delegate = (RspQryInstrument)Delegate.Combine(RspQryInstrument_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInstrument_delegate = (RspQryInstrument)Delegate.Remove(RspQryInstrument_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInstrument makes one call per subscription and does not filter out
        /// repeated records; duplicates reach handlers as sent.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInstrument(ThostFtdcInstrumentField pInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInstrument_delegate != null)
            {
                RspQryInstrument_delegate(pInstrument, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryDepthMarketData delivers the same ThostFtdcDepthMarketDataField type as the
        /// RtnDepthMarketData delegate, but through the four-argument Rsp shape.
        /// </summary>
        public event RspQryDepthMarketData OnRspQryDepthMarketData
        {
            add
            {
                RspQryDepthMarketData_delegate = (RspQryDepthMarketData)Delegate.Combine(RspQryDepthMarketData_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryDepthMarketData_delegate = (RspQryDepthMarketData)Delegate.Remove(RspQryDepthMarketData_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryDepthMarketData passes pDepthMarketData on without comparing it to earlier
        /// data.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryDepthMarketData(ThostFtdcDepthMarketDataField pDepthMarketData, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryDepthMarketData_delegate != null)
            {
                RspQryDepthMarketData_delegate(pDepthMarketData, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Removing B from [A, B, C] on OnRspQrySettlementInfo gives [A, C]; later raises skip B
        /// and still run A before C.
        /// </summary>
        public event RspQrySettlementInfo OnRspQrySettlementInfo
        {
            add
            {
                RspQrySettlementInfo_delegate = (RspQrySettlementInfo)Delegate.Combine(RspQrySettlementInfo_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQrySettlementInfo_delegate = (RspQrySettlementInfo)Delegate.Remove(RspQrySettlementInfo_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQrySettlementInfo passes one ThostFtdcSettlementInfoField per call and never
        /// joins the content of several calls.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQrySettlementInfo(ThostFtdcSettlementInfoField pSettlementInfo, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQrySettlementInfo_delegate != null)
            {
                RspQrySettlementInfo_delegate(pSettlementInfo, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryTransferBank accepts static and instance methods alike; for a static handler,
        /// Delegate.Remove matches on the method alone.
        /// </summary>
        public event RspQryTransferBank OnRspQryTransferBank
        {
            add
            {
                RspQryTransferBank_delegate = (RspQryTransferBank)Delegate.Combine(RspQryTransferBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryTransferBank_delegate = (RspQryTransferBank)Delegate.Remove(RspQryTransferBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryTransferBank forwards pTransferBank and the common trailing arguments;
        /// under a managed call, bIsLast is a plain bool despite its U1 attribute.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryTransferBank(ThostFtdcTransferBankField pTransferBank, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryTransferBank_delegate != null)
            {
                RspQryTransferBank_delegate(pTransferBank, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryInvestorPositionDetail shares its payload type with
        /// OnRspQryInvestorOpenPosition. One method can serve both, but each event needs its own +=
        /// because the fields are separate.
        /// </summary>
        public event RspQryInvestorPositionDetail OnRspQryInvestorPositionDetail
        {
            add
            {
                RspQryInvestorPositionDetail_delegate = (RspQryInvestorPositionDetail)Delegate.Combine(RspQryInvestorPositionDetail_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorPositionDetail_delegate = (RspQryInvestorPositionDetail)Delegate.Remove(RspQryInvestorPositionDetail_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInvestorPositionDetail invokes only RspQryInvestorPositionDetail_delegate;
        /// handlers on OnRspQryInvestorOpenPosition are not called from here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInvestorPositionDetail(ThostFtdcInvestorPositionDetailField pInvestorPositionDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInvestorPositionDetail_delegate != null)
            {
                RspQryInvestorPositionDetail_delegate(pInvestorPositionDetail, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryNotice keeps its handlers in RspQryNotice_delegate; each += or -= replaces that
        /// field as a whole.
        /// </summary>
        public event RspQryNotice OnRspQryNotice
        {
            add
            {
                RspQryNotice_delegate = (RspQryNotice)Delegate.Combine(RspQryNotice_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryNotice_delegate = (RspQryNotice)Delegate.Remove(RspQryNotice_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryNotice passes pNotice, pRspInfo, nRequestID and bIsLast to every handler
        /// in attach order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryNotice(ThostFtdcNoticeField pNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryNotice_delegate != null)
            {
                RspQryNotice_delegate(pNotice, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// A delegate instance of type RspQrySettlementInfoConfirm cannot be passed to
        /// OnRspSettlementInfoConfirm, and the reverse also fails: the types are distinct even
        /// though their parameter lists match.
        /// </summary>
        public event RspQrySettlementInfoConfirm OnRspQrySettlementInfoConfirm
        {
            add
            {
                RspQrySettlementInfoConfirm_delegate = (RspQrySettlementInfoConfirm)Delegate.Combine(RspQrySettlementInfoConfirm_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQrySettlementInfoConfirm_delegate = (RspQrySettlementInfoConfirm)Delegate.Remove(RspQrySettlementInfoConfirm_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQrySettlementInfoConfirm ignores its arguments' contents, so an empty or
        /// default record reaches handlers just like any other.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQrySettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQrySettlementInfoConfirm_delegate != null)
            {
                RspQrySettlementInfoConfirm_delegate(pSettlementInfoConfirm, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryInvestorPositionCombineDetail shares ThostFtdcInvestorPositionCombineDetailField
        /// with OnRspQryInvestorOpenCombinePosition, but its field is separate, so subscribing here
        /// does not cover that event.
        /// </summary>
        public event RspQryInvestorPositionCombineDetail OnRspQryInvestorPositionCombineDetail
        {
            add
            {
                RspQryInvestorPositionCombineDetail_delegate = (RspQryInvestorPositionCombineDetail)Delegate.Combine(RspQryInvestorPositionCombineDetail_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorPositionCombineDetail_delegate = (RspQryInvestorPositionCombineDetail)Delegate.Remove(RspQryInvestorPositionCombineDetail_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInvestorPositionCombineDetail runs only the handlers of this event's
        /// field.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInvestorPositionCombineDetail(ThostFtdcInvestorPositionCombineDetailField pInvestorPositionCombineDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInvestorPositionCombineDetail_delegate != null)
            {
                RspQryInvestorPositionCombineDetail_delegate(pInvestorPositionCombineDetail, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryCFMMCTradingAccountKey uses the standard accessor pair; duplicate subscriptions
        /// are kept and each copy runs.
        /// </summary>
        public event RspQryCFMMCTradingAccountKey OnRspQryCFMMCTradingAccountKey
        {
            add
            {
                RspQryCFMMCTradingAccountKey_delegate = (RspQryCFMMCTradingAccountKey)Delegate.Combine(RspQryCFMMCTradingAccountKey_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryCFMMCTradingAccountKey_delegate = (RspQryCFMMCTradingAccountKey)Delegate.Remove(RspQryCFMMCTradingAccountKey_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryCFMMCTradingAccountKey forwards pCFMMCTradingAccountKey unchanged, with no
        /// logging or filtering in between.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryCFMMCTradingAccountKey(ThostFtdcCFMMCTradingAccountKeyField pCFMMCTradingAccountKey, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryCFMMCTradingAccountKey_delegate != null)
            {
                RspQryCFMMCTradingAccountKey_delegate(pCFMMCTradingAccountKey, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryEWarrantOffset stores its handlers in RspQryEWarrantOffset_delegate; detaching
        /// the last one sets the field back to null.
        /// </summary>
        public event RspQryEWarrantOffset OnRspQryEWarrantOffset
        {
            add
            {
                RspQryEWarrantOffset_delegate = (RspQryEWarrantOffset)Delegate.Combine(RspQryEWarrantOffset_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryEWarrantOffset_delegate = (RspQryEWarrantOffset)Delegate.Remove(RspQryEWarrantOffset_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryEWarrantOffset returns at once after its KeepAlive when nobody is
        /// attached, since the null test skips the invocation.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryEWarrantOffset(ThostFtdcEWarrantOffsetField pEWarrantOffset, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryEWarrantOffset_delegate != null)
            {
                RspQryEWarrantOffset_delegate(pEWarrantOffset, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryTransferSerial follows the same Combine and Remove pattern; the order of +=
        /// calls fixes the order of handler calls.
        /// </summary>
        public event RspQryTransferSerial OnRspQryTransferSerial
        {
            add
            {
                RspQryTransferSerial_delegate = (RspQryTransferSerial)Delegate.Combine(RspQryTransferSerial_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryTransferSerial_delegate = (RspQryTransferSerial)Delegate.Remove(RspQryTransferSerial_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryTransferSerial hands pTransferSerial to each handler; an exception in one
        /// handler ends the raise early.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryTransferSerial(ThostFtdcTransferSerialField pTransferSerial, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryTransferSerial_delegate != null)
            {
                RspQryTransferSerial_delegate(pTransferSerial, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryAccountregister keeps the name as written; its field
        /// RspQryAccountregister_delegate follows the same name-plus-_delegate rule as the others.
        /// </summary>
        public event RspQryAccountregister OnRspQryAccountregister
        {
            add
            {
                RspQryAccountregister_delegate = (RspQryAccountregister)Delegate.Combine(RspQryAccountregister_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryAccountregister_delegate = (RspQryAccountregister)Delegate.Remove(RspQryAccountregister_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryAccountregister passes pAccountregister followed by the info record, the
        /// request id and the flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryAccountregister(ThostFtdcAccountregisterField pAccountregister, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryAccountregister_delegate != null)
            {
                RspQryAccountregister_delegate(pAccountregister, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// Handlers of OnRspError receive no payload, only the info record, request id and flag.
        /// Nothing in this class routes these calls to the specific Rsp events, so they must be
        /// subscribed separately.
        /// </summary>
        public event RspError OnRspError
        {
            add
            {
                RspError_delegate = (RspError)Delegate.Combine(RspError_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspError_delegate = (RspError)Delegate.Remove(RspError_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspError passes its three arguments to each handler; a request id of 0 is
        /// forwarded like any other value.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspError(ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspError_delegate != null)
            {
                RspError_delegate(pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnOrder is the first single-argument push event; its accessors match the others, but
        /// handlers receive only pOrder.
        /// </summary>
        public event RtnOrder OnRtnOrder
        {
            add
            {
                RtnOrder_delegate = (RtnOrder)Delegate.Combine(RtnOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnOrder_delegate = (RtnOrder)Delegate.Remove(RtnOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnOrder passes pOrder with no request id, so nothing in the call's arguments
        /// ties it to a particular request.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnOrder(ThostFtdcOrderField pOrder)
        {

            if (RtnOrder_delegate != null)
            {
                RtnOrder_delegate(pOrder);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnTrade keeps its handlers in RtnTrade_delegate, separate from OnRtnOrder, so a
        /// handler on one does not see the other's records.
        /// </summary>
        public event RtnTrade OnRtnTrade
        {
            add
            {
                RtnTrade_delegate = (RtnTrade)Delegate.Combine(RtnTrade_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnTrade_delegate = (RtnTrade)Delegate.Remove(RtnTrade_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnTrade gives pTrade to each handler in attach order and stops at the first
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnTrade(ThostFtdcTradeField pTrade)
        {

            if (RtnTrade_delegate != null)
            {
                RtnTrade_delegate(pTrade);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnOrderInsert carries the same ThostFtdcInputOrderField type as OnRspOrderInsert,
        /// but through the two-argument ErrRtn shape, so one handler cannot serve both.
        /// </summary>
        public event ErrRtnOrderInsert OnErrRtnOrderInsert
        {
            add
            {
                ErrRtnOrderInsert_delegate = (ErrRtnOrderInsert)Delegate.Combine(ErrRtnOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnOrderInsert_delegate = (ErrRtnOrderInsert)Delegate.Remove(ErrRtnOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnOrderInsert forwards pInputOrder and pRspInfo only; there is no bIsLast to
        /// mark an end.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnOrderInsert(ThostFtdcInputOrderField pInputOrder, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnOrderInsert_delegate != null)
            {
                ErrRtnOrderInsert_delegate(pInputOrder, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnOrderAction's payload, ThostFtdcOrderActionField, differs from the
        /// ThostFtdcInputOrderActionField of OnRspOrderAction, so handlers for the two events need
        /// different signatures.
        /// </summary>
        public event ErrRtnOrderAction OnErrRtnOrderAction
        {
            add
            {
                ErrRtnOrderAction_delegate = (ErrRtnOrderAction)Delegate.Combine(ErrRtnOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnOrderAction_delegate = (ErrRtnOrderAction)Delegate.Remove(ErrRtnOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnOrderAction passes pOrderAction and pRspInfo unchanged to every handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnOrderAction(ThostFtdcOrderActionField pOrderAction, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnOrderAction_delegate != null)
            {
                ErrRtnOrderAction_delegate(pOrderAction, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnInstrumentStatus stores its handlers in RtnInstrumentStatus_delegate; an unmatched
        /// -= is a silent no-op.
        /// </summary>
        public event RtnInstrumentStatus OnRtnInstrumentStatus
        {
            add
            {
                RtnInstrumentStatus_delegate = (RtnInstrumentStatus)Delegate.Combine(RtnInstrumentStatus_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnInstrumentStatus_delegate = (RtnInstrumentStatus)Delegate.Remove(RtnInstrumentStatus_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnInstrumentStatus forwards pInstrumentStatus as a single argument, with no
        /// request id or flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnInstrumentStatus(ThostFtdcInstrumentStatusField pInstrumentStatus)
        {

            if (RtnInstrumentStatus_delegate != null)
            {
                RtnInstrumentStatus_delegate(pInstrumentStatus);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnTradingNotice takes a ThostFtdcTradingNoticeInfoField, not the
        /// ThostFtdcTradingNoticeField of OnRspQryTradingNotice, so a handler for one does not fit
        /// the other.
        /// </summary>
        public event RtnTradingNotice OnRtnTradingNotice
        {
            add
            {
                RtnTradingNotice_delegate = (RtnTradingNotice)Delegate.Combine(RtnTradingNotice_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnTradingNotice_delegate = (RtnTradingNotice)Delegate.Remove(RtnTradingNotice_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnTradingNotice calls every handler once with pTradingNoticeInfo.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnTradingNotice(ThostFtdcTradingNoticeInfoField pTradingNoticeInfo)
        {

            if (RtnTradingNotice_delegate != null)
            {
                RtnTradingNotice_delegate(pTradingNoticeInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnErrorConditionalOrder uses the same Combine and Remove accessors on
        /// RtnErrorConditionalOrder_delegate.
        /// </summary>
        public event RtnErrorConditionalOrder OnRtnErrorConditionalOrder
        {
            add
            {
                RtnErrorConditionalOrder_delegate = (RtnErrorConditionalOrder)Delegate.Combine(RtnErrorConditionalOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnErrorConditionalOrder_delegate = (RtnErrorConditionalOrder)Delegate.Remove(RtnErrorConditionalOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnErrorConditionalOrder forwards pErrorConditionalOrder; with no subscriber,
        /// the record is dropped.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnErrorConditionalOrder(ThostFtdcErrorConditionalOrderField pErrorConditionalOrder)
        {

            if (RtnErrorConditionalOrder_delegate != null)
            {
                RtnErrorConditionalOrder_delegate(pErrorConditionalOrder);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryContractBank keeps its handlers in RspQryContractBank_delegate, independent of
        /// OnRspQryTransferBank.
        /// </summary>
        public event RspQryContractBank OnRspQryContractBank
        {
            add
            {
                RspQryContractBank_delegate = (RspQryContractBank)Delegate.Combine(RspQryContractBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryContractBank_delegate = (RspQryContractBank)Delegate.Remove(RspQryContractBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryContractBank passes pContractBank and the three common arguments without
        /// reading them.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryContractBank(ThostFtdcContractBankField pContractBank, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryContractBank_delegate != null)
            {
                RspQryContractBank_delegate(pContractBank, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryParkedOrder shares the payload type ThostFtdcParkedOrderField with
        /// OnRspParkedOrderInsert, while its delegate type and field are separate.
        /// </summary>
        public event RspQryParkedOrder OnRspQryParkedOrder
        {
            add
            {
                RspQryParkedOrder_delegate = (RspQryParkedOrder)Delegate.Combine(RspQryParkedOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryParkedOrder_delegate = (RspQryParkedOrder)Delegate.Remove(RspQryParkedOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryParkedOrder runs only this event's handlers; subscribers of
        /// OnRspParkedOrderInsert are not reached.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryParkedOrder(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryParkedOrder_delegate != null)
            {
                RspQryParkedOrder_delegate(pParkedOrder, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryParkedOrderAction shares ThostFtdcParkedOrderActionField with
        /// OnRspParkedOrderAction; a single method group can be attached to both.
        /// </summary>
        public event RspQryParkedOrderAction OnRspQryParkedOrderAction
        {
            add
            {
                RspQryParkedOrderAction_delegate = (RspQryParkedOrderAction)Delegate.Combine(RspQryParkedOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryParkedOrderAction_delegate = (RspQryParkedOrderAction)Delegate.Remove(RspQryParkedOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryParkedOrderAction forwards pParkedOrderAction and the common trailing
        /// arguments in attach order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryParkedOrderAction(ThostFtdcParkedOrderActionField pParkedOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryParkedOrderAction_delegate != null)
            {
                RspQryParkedOrderAction_delegate(pParkedOrderAction, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryTradingNotice keeps its handlers in RspQryTradingNotice_delegate, separate from
        /// the push event OnRtnTradingNotice.
        /// </summary>
        public event RspQryTradingNotice OnRspQryTradingNotice
        {
            add
            {
                RspQryTradingNotice_delegate = (RspQryTradingNotice)Delegate.Combine(RspQryTradingNotice_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryTradingNotice_delegate = (RspQryTradingNotice)Delegate.Remove(RspQryTradingNotice_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryTradingNotice passes one ThostFtdcTradingNoticeField per call.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryTradingNotice(ThostFtdcTradingNoticeField pTradingNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryTradingNotice_delegate != null)
            {
                RspQryTradingNotice_delegate(pTradingNotice, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryBrokerTradingParams uses the standard accessor pair; a handler added twice runs
        /// twice until it is removed twice.
        /// </summary>
        public event RspQryBrokerTradingParams OnRspQryBrokerTradingParams
        {
            add
            {
                RspQryBrokerTradingParams_delegate = (RspQryBrokerTradingParams)Delegate.Combine(RspQryBrokerTradingParams_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryBrokerTradingParams_delegate = (RspQryBrokerTradingParams)Delegate.Remove(RspQryBrokerTradingParams_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryBrokerTradingParams forwards pBrokerTradingParams unchanged to every
        /// handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryBrokerTradingParams(ThostFtdcBrokerTradingParamsField pBrokerTradingParams, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryBrokerTradingParams_delegate != null)
            {
                RspQryBrokerTradingParams_delegate(pBrokerTradingParams, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryBrokerTradingAlgos stores its handlers in RspQryBrokerTradingAlgos_delegate;
        /// detaching all of them returns the field to null.
        /// </summary>
        public event RspQryBrokerTradingAlgos OnRspQryBrokerTradingAlgos
        {
            add
            {
                RspQryBrokerTradingAlgos_delegate = (RspQryBrokerTradingAlgos)Delegate.Combine(RspQryBrokerTradingAlgos_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryBrokerTradingAlgos_delegate = (RspQryBrokerTradingAlgos)Delegate.Remove(RspQryBrokerTradingAlgos_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryBrokerTradingAlgos passes pBrokerTradingAlgos with the info record,
        /// request id and flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryBrokerTradingAlgos(ThostFtdcBrokerTradingAlgosField pBrokerTradingAlgos, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryBrokerTradingAlgos_delegate != null)
            {
                RspQryBrokerTradingAlgos_delegate(pBrokerTradingAlgos, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnFromBankToFutureByBank is the first of four events that carry a
        /// ThostFtdcRspTransferField. Each has its own field, so a handler must be attached to
        /// every one it should hear.
        /// </summary>
        public event RtnFromBankToFutureByBank OnRtnFromBankToFutureByBank
        {
            add
            {
                RtnFromBankToFutureByBank_delegate = (RtnFromBankToFutureByBank)Delegate.Combine(RtnFromBankToFutureByBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnFromBankToFutureByBank_delegate = (RtnFromBankToFutureByBank)Delegate.Remove(RtnFromBankToFutureByBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnFromBankToFutureByBank forwards pRspTransfer only, without a request id.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnFromBankToFutureByBank(ThostFtdcRspTransferField pRspTransfer)
        {

            if (RtnFromBankToFutureByBank_delegate != null)
            {
                RtnFromBankToFutureByBank_delegate(pRspTransfer);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnFromFutureToBankByBank has the same payload type as the previous event, but its
        /// separate field keeps the two subscriber lists apart.
        /// </summary>
        public event RtnFromFutureToBankByBank OnRtnFromFutureToBankByBank
        {
            add
            {
                RtnFromFutureToBankByBank_delegate = (RtnFromFutureToBankByBank)Delegate.Combine(RtnFromFutureToBankByBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnFromFutureToBankByBank_delegate = (RtnFromFutureToBankByBank)Delegate.Remove(RtnFromFutureToBankByBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnFromFutureToBankByBank calls each of its own handlers once with pRspTransfer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnFromFutureToBankByBank(ThostFtdcRspTransferField pRspTransfer)
        {

            if (RtnFromFutureToBankByBank_delegate != null)
            {
                RtnFromFutureToBankByBank_delegate(pRspTransfer);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnRepealFromBankToFutureByBank is the first of six events carrying a
        /// ThostFtdcRspRepealField; their handlers are not interchangeable with the transfer events
        /// above.
        /// </summary>
        public event RtnRepealFromBankToFutureByBank OnRtnRepealFromBankToFutureByBank
        {
            add
            {
                RtnRepealFromBankToFutureByBank_delegate = (RtnRepealFromBankToFutureByBank)Delegate.Combine(RtnRepealFromBankToFutureByBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromBankToFutureByBank_delegate = (RtnRepealFromBankToFutureByBank)Delegate.Remove(RtnRepealFromBankToFutureByBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnRepealFromBankToFutureByBank passes pRspRepeal unchanged to each handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnRepealFromBankToFutureByBank(ThostFtdcRspRepealField pRspRepeal)
        {

            if (RtnRepealFromBankToFutureByBank_delegate != null)
            {
                RtnRepealFromBankToFutureByBank_delegate(pRspRepeal);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnRepealFromFutureToBankByBank uses its own field with the same Combine and Remove
        /// accessors.
        /// </summary>
        public event RtnRepealFromFutureToBankByBank OnRtnRepealFromFutureToBankByBank
        {
            add
            {
                RtnRepealFromFutureToBankByBank_delegate = (RtnRepealFromFutureToBankByBank)Delegate.Combine(RtnRepealFromFutureToBankByBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromFutureToBankByBank_delegate = (RtnRepealFromFutureToBankByBank)Delegate.Remove(RtnRepealFromFutureToBankByBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnRepealFromFutureToBankByBank runs its handlers in attach order with
        /// pRspRepeal.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnRepealFromFutureToBankByBank(ThostFtdcRspRepealField pRspRepeal)
        {

            if (RtnRepealFromFutureToBankByBank_delegate != null)
            {
                RtnRepealFromFutureToBankByBank_delegate(pRspRepeal);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnFromBankToFutureByFuture is the third event on ThostFtdcRspTransferField; one
        /// method can serve all four transfer events if attached to each.
        /// </summary>
        public event RtnFromBankToFutureByFuture OnRtnFromBankToFutureByFuture
        {
            add
            {
                RtnFromBankToFutureByFuture_delegate = (RtnFromBankToFutureByFuture)Delegate.Combine(RtnFromBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnFromBankToFutureByFuture_delegate = (RtnFromBankToFutureByFuture)Delegate.Remove(RtnFromBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnFromBankToFutureByFuture forwards pRspTransfer; the first handler exception
        /// ends the raise.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnFromBankToFutureByFuture(ThostFtdcRspTransferField pRspTransfer)
        {

            if (RtnFromBankToFutureByFuture_delegate != null)
            {
                RtnFromBankToFutureByFuture_delegate(pRspTransfer);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnFromFutureToBankByFuture is the fourth transfer event, stored in
        /// RtnFromFutureToBankByFuture_delegate.
        /// </summary>
        public event RtnFromFutureToBankByFuture OnRtnFromFutureToBankByFuture
        {
            add
            {
                RtnFromFutureToBankByFuture_delegate = (RtnFromFutureToBankByFuture)Delegate.Combine(RtnFromFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnFromFutureToBankByFuture_delegate = (RtnFromFutureToBankByFuture)Delegate.Remove(RtnFromFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnFromFutureToBankByFuture passes pRspTransfer without inspecting it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnFromFutureToBankByFuture(ThostFtdcRspTransferField pRspTransfer)
        {

            if (RtnFromFutureToBankByFuture_delegate != null)
            {
                RtnFromFutureToBankByFuture_delegate(pRspTransfer);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnRepealFromBankToFutureByFutureManual keeps its own subscriber list, apart from the
        /// two non-manual repeal events with the same payload type.
        /// </summary>
        public event RtnRepealFromBankToFutureByFutureManual OnRtnRepealFromBankToFutureByFutureManual
        {
            add
            {
                RtnRepealFromBankToFutureByFutureManual_delegate = (RtnRepealFromBankToFutureByFutureManual)Delegate.Combine(RtnRepealFromBankToFutureByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromBankToFutureByFutureManual_delegate = (RtnRepealFromBankToFutureByFutureManual)Delegate.Remove(RtnRepealFromBankToFutureByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnRepealFromBankToFutureByFutureManual calls only the handlers attached to this
        /// event.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnRepealFromBankToFutureByFutureManual(ThostFtdcRspRepealField pRspRepeal)
        {

            if (RtnRepealFromBankToFutureByFutureManual_delegate != null)
            {
                RtnRepealFromBankToFutureByFutureManual_delegate(pRspRepeal);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnRepealFromFutureToBankByFutureManual follows the same accessor pattern on its own
        /// field.
        /// </summary>
        public event RtnRepealFromFutureToBankByFutureManual OnRtnRepealFromFutureToBankByFutureManual
        {
            add
            {
                RtnRepealFromFutureToBankByFutureManual_delegate = (RtnRepealFromFutureToBankByFutureManual)Delegate.Combine(RtnRepealFromFutureToBankByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromFutureToBankByFutureManual_delegate = (RtnRepealFromFutureToBankByFutureManual)Delegate.Remove(RtnRepealFromFutureToBankByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnRepealFromFutureToBankByFutureManual forwards pRspRepeal once per
        /// subscription.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnRepealFromFutureToBankByFutureManual(ThostFtdcRspRepealField pRspRepeal)
        {

            if (RtnRepealFromFutureToBankByFutureManual_delegate != null)
            {
                RtnRepealFromFutureToBankByFutureManual_delegate(pRspRepeal);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnQueryBankBalanceByFuture is the only event carrying a
        /// ThostFtdcNotifyQueryAccountField.
        /// </summary>
        public event RtnQueryBankBalanceByFuture OnRtnQueryBankBalanceByFuture
        {
            add
            {
                RtnQueryBankBalanceByFuture_delegate = (RtnQueryBankBalanceByFuture)Delegate.Combine(RtnQueryBankBalanceByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnQueryBankBalanceByFuture_delegate = (RtnQueryBankBalanceByFuture)Delegate.Remove(RtnQueryBankBalanceByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnQueryBankBalanceByFuture passes pNotifyQueryAccount unchanged; with no
        /// subscriber, it is discarded.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnQueryBankBalanceByFuture(ThostFtdcNotifyQueryAccountField pNotifyQueryAccount)
        {

            if (RtnQueryBankBalanceByFuture_delegate != null)
            {
                RtnQueryBankBalanceByFuture_delegate(pNotifyQueryAccount);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnBankToFutureByFuture carries a ThostFtdcReqTransferField, the same request type
        /// used by OnRspFromBankToFutureByFuture, plus an info record.
        /// </summary>
        public event ErrRtnBankToFutureByFuture OnErrRtnBankToFutureByFuture
        {
            add
            {
                ErrRtnBankToFutureByFuture_delegate = (ErrRtnBankToFutureByFuture)Delegate.Combine(ErrRtnBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnBankToFutureByFuture_delegate = (ErrRtnBankToFutureByFuture)Delegate.Remove(ErrRtnBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnBankToFutureByFuture forwards pReqTransfer and pRspInfo, with no request
        /// id or bIsLast.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnBankToFutureByFuture_delegate != null)
            {
                ErrRtnBankToFutureByFuture_delegate(pReqTransfer, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnFutureToBankByFuture keeps a separate list from OnErrRtnBankToFutureByFuture
        /// even though their parameter lists match.
        /// </summary>
        public event ErrRtnFutureToBankByFuture OnErrRtnFutureToBankByFuture
        {
            add
            {
                ErrRtnFutureToBankByFuture_delegate = (ErrRtnFutureToBankByFuture)Delegate.Combine(ErrRtnFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnFutureToBankByFuture_delegate = (ErrRtnFutureToBankByFuture)Delegate.Remove(ErrRtnFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnFutureToBankByFuture calls each handler once with the request record and
        /// info record.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnFutureToBankByFuture_delegate != null)
            {
                ErrRtnFutureToBankByFuture_delegate(pReqTransfer, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnRepealBankToFutureByFutureManual carries a ThostFtdcReqRepealField, the
        /// request-side repeal record, next to the info record.
        /// </summary>
        public event ErrRtnRepealBankToFutureByFutureManual OnErrRtnRepealBankToFutureByFutureManual
        {
            add
            {
                ErrRtnRepealBankToFutureByFutureManual_delegate = (ErrRtnRepealBankToFutureByFutureManual)Delegate.Combine(ErrRtnRepealBankToFutureByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnRepealBankToFutureByFutureManual_delegate = (ErrRtnRepealBankToFutureByFutureManual)Delegate.Remove(ErrRtnRepealBankToFutureByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnRepealBankToFutureByFutureManual forwards pReqRepeal and pRspInfo as
        /// received.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnRepealBankToFutureByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnRepealBankToFutureByFutureManual_delegate != null)
            {
                ErrRtnRepealBankToFutureByFutureManual_delegate(pReqRepeal, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnRepealFutureToBankByFutureManual uses the same two-argument shape on its own
        /// field.
        /// </summary>
        public event ErrRtnRepealFutureToBankByFutureManual OnErrRtnRepealFutureToBankByFutureManual
        {
            add
            {
                ErrRtnRepealFutureToBankByFutureManual_delegate = (ErrRtnRepealFutureToBankByFutureManual)Delegate.Combine(ErrRtnRepealFutureToBankByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnRepealFutureToBankByFutureManual_delegate = (ErrRtnRepealFutureToBankByFutureManual)Delegate.Remove(ErrRtnRepealFutureToBankByFutureManual_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnRepealFutureToBankByFutureManual runs its handlers in attach order and
        /// stops on an exception.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnRepealFutureToBankByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnRepealFutureToBankByFutureManual_delegate != null)
            {
                ErrRtnRepealFutureToBankByFutureManual_delegate(pReqRepeal, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnQueryBankBalanceByFuture carries a ThostFtdcReqQueryAccountField, the type
        /// OnRspQueryBankAccountMoneyByFuture also delivers.
        /// </summary>
        public event ErrRtnQueryBankBalanceByFuture OnErrRtnQueryBankBalanceByFuture
        {
            add
            {
                ErrRtnQueryBankBalanceByFuture_delegate = (ErrRtnQueryBankBalanceByFuture)Delegate.Combine(ErrRtnQueryBankBalanceByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnQueryBankBalanceByFuture_delegate = (ErrRtnQueryBankBalanceByFuture)Delegate.Remove(ErrRtnQueryBankBalanceByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnQueryBankBalanceByFuture forwards pReqQueryAccount and pRspInfo without
        /// reading either.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnQueryBankBalanceByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnQueryBankBalanceByFuture_delegate != null)
            {
                ErrRtnQueryBankBalanceByFuture_delegate(pReqQueryAccount, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnRepealFromBankToFutureByFuture is the fifth ThostFtdcRspRepealField event, distinct
        /// from the manual variant above.
        /// </summary>
        public event RtnRepealFromBankToFutureByFuture OnRtnRepealFromBankToFutureByFuture
        {
            add
            {
                RtnRepealFromBankToFutureByFuture_delegate = (RtnRepealFromBankToFutureByFuture)Delegate.Combine(RtnRepealFromBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromBankToFutureByFuture_delegate = (RtnRepealFromBankToFutureByFuture)Delegate.Remove(RtnRepealFromBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnRepealFromBankToFutureByFuture calls only this event's handlers with
        /// pRspRepeal.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnRepealFromBankToFutureByFuture(ThostFtdcRspRepealField pRspRepeal)
        {

            if (RtnRepealFromBankToFutureByFuture_delegate != null)
            {
                RtnRepealFromBankToFutureByFuture_delegate(pRspRepeal);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnRepealFromFutureToBankByFuture is the sixth and last repeal event, stored in its
        /// own field.
        /// </summary>
        public event RtnRepealFromFutureToBankByFuture OnRtnRepealFromFutureToBankByFuture
        {
            add
            {
                RtnRepealFromFutureToBankByFuture_delegate = (RtnRepealFromFutureToBankByFuture)Delegate.Combine(RtnRepealFromFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromFutureToBankByFuture_delegate = (RtnRepealFromFutureToBankByFuture)Delegate.Remove(RtnRepealFromFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnRepealFromFutureToBankByFuture forwards pRspRepeal once per subscription.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnRepealFromFutureToBankByFuture(ThostFtdcRspRepealField pRspRepeal)
        {

            if (RtnRepealFromFutureToBankByFuture_delegate != null)
            {
                RtnRepealFromFutureToBankByFuture_delegate(pRspRepeal);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspFromBankToFutureByFuture returns the request record type through the four-argument
        /// Rsp shape.
        /// </summary>
        public event RspFromBankToFutureByFuture OnRspFromBankToFutureByFuture
        {
            add
            {
                RspFromBankToFutureByFuture_delegate = (RspFromBankToFutureByFuture)Delegate.Combine(RspFromBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspFromBankToFutureByFuture_delegate = (RspFromBankToFutureByFuture)Delegate.Remove(RspFromBankToFutureByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspFromBankToFutureByFuture passes pReqTransfer, pRspInfo, nRequestID and
        /// bIsLast in that order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspFromBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspFromBankToFutureByFuture_delegate != null)
            {
                RspFromBankToFutureByFuture_delegate(pReqTransfer, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspFromFutureToBankByFuture shares its parameter list with the previous event but
        /// keeps a separate field.
        /// </summary>
        public event RspFromFutureToBankByFuture OnRspFromFutureToBankByFuture
        {
            add
            {
                RspFromFutureToBankByFuture_delegate = (RspFromFutureToBankByFuture)Delegate.Combine(RspFromFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspFromFutureToBankByFuture_delegate = (RspFromFutureToBankByFuture)Delegate.Remove(RspFromFutureToBankByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspFromFutureToBankByFuture forwards its four arguments unchanged to each
        /// handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspFromFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspFromFutureToBankByFuture_delegate != null)
            {
                RspFromFutureToBankByFuture_delegate(pReqTransfer, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQueryBankAccountMoneyByFuture delivers a ThostFtdcReqQueryAccountField through the
        /// Rsp shape.
        /// </summary>
        public event RspQueryBankAccountMoneyByFuture OnRspQueryBankAccountMoneyByFuture
        {
            add
            {
                RspQueryBankAccountMoneyByFuture_delegate = (RspQueryBankAccountMoneyByFuture)Delegate.Combine(RspQueryBankAccountMoneyByFuture_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQueryBankAccountMoneyByFuture_delegate = (RspQueryBankAccountMoneyByFuture)Delegate.Remove(RspQueryBankAccountMoneyByFuture_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQueryBankAccountMoneyByFuture runs handlers synchronously, so a slow handler
        /// delays the caller.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQueryBankAccountMoneyByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQueryBankAccountMoneyByFuture_delegate != null)
            {
                RspQueryBankAccountMoneyByFuture_delegate(pReqQueryAccount, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnOpenAccountByBank takes a ThostFtdcOpenAccountField; the cancel and change events
        /// below each take their own record type.
        /// </summary>
        public event RtnOpenAccountByBank OnRtnOpenAccountByBank
        {
            add
            {
                RtnOpenAccountByBank_delegate = (RtnOpenAccountByBank)Delegate.Combine(RtnOpenAccountByBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnOpenAccountByBank_delegate = (RtnOpenAccountByBank)Delegate.Remove(RtnOpenAccountByBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnOpenAccountByBank forwards pOpenAccount to every handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnOpenAccountByBank(ThostFtdcOpenAccountField pOpenAccount)
        {

            if (RtnOpenAccountByBank_delegate != null)
            {
                RtnOpenAccountByBank_delegate(pOpenAccount);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnCancelAccountByBank keeps its handlers in RtnCancelAccountByBank_delegate.
        /// </summary>
        public event RtnCancelAccountByBank OnRtnCancelAccountByBank
        {
            add
            {
                RtnCancelAccountByBank_delegate = (RtnCancelAccountByBank)Delegate.Combine(RtnCancelAccountByBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnCancelAccountByBank_delegate = (RtnCancelAccountByBank)Delegate.Remove(RtnCancelAccountByBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnCancelAccountByBank passes pCancelAccount once per subscription.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnCancelAccountByBank(ThostFtdcCancelAccountField pCancelAccount)
        {

            if (RtnCancelAccountByBank_delegate != null)
            {
                RtnCancelAccountByBank_delegate(pCancelAccount);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnChangeAccountByBank follows the same accessor pattern with a
        /// ThostFtdcChangeAccountField payload.
        /// </summary>
        public event RtnChangeAccountByBank OnRtnChangeAccountByBank
        {
            add
            {
                RtnChangeAccountByBank_delegate = (RtnChangeAccountByBank)Delegate.Combine(RtnChangeAccountByBank_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnChangeAccountByBank_delegate = (RtnChangeAccountByBank)Delegate.Remove(RtnChangeAccountByBank_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnChangeAccountByBank forwards pChangeAccount as a single argument.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnChangeAccountByBank(ThostFtdcChangeAccountField pChangeAccount)
        {

            if (RtnChangeAccountByBank_delegate != null)
            {
                RtnChangeAccountByBank_delegate(pChangeAccount);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryInvestorOpenPosition delivers the position-detail record type also used by
        /// OnRspQryInvestorPositionDetail, from its own field.
        /// </summary>
        public event RspQryInvestorOpenPosition OnRspQryInvestorOpenPosition
        {
            add
            {
                RspQryInvestorOpenPosition_delegate = (RspQryInvestorOpenPosition)Delegate.Combine(RspQryInvestorOpenPosition_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorOpenPosition_delegate = (RspQryInvestorOpenPosition)Delegate.Remove(RspQryInvestorOpenPosition_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInvestorOpenPosition invokes only RspQryInvestorOpenPosition_delegate.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInvestorOpenPosition(ThostFtdcInvestorPositionDetailField pInvestorPositionDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInvestorOpenPosition_delegate != null)
            {
                RspQryInvestorOpenPosition_delegate(pInvestorPositionDetail, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryInvestorOpenCombinePosition delivers the combine-detail record type through its
        /// own subscriber list.
        /// </summary>
        public event RspQryInvestorOpenCombinePosition OnRspQryInvestorOpenCombinePosition
        {
            add
            {
                RspQryInvestorOpenCombinePosition_delegate = (RspQryInvestorOpenCombinePosition)Delegate.Combine(RspQryInvestorOpenCombinePosition_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorOpenCombinePosition_delegate = (RspQryInvestorOpenCombinePosition)Delegate.Remove(RspQryInvestorOpenCombinePosition_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryInvestorOpenCombinePosition forwards pInvestorPositionCombineDetail and
        /// the common arguments.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryInvestorOpenCombinePosition(ThostFtdcInvestorPositionCombineDetailField pInvestorPositionCombineDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryInvestorOpenCombinePosition_delegate != null)
            {
                RspQryInvestorOpenCombinePosition_delegate(pInvestorPositionCombineDetail, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspBulkCancelOrder keeps its handlers in RspBulkCancelOrder_delegate, separate from
        /// OnRspOrderAction.
        /// </summary>
        public event RspBulkCancelOrder OnRspBulkCancelOrder
        {
            add
            {
                RspBulkCancelOrder_delegate = (RspBulkCancelOrder)Delegate.Combine(RspBulkCancelOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspBulkCancelOrder_delegate = (RspBulkCancelOrder)Delegate.Remove(RspBulkCancelOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspBulkCancelOrder passes pBulkCancelOrder with the info record, request id and
        /// flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspBulkCancelOrder(ThostFtdcBulkCancelOrderField pBulkCancelOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspBulkCancelOrder_delegate != null)
            {
                RspBulkCancelOrder_delegate(pBulkCancelOrder, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryTransferInfo is the only event whose payload, KSTransferInfoResultField, is not
        /// a ThostFtdc type.
        /// </summary>
        public event RspQryTransferInfo OnRspQryTransferInfo
        {
            add
            {
                RspQryTransferInfo_delegate = (RspQryTransferInfo)Delegate.Combine(RspQryTransferInfo_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryTransferInfo_delegate = (RspQryTransferInfo)Delegate.Remove(RspQryTransferInfo_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryTransferInfo forwards pTransferInfo unchanged to each handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryTransferInfo(KSTransferInfoResultField pTransferInfo, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryTransferInfo_delegate != null)
            {
                RspQryTransferInfo_delegate(pTransferInfo, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryOptionInstrTradeCost uses the standard accessor pair on
        /// RspQryOptionInstrTradeCost_delegate.
        /// </summary>
        public event RspQryOptionInstrTradeCost OnRspQryOptionInstrTradeCost
        {
            add
            {
                RspQryOptionInstrTradeCost_delegate = (RspQryOptionInstrTradeCost)Delegate.Combine(RspQryOptionInstrTradeCost_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryOptionInstrTradeCost_delegate = (RspQryOptionInstrTradeCost)Delegate.Remove(RspQryOptionInstrTradeCost_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryOptionInstrTradeCost passes one ThostFtdcOptionInstrTradeCostField per
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryOptionInstrTradeCost(ThostFtdcOptionInstrTradeCostField pOptionInstrTradeCost, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryOptionInstrTradeCost_delegate != null)
            {
                RspQryOptionInstrTradeCost_delegate(pOptionInstrTradeCost, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryOptionInstrCommRate is kept apart from OnRspQryInstrumentCommissionRate; its
        /// payload is a ThostFtdcOptionInstrCommRateField.
        /// </summary>
        public event RspQryOptionInstrCommRate OnRspQryOptionInstrCommRate
        {
            add
            {
                RspQryOptionInstrCommRate_delegate = (RspQryOptionInstrCommRate)Delegate.Combine(RspQryOptionInstrCommRate_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryOptionInstrCommRate_delegate = (RspQryOptionInstrCommRate)Delegate.Remove(RspQryOptionInstrCommRate_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryOptionInstrCommRate forwards pOptionInstrCommRate in attach order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryOptionInstrCommRate(ThostFtdcOptionInstrCommRateField pOptionInstrCommRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryOptionInstrCommRate_delegate != null)
            {
                RspQryOptionInstrCommRate_delegate(pOptionInstrCommRate, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspExecOrderInsert carries the ThostFtdcInputExecOrderField type that
        /// OnErrRtnExecOrderInsert also delivers, through the Rsp shape.
        /// </summary>
        public event RspExecOrderInsert OnRspExecOrderInsert
        {
            add
            {
                RspExecOrderInsert_delegate = (RspExecOrderInsert)Delegate.Combine(RspExecOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspExecOrderInsert_delegate = (RspExecOrderInsert)Delegate.Remove(RspExecOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspExecOrderInsert forwards pInputExecOrder and the three trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspExecOrderInsert(ThostFtdcInputExecOrderField pInputExecOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspExecOrderInsert_delegate != null)
            {
                RspExecOrderInsert_delegate(pInputExecOrder, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspExecOrderAction's payload is ThostFtdcInputExecOrderActionField, unlike the
        /// ThostFtdcExecOrderActionField of OnErrRtnExecOrderAction.
        /// </summary>
        public event RspExecOrderAction OnRspExecOrderAction
        {
            add
            {
                RspExecOrderAction_delegate = (RspExecOrderAction)Delegate.Combine(RspExecOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspExecOrderAction_delegate = (RspExecOrderAction)Delegate.Remove(RspExecOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspExecOrderAction calls each handler once with its four arguments.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspExecOrderAction(ThostFtdcInputExecOrderActionField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspExecOrderAction_delegate != null)
            {
                RspExecOrderAction_delegate(pInputExecOrderAction, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryExecOrder delivers a ThostFtdcExecOrderField, the payload type of
        /// OnRtnExecOrder, through the query shape.
        /// </summary>
        public event RspQryExecOrder OnRspQryExecOrder
        {
            add
            {
                RspQryExecOrder_delegate = (RspQryExecOrder)Delegate.Combine(RspQryExecOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryExecOrder_delegate = (RspQryExecOrder)Delegate.Remove(RspQryExecOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryExecOrder passes the exec-order record as the first handler argument.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryExecOrder(ThostFtdcExecOrderField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryExecOrder_delegate != null)
            {
                RspQryExecOrder_delegate(pInputExecOrderAction, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspForQuoteInsert carries a ThostFtdcInputForQuoteField, the same type as
        /// OnErrRtnForQuoteInsert.
        /// </summary>
        public event RspForQuoteInsert OnRspForQuoteInsert
        {
            add
            {
                RspForQuoteInsert_delegate = (RspForQuoteInsert)Delegate.Combine(RspForQuoteInsert_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspForQuoteInsert_delegate = (RspForQuoteInsert)Delegate.Remove(RspForQuoteInsert_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspForQuoteInsert forwards the input for-quote record with the info record,
        /// request id and flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspForQuoteInsert(ThostFtdcInputForQuoteField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspForQuoteInsert_delegate != null)
            {
                RspForQuoteInsert_delegate(pInputExecOrderAction, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRspQryForQuote delivers a ThostFtdcForQuoteField, a different type from the input
        /// record of OnRspForQuoteInsert.
        /// </summary>
        public event RspQryForQuote OnRspQryForQuote
        {
            add
            {
                RspQryForQuote_delegate = (RspQryForQuote)Delegate.Combine(RspQryForQuote_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RspQryForQuote_delegate = (RspQryForQuote)Delegate.Remove(RspQryForQuote_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRspQryForQuote passes pForQuote and the common arguments unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRspQryForQuote(ThostFtdcForQuoteField pForQuote, ThostFtdcRspInfoField pRspInfo, int nRequestID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool bIsLast)
        {

            if (RspQryForQuote_delegate != null)
            {
                RspQryForQuote_delegate(pForQuote, pRspInfo, nRequestID, bIsLast);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnRtnExecOrder is the push event for ThostFtdcExecOrderField; it has no request id or
        /// flag.
        /// </summary>
        public event RtnExecOrder OnRtnExecOrder
        {
            add
            {
                RtnExecOrder_delegate = (RtnExecOrder)Delegate.Combine(RtnExecOrder_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                RtnExecOrder_delegate = (RtnExecOrder)Delegate.Remove(RtnExecOrder_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnRtnExecOrder forwards its single record to each handler.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnRtnExecOrder(ThostFtdcExecOrderField pInputExecOrder)
        {

            if (RtnExecOrder_delegate != null)
            {
                RtnExecOrder_delegate(pInputExecOrder);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnExecOrderInsert pairs the input exec-order record with an info record in the
        /// ErrRtn shape.
        /// </summary>
        public event ErrRtnExecOrderInsert OnErrRtnExecOrderInsert
        {
            add
            {
                ErrRtnExecOrderInsert_delegate = (ErrRtnExecOrderInsert)Delegate.Combine(ErrRtnExecOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnExecOrderInsert_delegate = (ErrRtnExecOrderInsert)Delegate.Remove(ErrRtnExecOrderInsert_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnExecOrderInsert passes pInputExecOrder and pRspInfo only.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnExecOrderInsert(ThostFtdcInputExecOrderField pInputExecOrder, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnExecOrderInsert_delegate != null)
            {
                ErrRtnExecOrderInsert_delegate(pInputExecOrder, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnExecOrderAction uses ThostFtdcExecOrderActionField, so its handlers differ from
        /// those of OnRspExecOrderAction.
        /// </summary>
        public event ErrRtnExecOrderAction OnErrRtnExecOrderAction
        {
            add
            {
                ErrRtnExecOrderAction_delegate = (ErrRtnExecOrderAction)Delegate.Combine(ErrRtnExecOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnExecOrderAction_delegate = (ErrRtnExecOrderAction)Delegate.Remove(ErrRtnExecOrderAction_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnExecOrderAction forwards pExecOrderAction and pRspInfo in attach order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnExecOrderAction(ThostFtdcExecOrderActionField pExecOrderAction, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnExecOrderAction_delegate != null)
            {
                ErrRtnExecOrderAction_delegate(pExecOrderAction, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        /// <summary>
        /// OnErrRtnForQuoteInsert is the last event in the region and follows the same Combine and
        /// Remove accessors.
        /// </summary>
        public event ErrRtnForQuoteInsert OnErrRtnForQuoteInsert
        {
            add
            {
                ErrRtnForQuoteInsert_delegate = (ErrRtnForQuoteInsert)Delegate.Combine(ErrRtnForQuoteInsert_delegate, value);
                GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnForQuoteInsert_delegate = (ErrRtnForQuoteInsert)Delegate.Remove(ErrRtnForQuoteInsert_delegate, value);
                GC.KeepAlive(this);
            }
        }


        /// <summary>
        /// raise_OnErrRtnForQuoteInsert passes pInputForQuote and pRspInfo; with no subscriber,
        /// both are discarded.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void raise_OnErrRtnForQuoteInsert(ThostFtdcInputForQuoteField pInputForQuote, ThostFtdcRspInfoField pRspInfo)
        {

            if (ErrRtnForQuoteInsert_delegate != null)
            {
                ErrRtnForQuoteInsert_delegate(pInputForQuote, pRspInfo);

            }
            GC.KeepAlive(this);
        }



        #endregion

        /// <summary>
        /// A native pointer held in an unsafe field, so any code touching it must be compiled as
        /// unsafe. The collector does not track what it points to, and it starts null.
        /// </summary>
        unsafe KingstarAPI.CThostFtdcTraderApi* m_pApi = null;
		/// <summary>
		/// m_pSpi has no initializer, so it starts null like any unassigned field; dereferencing it
		/// before it is set would fault.
		/// </summary>
		unsafe CTraderSpi* m_pSpi;

        /// <summary>
        /// A second native pointer, distinct from m_pApi and also null at first, so any code using
        /// it must test for null before dereferencing.
        /// </summary>
        unsafe KingstarAPI.CKSVocApi* voc_Api = null;//自定义接口

        /// <summary>
        /// One private backing field per event, named after its delegate type plus _delegate. Null
        /// means no subscribers; the event's accessors replace the field, and its raise_ method
        /// reads it. No two events share a field.
        /// </summary>
        private FrontConnected FrontConnected_delegate;
        private FrontDisconnected FrontDisconnected_delegate;
        private HeartBeatWarning HeartBeatWarning_delegate;
        private RspUserLogin RspUserLogin_delegate;
        private RspUserLogout RspUserLogout_delegate;
        private RspError RspError_delegate;
        private RspAuthenticate RspAuthenticate_delegate;
        private RspUserPasswordUpdate RspUserPasswordUpdate_delegate;
        private RspTradingAccountPasswordUpdate RspTradingAccountPasswordUpdate_delegate;
        private RspOrderInsert RspOrderInsert_delegate;
        private RspParkedOrderInsert RspParkedOrderInsert_delegate;
        private RspParkedOrderAction RspParkedOrderAction_delegate;
        private RspOrderAction RspOrderAction_delegate;
        private RspQueryMaxOrderVolume RspQueryMaxOrderVolume_delegate;
        private RspSettlementInfoConfirm RspSettlementInfoConfirm_delegate;
        private RspRemoveParkedOrder RspRemoveParkedOrder_delegate;
        private RspRemoveParkedOrderAction RspRemoveParkedOrderAction_delegate;
        private RspQryOrder RspQryOrder_delegate;
        private RspQryTrade RspQryTrade_delegate;
        private RspQryInvestorPosition RspQryInvestorPosition_delegate;
        private RspQryTradingAccount RspQryTradingAccount_delegate;
        private RspQryInvestor RspQryInvestor_delegate;
        private RspQryTradingCode RspQryTradingCode_delegate;
        private RspQryInstrumentMarginRate RspQryInstrumentMarginRate_delegate;
        private RspQryInstrumentCommissionRate RspQryInstrumentCommissionRate_delegate;
        private RspQryExchange RspQryExchange_delegate;
        private RspQryInstrument RspQryInstrument_delegate;
        private RspQryDepthMarketData RspQryDepthMarketData_delegate;
        private RspQrySettlementInfo RspQrySettlementInfo_delegate;
        private RspQryTransferBank RspQryTransferBank_delegate;
        private RspQryInvestorPositionDetail RspQryInvestorPositionDetail_delegate;
        private RspQryNotice RspQryNotice_delegate;
        private RspQrySettlementInfoConfirm RspQrySettlementInfoConfirm_delegate;
        private RspQryInvestorPositionCombineDetail RspQryInvestorPositionCombineDetail_delegate;
        private RspQryCFMMCTradingAccountKey RspQryCFMMCTradingAccountKey_delegate;
        private RspQryEWarrantOffset RspQryEWarrantOffset_delegate;
        private RspQryTransferSerial RspQryTransferSerial_delegate;
        private RspQryAccountregister RspQryAccountregister_delegate;

        /// <summary>
        /// The push and error fields follow the same rule: each is written only by its own event's
        /// accessors and read only by its raise_ method.
        /// </summary>
        private RtnOrder RtnOrder_delegate;
        private RtnTrade RtnTrade_delegate;
        private ErrRtnOrderInsert ErrRtnOrderInsert_delegate;
        private ErrRtnOrderAction ErrRtnOrderAction_delegate;
        private RtnInstrumentStatus RtnInstrumentStatus_delegate;
        private RtnTradingNotice RtnTradingNotice_delegate;
        private RtnErrorConditionalOrder RtnErrorConditionalOrder_delegate;
        private RspQryContractBank RspQryContractBank_delegate;
        private RspQryParkedOrder RspQryParkedOrder_delegate;
        private RspQryParkedOrderAction RspQryParkedOrderAction_delegate;
        private RspQryTradingNotice RspQryTradingNotice_delegate;
        private RspQryBrokerTradingParams RspQryBrokerTradingParams_delegate;
        private RspQryBrokerTradingAlgos RspQryBrokerTradingAlgos_delegate;
        private RtnFromBankToFutureByBank RtnFromBankToFutureByBank_delegate;
        private RtnFromFutureToBankByBank RtnFromFutureToBankByBank_delegate;
        private RtnRepealFromBankToFutureByBank RtnRepealFromBankToFutureByBank_delegate;
        private RtnRepealFromFutureToBankByBank RtnRepealFromFutureToBankByBank_delegate;
        private RtnFromBankToFutureByFuture RtnFromBankToFutureByFuture_delegate;
        private RtnFromFutureToBankByFuture RtnFromFutureToBankByFuture_delegate;
        private RtnRepealFromBankToFutureByFutureManual RtnRepealFromBankToFutureByFutureManual_delegate;
        private RtnRepealFromFutureToBankByFutureManual RtnRepealFromFutureToBankByFutureManual_delegate;
        private RtnQueryBankBalanceByFuture RtnQueryBankBalanceByFuture_delegate;
        private ErrRtnBankToFutureByFuture ErrRtnBankToFutureByFuture_delegate;
        private ErrRtnFutureToBankByFuture ErrRtnFutureToBankByFuture_delegate;
        private ErrRtnRepealBankToFutureByFutureManual ErrRtnRepealBankToFutureByFutureManual_delegate;
        private ErrRtnRepealFutureToBankByFutureManual ErrRtnRepealFutureToBankByFutureManual_delegate;
        private ErrRtnQueryBankBalanceByFuture ErrRtnQueryBankBalanceByFuture_delegate;
        private RtnRepealFromBankToFutureByFuture RtnRepealFromBankToFutureByFuture_delegate;
        private RtnRepealFromFutureToBankByFuture RtnRepealFromFutureToBankByFuture_delegate;
        private RspFromBankToFutureByFuture RspFromBankToFutureByFuture_delegate;
        private RspFromFutureToBankByFuture RspFromFutureToBankByFuture_delegate;
        private RspQueryBankAccountMoneyByFuture RspQueryBankAccountMoneyByFuture_delegate;
        private RtnOpenAccountByBank RtnOpenAccountByBank_delegate;
        private RtnCancelAccountByBank RtnCancelAccountByBank_delegate;
        private RtnChangeAccountByBank RtnChangeAccountByBank_delegate;
        private RspQryInvestorOpenPosition RspQryInvestorOpenPosition_delegate;
        private RspQryInvestorOpenCombinePosition RspQryInvestorOpenCombinePosition_delegate;

        /// <summary>
        /// RspBulkCancelOrder_delegate and RspQryTransferInfo_delegate back the two events whose
        /// payload types are not shared with any other event.
        /// </summary>
        private RspBulkCancelOrder RspBulkCancelOrder_delegate;
        private RspQryTransferInfo RspQryTransferInfo_delegate;

        /// <summary>
        /// The option and for-quote query and exec-order fields start null like all the others, so
        /// raising before any += reaches nobody.
        /// </summary>
        private RspQryOptionInstrTradeCost RspQryOptionInstrTradeCost_delegate;
        private RspQryOptionInstrCommRate RspQryOptionInstrCommRate_delegate;
        private RspExecOrderInsert RspExecOrderInsert_delegate;
        private RspExecOrderAction RspExecOrderAction_delegate;
        private RspQryExecOrder RspQryExecOrder_delegate;
        private RspForQuoteInsert RspForQuoteInsert_delegate;
        private RspQryForQuote RspQryForQuote_delegate;

        /// <summary>
        /// The ErrRtn and Rtn exec-order fields close the list; none of these fields is cleared by
        /// the Dispose path.
        /// </summary>
        private ErrRtnExecOrderInsert ErrRtnExecOrderInsert_delegate;
        private ErrRtnExecOrderAction ErrRtnExecOrderAction_delegate;
        private ErrRtnForQuoteInsert ErrRtnForQuoteInsert_delegate;
        private RtnExecOrder RtnExecOrder_delegate;

        /// <summary>
        /// Cleanup is the single place where the Dispose path reaches Release. Because it is
        /// private, outside code can trigger that release only through Dispose().
        /// </summary>
        private void Cleanup()
        {
            Release();
        }

        /// <summary>
        /// disposing is true only when Dispose() calls this method; with false, nothing runs. The
        /// U1 attribute on the parameter matters only if the method is reached through interop.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)

        {
            if (disposing)
            {
                // Cleanup runs only under disposing true, so Release is tied to an explicit
                // Dispose() call.
                Cleanup();
            }
        }


        /// <summary>
        /// Public IDisposable entry point: it runs the disposing branch and then opts the object
        /// out of finalization.
        /// </summary>
        public void Dispose()
        {
            // Passing true selects the Cleanup branch and, through it, Release.
            Dispose(true);
            // GC.SuppressFinalize takes the object out of finalization, so no finalizer runs after
            // the explicit cleanup.
            GC.SuppressFinalize(this);
            // The adapter stays reachable until Release and SuppressFinalize have both returned.
            GC.KeepAlive(this);
        }
    }
}
