/*
 * Exposes the native trader callbacks as .NET events. Each callback kind has a private multicast
 * delegate field and an event whose add and remove accessors rebuild that field with
 * Delegate.Combine and Delegate.Remove. A public raise_ method reads the field and invokes the
 * current handlers with the arguments it was given. Raising with no handlers attached does
 * nothing, so subscribers must attach before the matching raise_ call to see it. Every accessor
 * and raise_ method ends with GC.KeepAlive(this), and both Dispose(true) and Destroy hand cleanup
 * to Release.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Femas
{
  public partial class FemasTrader : System.IDisposable
  {
    /// <summary>
    /// Raw pointer to the native trader API object. As an unmanaged pointer it is invisible to the
    /// garbage collector, so nothing in the runtime frees it on its own.
    /// </summary>
    private unsafe CUstpFtdcTraderApi* m_pApi;
    /// <summary>
    /// Raw pointer to the native callback object. Like m_pApi, it is an unmanaged pointer with no
    /// managed lifetime tracking.
    /// </summary>
    private unsafe FemasNative.FemasTraderSpi* m_pSpi;
    /// <summary>
    /// Handler list behind OnFrontConnected. It is null until the first add, and null again once
    /// every handler is removed; raise_OnFrontConnected treats null as nothing to call. Each
    /// _delegate field below follows the same rule for its own event.
    /// </summary>
    private FrontConnected FrontConnected_delegate;
    /// <summary>
    /// Separate from FrontConnected_delegate, so handlers attached to one connection event never
    /// run for the other.
    /// </summary>
    private QryFrontConnected QryFrontConnected_delegate;
    private FrontDisconnected FrontDisconnected_delegate;
    private QryFrontDisconnected QryFrontDisconnected_delegate;
    private HeartBeatWarning HeartBeatWarning_delegate;
    private PackageStart PackageStart_delegate;
    private PackageEnd PackageEnd_delegate;
    /// <summary>
    /// Backs OnRspError. This is the only Rsp list whose handlers get no data record, only the
    /// response info, request id and last flag.
    /// </summary>
    private RspError RspError_delegate;
    private RspUserLogin RspUserLogin_delegate;
    private RspUserLogout RspUserLogout_delegate;
    private RspUserPasswordUpdate RspUserPasswordUpdate_delegate;
    private RspSettlementInfoConfirm RspSettlementInfoConfirm_delegate;
    private RspMsgNotifyConfirm RspMsgNotifyConfirm_delegate;
    private RspOrderInsert RspOrderInsert_delegate;
    private RspOrderAction RspOrderAction_delegate;
    private RspQuoteInsert RspQuoteInsert_delegate;
    private RspQuoteAction RspQuoteAction_delegate;
    private RspForQuote RspForQuote_delegate;
    private RspMarginCombAction RspMarginCombAction_delegate;
    private RtnFlowMessageCancel RtnFlowMessageCancel_delegate;
    /// <summary>
    /// Trade and order notification lists. Each holds only the handlers attached through its own
    /// event, with no sharing between fields.
    /// </summary>
    private RtnTrade RtnTrade_delegate;
    private RtnOrder RtnOrder_delegate;
    /// <summary>
    /// ErrRtn lists take two-argument handlers (record plus response info), unlike the
    /// four-argument Rsp lists.
    /// </summary>
    private ErrRtnOrderInsert ErrRtnOrderInsert_delegate;
    private ErrRtnOrderAction ErrRtnOrderAction_delegate;
    private RtnInvestorAccountDeposit RtnInvestorAccountDeposit_delegate;
    private RtnQuote RtnQuote_delegate;
    private ErrRtnQuoteInsert ErrRtnQuoteInsert_delegate;
    private ErrRtnQuoteAction ErrRtnQuoteAction_delegate;
    private RtnForQuote RtnForQuote_delegate;
    private RtnMarginCombAction RtnMarginCombAction_delegate;
    private RspQueryUserLogin RspQueryUserLogin_delegate;
    private RspQryOrder RspQryOrder_delegate;
    private RspQryTrade RspQryTrade_delegate;
    private RspQryUserInvestor RspQryUserInvestor_delegate;
    private RspQryTradingCode RspQryTradingCode_delegate;
    private RspQryInvestorAccount RspQryInvestorAccount_delegate;
    private RspQryInstrument RspQryInstrument_delegate;
    private RspQryExchange RspQryExchange_delegate;
    private RspQryInvestorPosition RspQryInvestorPosition_delegate;
    private RspQryComplianceParam RspQryComplianceParam_delegate;
    private RspQryInvestorFee RspQryInvestorFee_delegate;
    private RspQryInvestorMargin RspQryInvestorMargin_delegate;
    private RspQryInvestorCombPosition RspQryInvestorCombPosition_delegate;
    private RspQryInstrumentGroup RspQryInstrumentGroup_delegate;
    private RspQryClientMarginCombType RspQryClientMarginCombType_delegate;
    private RspExecOrderInsert RspExecOrderInsert_delegate;
    private RspExecOrderAction RspExecOrderAction_delegate;
    private RtnExecOrder RtnExecOrder_delegate;
    private ErrRtnExecOrderInsert ErrRtnExecOrderInsert_delegate;
    private ErrRtnExecOrderAction ErrRtnExecOrderAction_delegate;
    private RspQrySettlementInfoConfirm RspQrySettlementInfoConfirm_delegate;
    private RspQryOrderFailed RspQryOrderFailed_delegate;
    private RspQryInvestorPositionDetail RspQryInvestorPositionDetail_delegate;
    private RspQryInvestorPositionCombDetail RspQryInvestorPositionCombDetail_delegate;
    private RspQrySystemTime RspQrySystemTime_delegate;
    private RspQryMarginPrefParam RspQryMarginPrefParam_delegate;
    private RspDSUserCertification RspDSUserCertification_delegate;
    private RspDSProxySubmitInfo RspDSProxySubmitInfo_delegate;
    private RspQuerySettlementInfo RspQuerySettlementInfo_delegate;
    private RspTradingAccountPasswordUpdate RspTradingAccountPasswordUpdate_delegate;
    private RspQueryTransferSeriaOffset RspQueryTransferSeriaOffset_delegate;
    private RspQueryAccountRegister RspQueryAccountRegister_delegate;
    private RspFromBankToFutureByFuture RspFromBankToFutureByFuture_delegate;
    private RtnFromBankToFutureByFuture RtnFromBankToFutureByFuture_delegate;
    private RspFromFutureToBankByFuture RspFromFutureToBankByFuture_delegate;
    private RtnFromFutureToBankByFuture RtnFromFutureToBankByFuture_delegate;
    private RtnFromFutureToBankByBank RtnFromFutureToBankByBank_delegate;
    private RtnFromBankToFutureByBank RtnFromBankToFutureByBank_delegate;
    private RspQueryBankAccountMoneyByFuture RspQueryBankAccountMoneyByFuture_delegate;
    private RtnQueryBankBalanceByFuture RtnQueryBankBalanceByFuture_delegate;
    private RtnOpenAccountByBank RtnOpenAccountByBank_delegate;
    private RtnCancelAccountByBank RtnCancelAccountByBank_delegate;
    private RspFromBankToFutureByBank RspFromBankToFutureByBank_delegate;
    private RspFromFutureToBankByBank RspFromFutureToBankByBank_delegate;
    private RtnFromBankToFutureByJSD RtnFromBankToFutureByJSD_delegate;
    private RtnFromFutureToBankByJSD RtnFromFutureToBankByJSD_delegate;
    private RtnTransferInvestorAccountChanged RtnTransferInvestorAccountChanged_delegate;
    private RspSignUpAccountByFuture RspSignUpAccountByFuture_delegate;
    private RspCancleAccountByFuture RspCancleAccountByFuture_delegate;
    private RspQuerySignUpOrCancleAccountStatus RspQuerySignUpOrCancleAccountStatus_delegate;
    private RspChangeAccountByFuture RspChangeAccountByFuture_delegate;
    private RtnTransferInvestorMoneyChanged RtnTransferInvestorMoneyChanged_delegate;
    private RspQueryMaxOrderVolume RspQueryMaxOrderVolume_delegate;
    private RspQueryContractBank RspQueryContractBank_delegate;
    private RspOpenSimTradeAccount RspOpenSimTradeAccount_delegate;
    private RspCheckOpenSimTradeAccount RspCheckOpenSimTradeAccount_delegate;
    private RspCFMMCTradingAccountKey RspCFMMCTradingAccountKey_delegate;
    /// <summary>
    /// Notification lists like this one take a single record argument with no response info or
    /// request id.
    /// </summary>
    private RtnMsgNotify RtnMsgNotify_delegate;
    private RtnClientPositionChange RtnClientPositionChange_delegate;
    private RtnInvestorAccountChange RtnInvestorAccountChange_delegate;
    /// <summary>
    /// Backs OnRspQryEnableRtnMoneyPositoinChange. Its handlers receive no data record, the same
    /// reply shape as RspError_delegate.
    /// </summary>
    private RspQryEnableRtnMoneyPositoinChange RspQryEnableRtnMoneyPositoinChange_delegate;
    private RspOrderInsertAccept RspOrderInsertAccept_delegate;
    private RspOrderActionAccept RspOrderActionAccept_delegate;
    private RspQuoteInsertAccept RspQuoteInsertAccept_delegate;
    private RspQuoteActionAccept RspQuoteActionAccept_delegate;
    private RspForQuoteAccept RspForQuoteAccept_delegate;
    private RspExecOrderInsertAccept RspExecOrderInsertAccept_delegate;
    private RspExecOrderActionAccept RspExecOrderActionAccept_delegate;
    /// <summary>
    /// Lists for the MD-suffixed change notifications. They are distinct from the plain
    /// RtnClientPositionChange and RtnInvestorAccountChange lists above.
    /// </summary>
    private RtnClientPositionChangeMD RtnClientPositionChangeMD_delegate;
    private RtnInvestorAccountChangeMD RtnInvestorAccountChangeMD_delegate;
    private RspQueryHisOrder RspQueryHisOrder_delegate;
    private RspQueryHisTrade RspQueryHisTrade_delegate;
    private RspCurrencyPledge RspCurrencyPledge_delegate;
    private ErrRtnForQuote ErrRtnForQuote_delegate;
    private ErrRtnMarginCombAction ErrRtnMarginCombAction_delegate;
    private RspExecSelfCloseInsert RspExecSelfCloseInsert_delegate;
    private ErrRtnExecSelfCloseInsert ErrRtnExecSelfCloseInsert_delegate;
    private RspExecSelfCloseAction RspExecSelfCloseAction_delegate;
    private ErrRtnExecSelfCloseAction ErrRtnExecSelfCloseAction_delegate;
    private RspExecSelfCloseInsertAccept RspExecSelfCloseInsertAccept_delegate;
    private RspExecSelfCloseActionAccept RspExecSelfCloseActionAccept_delegate;
    private RspQrySpotClosePrice RspQrySpotClosePrice_delegate;
    private RspQryOptionTradeCost RspQryOptionTradeCost_delegate;
    private RspQryCombAction RspQryCombAction_delegate;
    private RspQryProduct RspQryProduct_delegate;
    private RtnProductStatus RtnProductStatus_delegate;
    private RtnExecSelfClose RtnExecSelfClose_delegate;
    private RspExecSelfClose RspExecSelfClose_delegate;
    private RspMarginCombCancel RspMarginCombCancel_delegate;
    private RspMarginCombActionAccept RspMarginCombActionAccept_delegate;
    private RspChangeCenter RspChangeCenter_delegate;
    private RspQryTradeCenter RspQryTradeCenter_delegate;
    private RspMarginCombCancelAccept RspMarginCombCancelAccept_delegate;
    private ErrRtnMarginCombCancel ErrRtnMarginCombCancel_delegate;
    /// <summary>
    /// Parked and conditional order lists, covering replies, queries, notifications and error
    /// notifications for those two order kinds.
    /// </summary>
    private RspParkedOrderInsert RspParkedOrderInsert_delegate;
    private RspParkedOrderAction RspParkedOrderAction_delegate;
    private RspQryParkedOrder RspQryParkedOrder_delegate;
    private RspConditionalOrderInsert RspConditionalOrderInsert_delegate;
    private RspConditionalOrderAction RspConditionalOrderAction_delegate;
    private RspQryConditionalOrder RspQryConditionalOrder_delegate;
    private RtnParkedOrder RtnParkedOrder_delegate;
    private RtnConditionalOrder RtnConditionalOrder_delegate;
    private RspQueryHisTransferSerial RspQueryHisTransferSerial_delegate;
    private RspQryQuote RspQryQuote_delegate;
    private RspQryExecOrder RspQryExecOrder_delegate;
    private ErrRtnParkedOrderInsert ErrRtnParkedOrderInsert_delegate;
    private ErrRtnConditionalOrderInsert ErrRtnConditionalOrderInsert_delegate;

    /// <summary>
    /// Private cleanup path that calls Release directly, the same step Dispose(true) takes. Unlike
    /// Dispose(), it does not call GC.SuppressFinalize.
    /// </summary>
    private void Destroy()
    {
      this.Release();
    }

    /// <summary>
    /// Subscription point for the front-connected callback, which carries no arguments. Add and
    /// remove replace the whole backing delegate instead of editing it in place.
    /// </summary>
    public event FrontConnected OnFrontConnected
    {
      add
      {
        // Delegate.Combine returns a new invocation list with value after the existing handlers,
        // so raise order follows subscription order. Example: add A, then B, and raising calls A
        // then B. Adding A twice gives A, A, B order entries and A runs twice. Combining with null
        // leaves the list unchanged.
        this.FrontConnected_delegate = (FrontConnected) Delegate.Combine((Delegate) this.FrontConnected_delegate, (Delegate) value);
        // GC.KeepAlive(this) keeps this instance reachable until the accessor has finished, so it
        // is not collected while its own field is being updated.
        GC.KeepAlive((object) this);
      }
      remove
      {
        // Delegate.Remove drops the last occurrence of value. Example: from A, B, A, removing A
        // leaves A, B. If value was never added, the list comes back unchanged, and removing the
        // only handler sets the field to null.
        this.FrontConnected_delegate = (FrontConnected) Delegate.Remove((Delegate) this.FrontConnected_delegate, (Delegate) value);
        // Same reachability guarantee as in add, kept after the field write.
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Fans the no-argument front-connected callback out to every subscriber. SpecialName marks the
    /// raise_ name as special in metadata, and the method is public, so any caller holding the
    /// instance can fire it.
    /// </summary>
    [SpecialName]
    public void raise_OnFrontConnected()
    {
      // Reading the field once into a local means the null check and the call use the same list,
      // even if a remove replaces the field between the two steps.
      FrontConnected frontConnectedDelegate = this.FrontConnected_delegate;
      // With no subscribers the field is null and the call is skipped, so raising is a no-op
      // rather than an error.
      if (frontConnectedDelegate != null)
        frontConnectedDelegate();
      // Runs only after all handlers return. A handler that throws stops the handlers after it and
      // skips this line, because there is no try block.
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Second no-argument connection event with its own handler list. Subscribing to
    /// OnFrontConnected does not deliver this one, and the reverse is also true.
    /// </summary>
    public event QryFrontConnected OnQryFrontConnected
    {
      add
      {
        // Each add touches only its own field, so handlers for one callback are never merged into
        // another callback's list.
        this.QryFrontConnected_delegate = (QryFrontConnected) Delegate.Combine((Delegate) this.QryFrontConnected_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.QryFrontConnected_delegate = (QryFrontConnected) Delegate.Remove((Delegate) this.QryFrontConnected_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Same pattern as raise_OnFrontConnected, but it reads QryFrontConnected_delegate. It does
    /// nothing when that field is null.
    /// </summary>
    [SpecialName]
    public void raise_OnQryFrontConnected()
    {
      QryFrontConnected frontConnectedDelegate = this.QryFrontConnected_delegate;
      if (frontConnectedDelegate != null)
        frontConnectedDelegate();
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Carries an int reason from the disconnect callback. This class neither checks nor maps the
    /// value before handlers see it.
    /// </summary>
    public event FrontDisconnected OnFrontDisconnected
    {
      add
      {
        this.FrontDisconnected_delegate = (FrontDisconnected) Delegate.Combine((Delegate) this.FrontDisconnected_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.FrontDisconnected_delegate = (FrontDisconnected) Delegate.Remove((Delegate) this.FrontDisconnected_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Passes nReason straight to each handler in subscription order. Zero, negative or any other
    /// int is forwarded without a range check.
    /// </summary>
    [SpecialName]
    public void raise_OnFrontDisconnected(int nReason)
    {
      FrontDisconnected frontDisconnectedDelegate = this.FrontDisconnected_delegate;
      if (frontDisconnectedDelegate != null)
        frontDisconnectedDelegate(nReason);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Disconnect counterpart of OnQryFrontConnected, with its own handler list kept apart from
    /// OnFrontDisconnected.
    /// </summary>
    public event QryFrontDisconnected OnQryFrontDisconnected
    {
      add
      {
        this.QryFrontDisconnected_delegate = (QryFrontDisconnected) Delegate.Combine((Delegate) this.QryFrontDisconnected_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.QryFrontDisconnected_delegate = (QryFrontDisconnected) Delegate.Remove((Delegate) this.QryFrontDisconnected_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards nReason unchanged to the QryFrontDisconnected handlers. A null list skips the call.
    /// </summary>
    [SpecialName]
    public void raise_OnQryFrontDisconnected(int nReason)
    {
      QryFrontDisconnected frontDisconnectedDelegate = this.QryFrontDisconnected_delegate;
      if (frontDisconnectedDelegate != null)
        frontDisconnectedDelegate(nReason);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Single int argument nTimeLapse, delivered exactly as the caller passes it.
    /// </summary>
    public event HeartBeatWarning OnHeartBeatWarning
    {
      add
      {
        this.HeartBeatWarning_delegate = (HeartBeatWarning) Delegate.Combine((Delegate) this.HeartBeatWarning_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.HeartBeatWarning_delegate = (HeartBeatWarning) Delegate.Remove((Delegate) this.HeartBeatWarning_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// No unit conversion or TimeSpan wrapping happens here, so handlers receive the raw int.
    /// </summary>
    [SpecialName]
    public void raise_OnHeartBeatWarning(int nTimeLapse)
    {
      HeartBeatWarning warningDelegate = this.HeartBeatWarning_delegate;
      if (warningDelegate != null)
        warningDelegate(nTimeLapse);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Receives a topic id and a sequence number as two ints. OnPackageEnd has the same signature
    /// but a separate handler list.
    /// </summary>
    public event PackageStart OnPackageStart
    {
      add
      {
        this.PackageStart_delegate = (PackageStart) Delegate.Combine((Delegate) this.PackageStart_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.PackageStart_delegate = (PackageStart) Delegate.Remove((Delegate) this.PackageStart_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Arguments reach handlers as nTopicID then nSequenceNo. Both are int, so swapped arguments at
    /// a call site would compile without complaint.
    /// </summary>
    [SpecialName]
    public void raise_OnPackageStart(int nTopicID, int nSequenceNo)
    {
      PackageStart packageStartDelegate = this.PackageStart_delegate;
      if (packageStartDelegate != null)
        packageStartDelegate(nTopicID, nSequenceNo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// End partner of OnPackageStart. Nothing here checks that a start was raised first or that the
    /// sequence numbers match.
    /// </summary>
    public event PackageEnd OnPackageEnd
    {
      add
      {
        this.PackageEnd_delegate = (PackageEnd) Delegate.Combine((Delegate) this.PackageEnd_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.PackageEnd_delegate = (PackageEnd) Delegate.Remove((Delegate) this.PackageEnd_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Same two-int fan-out as raise_OnPackageStart, but it reads PackageEnd_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnPackageEnd(int nTopicID, int nSequenceNo)
    {
      PackageEnd packageEndDelegate = this.PackageEnd_delegate;
      if (packageEndDelegate != null)
        packageEndDelegate(nTopicID, nSequenceNo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error reply with no data record. Handlers get only the shared UstpFtdcRspInfoField, the
    /// request id and the last flag.
    /// </summary>
    public event RspError OnRspError
    {
      add
      {
        this.RspError_delegate = (RspError) Delegate.Combine((Delegate) this.RspError_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspError_delegate = (RspError) Delegate.Remove((Delegate) this.RspError_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// MarshalAs(UnmanagedType.U1) declares bIsLast as a one-byte boolean for interop marshaling,
    /// not a four-byte BOOL. The same attribute appears on every bIsLast below.
    /// </summary>
    [SpecialName]
    public void raise_OnRspError(UstpFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspError rspErrorDelegate = this.RspError_delegate;
      if (rspErrorDelegate != null)
        rspErrorDelegate(pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Login reply. Its record type UstpFtdcRspUserLoginField is also the record of
    /// OnRspQueryUserLogin, so one handler method with a matching signature can be attached to
    /// both.
    /// </summary>
    public event RspUserLogin OnRspUserLogin
    {
      add
      {
        this.RspUserLogin_delegate = (RspUserLogin) Delegate.Combine((Delegate) this.RspUserLogin_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspUserLogin_delegate = (RspUserLogin) Delegate.Remove((Delegate) this.RspUserLogin_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// This is the four-argument reply shape used by most Rsp events: the record, the response
    /// info, nRequestID and bIsLast. All four are forwarded unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRspUserLogin(
      UstpFtdcRspUserLoginField pRspUserLogin,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspUserLogin rspUserLoginDelegate = this.RspUserLogin_delegate;
      if (rspUserLoginDelegate != null)
        rspUserLoginDelegate(pRspUserLogin, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Logout reply carrying UstpFtdcRspUserLogoutField plus response info. Its handlers are
    /// independent of the login event's handlers.
    /// </summary>
    public event RspUserLogout OnRspUserLogout
    {
      add
      {
        this.RspUserLogout_delegate = (RspUserLogout) Delegate.Combine((Delegate) this.RspUserLogout_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspUserLogout_delegate = (RspUserLogout) Delegate.Remove((Delegate) this.RspUserLogout_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Reads RspUserLogout_delegate once and calls it with the four reply arguments when any
    /// handler is attached.
    /// </summary>
    [SpecialName]
    public void raise_OnRspUserLogout(
      UstpFtdcRspUserLogoutField pRspUserLogout,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspUserLogout rspUserLogoutDelegate = this.RspUserLogout_delegate;
      if (rspUserLogoutDelegate != null)
        rspUserLogoutDelegate(pRspUserLogout, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to a user password update, with UstpFtdcUserPasswordUpdateField as its record.
    /// OnRspTradingAccountPasswordUpdate uses a different record type and a separate list.
    /// </summary>
    public event RspUserPasswordUpdate OnRspUserPasswordUpdate
    {
      add
      {
        this.RspUserPasswordUpdate_delegate = (RspUserPasswordUpdate) Delegate.Combine((Delegate) this.RspUserPasswordUpdate_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspUserPasswordUpdate_delegate = (RspUserPasswordUpdate) Delegate.Remove((Delegate) this.RspUserPasswordUpdate_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the password-update record as received. This method does not read, change or clear
    /// any of its fields.
    /// </summary>
    [SpecialName]
    public void raise_OnRspUserPasswordUpdate(
      UstpFtdcUserPasswordUpdateField pUserPasswordUpdate,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspUserPasswordUpdate passwordUpdateDelegate = this.RspUserPasswordUpdate_delegate;
      if (passwordUpdateDelegate != null)
        passwordUpdateDelegate(pUserPasswordUpdate, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Settlement confirmation reply. UstpFtdcSettlementInfoConfirmField is also the record of
    /// OnRspQrySettlementInfoConfirm.
    /// </summary>
    public event RspSettlementInfoConfirm OnRspSettlementInfoConfirm
    {
      add
      {
        this.RspSettlementInfoConfirm_delegate = (RspSettlementInfoConfirm) Delegate.Combine((Delegate) this.RspSettlementInfoConfirm_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspSettlementInfoConfirm_delegate = (RspSettlementInfoConfirm) Delegate.Remove((Delegate) this.RspSettlementInfoConfirm_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the confirmation record, response info, request id and last flag to each handler in
    /// turn.
    /// </summary>
    [SpecialName]
    public void raise_OnRspSettlementInfoConfirm(
      UstpFtdcSettlementInfoConfirmField pSettlementInfoConfirm,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspSettlementInfoConfirm confirmDelegate = this.RspSettlementInfoConfirm_delegate;
      if (confirmDelegate != null)
        confirmDelegate(pSettlementInfoConfirm, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply for a message-notify confirmation with UstpFtdcMsgNotifyConfirmField. OnRtnMsgNotify
    /// uses a different record type.
    /// </summary>
    public event RspMsgNotifyConfirm OnRspMsgNotifyConfirm
    {
      add
      {
        this.RspMsgNotifyConfirm_delegate = (RspMsgNotifyConfirm) Delegate.Combine((Delegate) this.RspMsgNotifyConfirm_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspMsgNotifyConfirm_delegate = (RspMsgNotifyConfirm) Delegate.Remove((Delegate) this.RspMsgNotifyConfirm_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// A null list means no handlers and no call. Otherwise every handler gets the same four
    /// arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnRspMsgNotifyConfirm(
      UstpFtdcMsgNotifyConfirmField pMsgNotifyConfirm,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspMsgNotifyConfirm msgNotifyConfirmDelegate = this.RspMsgNotifyConfirm_delegate;
      if (msgNotifyConfirmDelegate != null)
        msgNotifyConfirmDelegate(pMsgNotifyConfirm, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Order-insert reply. UstpFtdcInputOrderField is shared with OnErrRtnOrderInsert and
    /// OnRspOrderInsertAccept, so those three events carry the same input order record type.
    /// </summary>
    public event RspOrderInsert OnRspOrderInsert
    {
      add
      {
        this.RspOrderInsert_delegate = (RspOrderInsert) Delegate.Combine((Delegate) this.RspOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspOrderInsert_delegate = (RspOrderInsert) Delegate.Remove((Delegate) this.RspOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Worked case: with handlers A and B attached in that order, one call runs A with pInputOrder,
    /// pRspInfo, nRequestID and bIsLast, then B with identical arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnRspOrderInsert(
      UstpFtdcInputOrderField pInputOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspOrderInsert orderInsertDelegate = this.RspOrderInsert_delegate;
      if (orderInsertDelegate != null)
        orderInsertDelegate(pInputOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Order-action reply. UstpFtdcOrderActionField is also used by OnErrRtnOrderAction and
    /// OnRspOrderActionAccept.
    /// </summary>
    public event RspOrderAction OnRspOrderAction
    {
      add
      {
        this.RspOrderAction_delegate = (RspOrderAction) Delegate.Combine((Delegate) this.RspOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspOrderAction_delegate = (RspOrderAction) Delegate.Remove((Delegate) this.RspOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Takes a snapshot of RspOrderAction_delegate, checks it for null, then makes one invocation
    /// across all attached handlers.
    /// </summary>
    [SpecialName]
    public void raise_OnRspOrderAction(
      UstpFtdcOrderActionField pOrderAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspOrderAction orderActionDelegate = this.RspOrderAction_delegate;
      if (orderActionDelegate != null)
        orderActionDelegate(pOrderAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Quote-insert reply with UstpFtdcInputQuoteField, the same record type as OnErrRtnQuoteInsert
    /// and OnRspQuoteInsertAccept.
    /// </summary>
    public event RspQuoteInsert OnRspQuoteInsert
    {
      add
      {
        this.RspQuoteInsert_delegate = (RspQuoteInsert) Delegate.Combine((Delegate) this.RspQuoteInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQuoteInsert_delegate = (RspQuoteInsert) Delegate.Remove((Delegate) this.RspQuoteInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out reading RspQuoteInsert_delegate. Handlers run synchronously on the
    /// caller's thread, so a slow handler delays the caller's return.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQuoteInsert(
      UstpFtdcInputQuoteField pInputQuote,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQuoteInsert quoteInsertDelegate = this.RspQuoteInsert_delegate;
      if (quoteInsertDelegate != null)
        quoteInsertDelegate(pInputQuote, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Quote-action reply. Its UstpFtdcQuoteActionField record also appears in OnErrRtnQuoteAction
    /// and OnRspQuoteActionAccept.
    /// </summary>
    public event RspQuoteAction OnRspQuoteAction
    {
      add
      {
        this.RspQuoteAction_delegate = (RspQuoteAction) Delegate.Combine((Delegate) this.RspQuoteAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQuoteAction_delegate = (RspQuoteAction) Delegate.Remove((Delegate) this.RspQuoteAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Same snapshot and null-check sequence, over RspQuoteAction_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQuoteAction(
      UstpFtdcQuoteActionField pQuoteAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQuoteAction quoteActionDelegate = this.RspQuoteAction_delegate;
      if (quoteActionDelegate != null)
        quoteActionDelegate(pQuoteAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to a request-for-quote. UstpFtdcReqForQuoteField is shared with OnRtnForQuote,
    /// OnRspForQuoteAccept and OnErrRtnForQuote.
    /// </summary>
    public event RspForQuote OnRspForQuote
    {
      add
      {
        this.RspForQuote_delegate = (RspForQuote) Delegate.Combine((Delegate) this.RspForQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspForQuote_delegate = (RspForQuote) Delegate.Remove((Delegate) this.RspForQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the request-for-quote record and reply metadata. The record reference reaches each
    /// handler unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRspForQuote(
      UstpFtdcReqForQuoteField pReqForQuote,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspForQuote rspForQuoteDelegate = this.RspForQuote_delegate;
      if (rspForQuoteDelegate != null)
        rspForQuoteDelegate(pReqForQuote, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Margin combination action reply using UstpFtdcInputMarginCombActionField.
    /// OnRtnMarginCombAction, OnErrRtnMarginCombAction and OnRspMarginCombActionAccept carry the
    /// same record type.
    /// </summary>
    public event RspMarginCombAction OnRspMarginCombAction
    {
      add
      {
        this.RspMarginCombAction_delegate = (RspMarginCombAction) Delegate.Combine((Delegate) this.RspMarginCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspMarginCombAction_delegate = (RspMarginCombAction) Delegate.Remove((Delegate) this.RspMarginCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Reads RspMarginCombAction_delegate once and invokes it with the four reply arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnRspMarginCombAction(
      UstpFtdcInputMarginCombActionField pInputMarginCombAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspMarginCombAction combActionDelegate = this.RspMarginCombAction_delegate;
      if (combActionDelegate != null)
        combActionDelegate(pInputMarginCombAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Single-record notification shape: only a UstpFtdcFlowMessageCancelField, with no response
    /// info, request id or last flag.
    /// </summary>
    public event RtnFlowMessageCancel OnRtnFlowMessageCancel
    {
      add
      {
        this.RtnFlowMessageCancel_delegate = (RtnFlowMessageCancel) Delegate.Combine((Delegate) this.RtnFlowMessageCancel_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnFlowMessageCancel_delegate = (RtnFlowMessageCancel) Delegate.Remove((Delegate) this.RtnFlowMessageCancel_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out. With no handlers attached the record is simply not delivered anywhere.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnFlowMessageCancel(UstpFtdcFlowMessageCancelField pFlowMessageCancel)
    {
      RtnFlowMessageCancel messageCancelDelegate = this.RtnFlowMessageCancel_delegate;
      if (messageCancelDelegate != null)
        messageCancelDelegate(pFlowMessageCancel);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Trade notification with one UstpFtdcTradeField. The same record type reaches OnRspQryTrade
    /// and OnRspQueryHisTrade, so one handler body can process all three.
    /// </summary>
    public event RtnTrade OnRtnTrade
    {
      add
      {
        this.RtnTrade_delegate = (RtnTrade) Delegate.Combine((Delegate) this.RtnTrade_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnTrade_delegate = (RtnTrade) Delegate.Remove((Delegate) this.RtnTrade_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Calls every RtnTrade handler with the same pTrade, in the order the handlers were added.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnTrade(UstpFtdcTradeField pTrade)
    {
      RtnTrade rtnTradeDelegate = this.RtnTrade_delegate;
      if (rtnTradeDelegate != null)
        rtnTradeDelegate(pTrade);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Order notification with UstpFtdcOrderField, also the record of OnRspQryOrder and
    /// OnRspQueryHisOrder.
    /// </summary>
    public event RtnOrder OnRtnOrder
    {
      add
      {
        this.RtnOrder_delegate = (RtnOrder) Delegate.Combine((Delegate) this.RtnOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnOrder_delegate = (RtnOrder) Delegate.Remove((Delegate) this.RtnOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnOrder_delegate. A handler that throws stops the handlers after
    /// it.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnOrder(UstpFtdcOrderField pOrder)
    {
      RtnOrder rtnOrderDelegate = this.RtnOrder_delegate;
      if (rtnOrderDelegate != null)
        rtnOrderDelegate(pOrder);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Two-argument error notification: the input order plus response info, without the request id
    /// or last flag that OnRspOrderInsert adds.
    /// </summary>
    public event ErrRtnOrderInsert OnErrRtnOrderInsert
    {
      add
      {
        this.ErrRtnOrderInsert_delegate = (ErrRtnOrderInsert) Delegate.Combine((Delegate) this.ErrRtnOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnOrderInsert_delegate = (ErrRtnOrderInsert) Delegate.Remove((Delegate) this.ErrRtnOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards pInputOrder and pRspInfo unchanged. Neither argument is checked for null before the
    /// handlers see it.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnOrderInsert(
      UstpFtdcInputOrderField pInputOrder,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnOrderInsert orderInsertDelegate = this.ErrRtnOrderInsert_delegate;
      if (orderInsertDelegate != null)
        orderInsertDelegate(pInputOrder, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for order actions. It pairs UstpFtdcOrderActionField with response info,
    /// in the same two-argument shape as OnErrRtnOrderInsert.
    /// </summary>
    public event ErrRtnOrderAction OnErrRtnOrderAction
    {
      add
      {
        this.ErrRtnOrderAction_delegate = (ErrRtnOrderAction) Delegate.Combine((Delegate) this.ErrRtnOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnOrderAction_delegate = (ErrRtnOrderAction) Delegate.Remove((Delegate) this.ErrRtnOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot of ErrRtnOrderAction_delegate, then one call with both arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnOrderAction(
      UstpFtdcOrderActionField pOrderAction,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnOrderAction orderActionDelegate = this.ErrRtnOrderAction_delegate;
      if (orderActionDelegate != null)
        orderActionDelegate(pOrderAction, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Deposit notification carrying UstpFtdcInvestorAccountDepositResField alone.
    /// </summary>
    public event RtnInvestorAccountDeposit OnRtnInvestorAccountDeposit
    {
      add
      {
        this.RtnInvestorAccountDeposit_delegate = (RtnInvestorAccountDeposit) Delegate.Combine((Delegate) this.RtnInvestorAccountDeposit_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnInvestorAccountDeposit_delegate = (RtnInvestorAccountDeposit) Delegate.Remove((Delegate) this.RtnInvestorAccountDeposit_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Reads RtnInvestorAccountDeposit_delegate once. A remove that runs concurrently cannot turn
    /// the snapshot null between check and call.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnInvestorAccountDeposit(
      UstpFtdcInvestorAccountDepositResField pInvestorAccountDepositRes)
    {
      RtnInvestorAccountDeposit depositDelegate = this.RtnInvestorAccountDeposit_delegate;
      if (depositDelegate != null)
        depositDelegate(pInvestorAccountDepositRes);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Quote notification carrying UstpFtdcRtnQuoteField. This is a different record type from the
    /// UstpFtdcQuoteField of OnRspQryQuote, so one handler cannot serve both as written.
    /// </summary>
    public event RtnQuote OnRtnQuote
    {
      add
      {
        this.RtnQuote_delegate = (RtnQuote) Delegate.Combine((Delegate) this.RtnQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnQuote_delegate = (RtnQuote) Delegate.Remove((Delegate) this.RtnQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnQuote_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnQuote(UstpFtdcRtnQuoteField pRtnQuote)
    {
      RtnQuote rtnQuoteDelegate = this.RtnQuote_delegate;
      if (rtnQuoteDelegate != null)
        rtnQuoteDelegate(pRtnQuote);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for quote inserts, with the same input quote record type as
    /// OnRspQuoteInsert but no request id or last flag.
    /// </summary>
    public event ErrRtnQuoteInsert OnErrRtnQuoteInsert
    {
      add
      {
        this.ErrRtnQuoteInsert_delegate = (ErrRtnQuoteInsert) Delegate.Combine((Delegate) this.ErrRtnQuoteInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnQuoteInsert_delegate = (ErrRtnQuoteInsert) Delegate.Remove((Delegate) this.ErrRtnQuoteInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Passes the input quote and response info to each handler. A null list skips the call.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnQuoteInsert(
      UstpFtdcInputQuoteField pInputQuote,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnQuoteInsert quoteInsertDelegate = this.ErrRtnQuoteInsert_delegate;
      if (quoteInsertDelegate != null)
        quoteInsertDelegate(pInputQuote, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for quote actions: UstpFtdcQuoteActionField plus response info.
    /// </summary>
    public event ErrRtnQuoteAction OnErrRtnQuoteAction
    {
      add
      {
        this.ErrRtnQuoteAction_delegate = (ErrRtnQuoteAction) Delegate.Combine((Delegate) this.ErrRtnQuoteAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnQuoteAction_delegate = (ErrRtnQuoteAction) Delegate.Remove((Delegate) this.ErrRtnQuoteAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Two-argument fan-out over ErrRtnQuoteAction_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnQuoteAction(
      UstpFtdcQuoteActionField pQuoteAction,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnQuoteAction quoteActionDelegate = this.ErrRtnQuoteAction_delegate;
      if (quoteActionDelegate != null)
        quoteActionDelegate(pQuoteAction, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Request-for-quote notification with the UstpFtdcReqForQuoteField record alone.
    /// </summary>
    public event RtnForQuote OnRtnForQuote
    {
      add
      {
        this.RtnForQuote_delegate = (RtnForQuote) Delegate.Combine((Delegate) this.RtnForQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnForQuote_delegate = (RtnForQuote) Delegate.Remove((Delegate) this.RtnForQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers pReqForQuote to each RtnForQuote handler in subscription order.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnForQuote(UstpFtdcReqForQuoteField pReqForQuote)
    {
      RtnForQuote rtnForQuoteDelegate = this.RtnForQuote_delegate;
      if (rtnForQuoteDelegate != null)
        rtnForQuoteDelegate(pReqForQuote);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Margin combination notification. It carries only the input margin combination record, with
    /// no response info.
    /// </summary>
    public event RtnMarginCombAction OnRtnMarginCombAction
    {
      add
      {
        this.RtnMarginCombAction_delegate = (RtnMarginCombAction) Delegate.Combine((Delegate) this.RtnMarginCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnMarginCombAction_delegate = (RtnMarginCombAction) Delegate.Remove((Delegate) this.RtnMarginCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnMarginCombAction_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnMarginCombAction(
      UstpFtdcInputMarginCombActionField pInputMarginCombAction)
    {
      RtnMarginCombAction combActionDelegate = this.RtnMarginCombAction_delegate;
      if (combActionDelegate != null)
        combActionDelegate(pInputMarginCombAction);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Query-login reply, sharing UstpFtdcRspUserLoginField with OnRspUserLogin but keeping its own
    /// handler list.
    /// </summary>
    public event RspQueryUserLogin OnRspQueryUserLogin
    {
      add
      {
        this.RspQueryUserLogin_delegate = (RspQueryUserLogin) Delegate.Combine((Delegate) this.RspQueryUserLogin_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryUserLogin_delegate = (RspQueryUserLogin) Delegate.Remove((Delegate) this.RspQueryUserLogin_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out. Attaching to OnRspUserLogin does not route these calls there.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryUserLogin(
      UstpFtdcRspUserLoginField pRspUserLogin,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryUserLogin queryUserLoginDelegate = this.RspQueryUserLogin_delegate;
      if (queryUserLoginDelegate != null)
        queryUserLoginDelegate(pRspUserLogin, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Order query reply carrying UstpFtdcOrderField per call, the same record type as OnRtnOrder.
    /// </summary>
    public event RspQryOrder OnRspQryOrder
    {
      add
      {
        this.RspQryOrder_delegate = (RspQryOrder) Delegate.Combine((Delegate) this.RspQryOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryOrder_delegate = (RspQryOrder) Delegate.Remove((Delegate) this.RspQryOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Each call delivers one record with its nRequestID and bIsLast. This method keeps no state
    /// across calls, so gathering records is the handler's job.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryOrder(
      UstpFtdcOrderField pOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryOrder rspQryOrderDelegate = this.RspQryOrder_delegate;
      if (rspQryOrderDelegate != null)
        rspQryOrderDelegate(pOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Trade query reply carrying UstpFtdcTradeField, matching OnRtnTrade's record type.
    /// </summary>
    public event RspQryTrade OnRspQryTrade
    {
      add
      {
        this.RspQryTrade_delegate = (RspQryTrade) Delegate.Combine((Delegate) this.RspQryTrade_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryTrade_delegate = (RspQryTrade) Delegate.Remove((Delegate) this.RspQryTrade_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards one trade record per call with its reply metadata, storing nothing between calls.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryTrade(
      UstpFtdcTradeField pTrade,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryTrade rspQryTradeDelegate = this.RspQryTrade_delegate;
      if (rspQryTradeDelegate != null)
        rspQryTradeDelegate(pTrade, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to a user-investor query with UstpFtdcRspUserInvestorField.
    /// </summary>
    public event RspQryUserInvestor OnRspQryUserInvestor
    {
      add
      {
        this.RspQryUserInvestor_delegate = (RspQryUserInvestor) Delegate.Combine((Delegate) this.RspQryUserInvestor_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryUserInvestor_delegate = (RspQryUserInvestor) Delegate.Remove((Delegate) this.RspQryUserInvestor_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot, null check and call over RspQryUserInvestor_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryUserInvestor(
      UstpFtdcRspUserInvestorField pRspUserInvestor,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryUserInvestor qryUserInvestorDelegate = this.RspQryUserInvestor_delegate;
      if (qryUserInvestorDelegate != null)
        qryUserInvestorDelegate(pRspUserInvestor, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to a trading code query with UstpFtdcRspTradingCodeField.
    /// </summary>
    public event RspQryTradingCode OnRspQryTradingCode
    {
      add
      {
        this.RspQryTradingCode_delegate = (RspQryTradingCode) Delegate.Combine((Delegate) this.RspQryTradingCode_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryTradingCode_delegate = (RspQryTradingCode) Delegate.Remove((Delegate) this.RspQryTradingCode_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out. nRequestID passes through untouched, so handlers can tell which
    /// request the call answers.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryTradingCode(
      UstpFtdcRspTradingCodeField pRspTradingCode,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryTradingCode qryTradingCodeDelegate = this.RspQryTradingCode_delegate;
      if (qryTradingCodeDelegate != null)
        qryTradingCodeDelegate(pRspTradingCode, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to an investor account query with UstpFtdcRspInvestorAccountField.
    /// </summary>
    public event RspQryInvestorAccount OnRspQryInvestorAccount
    {
      add
      {
        this.RspQryInvestorAccount_delegate = (RspQryInvestorAccount) Delegate.Combine((Delegate) this.RspQryInvestorAccount_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInvestorAccount_delegate = (RspQryInvestorAccount) Delegate.Remove((Delegate) this.RspQryInvestorAccount_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the account record and reply metadata to each attached handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInvestorAccount(
      UstpFtdcRspInvestorAccountField pRspInvestorAccount,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInvestorAccount investorAccountDelegate = this.RspQryInvestorAccount_delegate;
      if (investorAccountDelegate != null)
        investorAccountDelegate(pRspInvestorAccount, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to an instrument query with UstpFtdcRspInstrumentField.
    /// </summary>
    public event RspQryInstrument OnRspQryInstrument
    {
      add
      {
        this.RspQryInstrument_delegate = (RspQryInstrument) Delegate.Combine((Delegate) this.RspQryInstrument_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInstrument_delegate = (RspQryInstrument) Delegate.Remove((Delegate) this.RspQryInstrument_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One instrument record per call. No buffering or filtering happens here.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInstrument(
      UstpFtdcRspInstrumentField pRspInstrument,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInstrument qryInstrumentDelegate = this.RspQryInstrument_delegate;
      if (qryInstrumentDelegate != null)
        qryInstrumentDelegate(pRspInstrument, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to an exchange query with UstpFtdcRspExchangeField.
    /// </summary>
    public event RspQryExchange OnRspQryExchange
    {
      add
      {
        this.RspQryExchange_delegate = (RspQryExchange) Delegate.Combine((Delegate) this.RspQryExchange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryExchange_delegate = (RspQryExchange) Delegate.Remove((Delegate) this.RspQryExchange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQryExchange_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryExchange(
      UstpFtdcRspExchangeField pRspExchange,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryExchange rspQryExchangeDelegate = this.RspQryExchange_delegate;
      if (rspQryExchangeDelegate != null)
        rspQryExchangeDelegate(pRspExchange, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to a position query with UstpFtdcRspInvestorPositionField. Detail and
    /// combination-detail queries have their own events and record types.
    /// </summary>
    public event RspQryInvestorPosition OnRspQryInvestorPosition
    {
      add
      {
        this.RspQryInvestorPosition_delegate = (RspQryInvestorPosition) Delegate.Combine((Delegate) this.RspQryInvestorPosition_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInvestorPosition_delegate = (RspQryInvestorPosition) Delegate.Remove((Delegate) this.RspQryInvestorPosition_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the position record as given, with no aggregation across calls.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInvestorPosition(
      UstpFtdcRspInvestorPositionField pRspInvestorPosition,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInvestorPosition positionDelegate = this.RspQryInvestorPosition_delegate;
      if (positionDelegate != null)
        positionDelegate(pRspInvestorPosition, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to a compliance parameter query with UstpFtdcRspComplianceParamField.
    /// </summary>
    public event RspQryComplianceParam OnRspQryComplianceParam
    {
      add
      {
        this.RspQryComplianceParam_delegate = (RspQryComplianceParam) Delegate.Combine((Delegate) this.RspQryComplianceParam_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryComplianceParam_delegate = (RspQryComplianceParam) Delegate.Remove((Delegate) this.RspQryComplianceParam_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke over RspQryComplianceParam_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryComplianceParam(
      UstpFtdcRspComplianceParamField pRspComplianceParam,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryComplianceParam complianceParamDelegate = this.RspQryComplianceParam_delegate;
      if (complianceParamDelegate != null)
        complianceParamDelegate(pRspComplianceParam, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Fee query reply. Note that the record type UstpFtdcInvestorFeeField has no Rsp prefix,
    /// unlike most query records here.
    /// </summary>
    public event RspQryInvestorFee OnRspQryInvestorFee
    {
      add
      {
        this.RspQryInvestorFee_delegate = (RspQryInvestorFee) Delegate.Combine((Delegate) this.RspQryInvestorFee_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInvestorFee_delegate = (RspQryInvestorFee) Delegate.Remove((Delegate) this.RspQryInvestorFee_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out. A null pRspInfo or record is passed on as is.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInvestorFee(
      UstpFtdcInvestorFeeField pInvestorFee,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInvestorFee investorFeeDelegate = this.RspQryInvestorFee_delegate;
      if (investorFeeDelegate != null)
        investorFeeDelegate(pInvestorFee, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Margin query reply with UstpFtdcInvestorMarginField.
    /// </summary>
    public event RspQryInvestorMargin OnRspQryInvestorMargin
    {
      add
      {
        this.RspQryInvestorMargin_delegate = (RspQryInvestorMargin) Delegate.Combine((Delegate) this.RspQryInvestorMargin_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInvestorMargin_delegate = (RspQryInvestorMargin) Delegate.Remove((Delegate) this.RspQryInvestorMargin_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the margin record and reply metadata to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInvestorMargin(
      UstpFtdcInvestorMarginField pInvestorMargin,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInvestorMargin investorMarginDelegate = this.RspQryInvestorMargin_delegate;
      if (investorMarginDelegate != null)
        investorMarginDelegate(pInvestorMargin, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Combination position query reply with UstpFtdcRspInvestorCombPositionField.
    /// </summary>
    public event RspQryInvestorCombPosition OnRspQryInvestorCombPosition
    {
      add
      {
        this.RspQryInvestorCombPosition_delegate = (RspQryInvestorCombPosition) Delegate.Combine((Delegate) this.RspQryInvestorCombPosition_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInvestorCombPosition_delegate = (RspQryInvestorCombPosition) Delegate.Remove((Delegate) this.RspQryInvestorCombPosition_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQryInvestorCombPosition_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInvestorCombPosition(
      UstpFtdcRspInvestorCombPositionField pRspInvestorCombPosition,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInvestorCombPosition combPositionDelegate = this.RspQryInvestorCombPosition_delegate;
      if (combPositionDelegate != null)
        combPositionDelegate(pRspInvestorCombPosition, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Instrument group query reply with UstpFtdcRspInstrumentGroupField.
    /// </summary>
    public event RspQryInstrumentGroup OnRspQryInstrumentGroup
    {
      add
      {
        this.RspQryInstrumentGroup_delegate = (RspQryInstrumentGroup) Delegate.Combine((Delegate) this.RspQryInstrumentGroup_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInstrumentGroup_delegate = (RspQryInstrumentGroup) Delegate.Remove((Delegate) this.RspQryInstrumentGroup_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot, null check and call, with no other work.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInstrumentGroup(
      UstpFtdcRspInstrumentGroupField pRspInstrumentGroup,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInstrumentGroup instrumentGroupDelegate = this.RspQryInstrumentGroup_delegate;
      if (instrumentGroupDelegate != null)
        instrumentGroupDelegate(pRspInstrumentGroup, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply to a client margin combination type query with UstpFtdcRspClientMarginCombTypeField.
    /// </summary>
    public event RspQryClientMarginCombType OnRspQryClientMarginCombType
    {
      add
      {
        this.RspQryClientMarginCombType_delegate = (RspQryClientMarginCombType) Delegate.Combine((Delegate) this.RspQryClientMarginCombType_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryClientMarginCombType_delegate = (RspQryClientMarginCombType) Delegate.Remove((Delegate) this.RspQryClientMarginCombType_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the record and reply metadata unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryClientMarginCombType(
      UstpFtdcRspClientMarginCombTypeField pRspClientMarginCombType,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryClientMarginCombType combTypeDelegate = this.RspQryClientMarginCombType_delegate;
      if (combTypeDelegate != null)
        combTypeDelegate(pRspClientMarginCombType, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Exec order insert reply. UstpFtdcInputExecOrderField is shared with OnErrRtnExecOrderInsert
    /// and OnRspExecOrderInsertAccept.
    /// </summary>
    public event RspExecOrderInsert OnRspExecOrderInsert
    {
      add
      {
        this.RspExecOrderInsert_delegate = (RspExecOrderInsert) Delegate.Combine((Delegate) this.RspExecOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecOrderInsert_delegate = (RspExecOrderInsert) Delegate.Remove((Delegate) this.RspExecOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspExecOrderInsert_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecOrderInsert(
      UstpFtdcInputExecOrderField pInputExecOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecOrderInsert orderInsertDelegate = this.RspExecOrderInsert_delegate;
      if (orderInsertDelegate != null)
        orderInsertDelegate(pInputExecOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Exec order action reply. UstpFtdcInputExecOrderActionField also appears in
    /// OnErrRtnExecOrderAction and OnRspExecOrderActionAccept.
    /// </summary>
    public event RspExecOrderAction OnRspExecOrderAction
    {
      add
      {
        this.RspExecOrderAction_delegate = (RspExecOrderAction) Delegate.Combine((Delegate) this.RspExecOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecOrderAction_delegate = (RspExecOrderAction) Delegate.Remove((Delegate) this.RspExecOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Reads the field once, then calls every handler with the same four values.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecOrderAction(
      UstpFtdcInputExecOrderActionField pInputExecOrderAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecOrderAction orderActionDelegate = this.RspExecOrderAction_delegate;
      if (orderActionDelegate != null)
        orderActionDelegate(pInputExecOrderAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Exec order notification with UstpFtdcExecOrderField, the record type OnRspQryExecOrder also
    /// returns.
    /// </summary>
    public event RtnExecOrder OnRtnExecOrder
    {
      add
      {
        this.RtnExecOrder_delegate = (RtnExecOrder) Delegate.Combine((Delegate) this.RtnExecOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnExecOrder_delegate = (RtnExecOrder) Delegate.Remove((Delegate) this.RtnExecOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnExecOrder_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnExecOrder(UstpFtdcExecOrderField pExecOrder)
    {
      RtnExecOrder rtnExecOrderDelegate = this.RtnExecOrder_delegate;
      if (rtnExecOrderDelegate != null)
        rtnExecOrderDelegate(pExecOrder);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for exec order inserts. It takes two arguments and has no request id.
    /// </summary>
    public event ErrRtnExecOrderInsert OnErrRtnExecOrderInsert
    {
      add
      {
        this.ErrRtnExecOrderInsert_delegate = (ErrRtnExecOrderInsert) Delegate.Combine((Delegate) this.ErrRtnExecOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnExecOrderInsert_delegate = (ErrRtnExecOrderInsert) Delegate.Remove((Delegate) this.ErrRtnExecOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Passes the input exec order and response info to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnExecOrderInsert(
      UstpFtdcInputExecOrderField pInputExecOrder,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnExecOrderInsert orderInsertDelegate = this.ErrRtnExecOrderInsert_delegate;
      if (orderInsertDelegate != null)
        orderInsertDelegate(pInputExecOrder, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for exec order actions: the action record plus response info.
    /// </summary>
    public event ErrRtnExecOrderAction OnErrRtnExecOrderAction
    {
      add
      {
        this.ErrRtnExecOrderAction_delegate = (ErrRtnExecOrderAction) Delegate.Combine((Delegate) this.ErrRtnExecOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnExecOrderAction_delegate = (ErrRtnExecOrderAction) Delegate.Remove((Delegate) this.ErrRtnExecOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Two-argument fan-out over ErrRtnExecOrderAction_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnExecOrderAction(
      UstpFtdcInputExecOrderActionField pInputExecOrderAction,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnExecOrderAction orderActionDelegate = this.ErrRtnExecOrderAction_delegate;
      if (orderActionDelegate != null)
        orderActionDelegate(pInputExecOrderAction, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Settlement confirmation query reply, sharing its record type with
    /// OnRspSettlementInfoConfirm.
    /// </summary>
    public event RspQrySettlementInfoConfirm OnRspQrySettlementInfoConfirm
    {
      add
      {
        this.RspQrySettlementInfoConfirm_delegate = (RspQrySettlementInfoConfirm) Delegate.Combine((Delegate) this.RspQrySettlementInfoConfirm_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQrySettlementInfoConfirm_delegate = (RspQrySettlementInfoConfirm) Delegate.Remove((Delegate) this.RspQrySettlementInfoConfirm_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out. Its handlers are independent of those on OnRspSettlementInfoConfirm.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQrySettlementInfoConfirm(
      UstpFtdcSettlementInfoConfirmField pSettlementInfoConfirm,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQrySettlementInfoConfirm infoConfirmDelegate = this.RspQrySettlementInfoConfirm_delegate;
      if (infoConfirmDelegate != null)
        infoConfirmDelegate(pSettlementInfoConfirm, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply carrying UstpFtdcOrderInsertFailedField, not UstpFtdcOrderField, so OnRspQryOrder
    /// handlers do not fit here without a separate signature.
    /// </summary>
    public event RspQryOrderFailed OnRspQryOrderFailed
    {
      add
      {
        this.RspQryOrderFailed_delegate = (RspQryOrderFailed) Delegate.Combine((Delegate) this.RspQryOrderFailed_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryOrderFailed_delegate = (RspQryOrderFailed) Delegate.Remove((Delegate) this.RspQryOrderFailed_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the failed-insert record and reply metadata to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryOrderFailed(
      UstpFtdcOrderInsertFailedField pOrderInsertFailed,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryOrderFailed orderFailedDelegate = this.RspQryOrderFailed_delegate;
      if (orderFailedDelegate != null)
        orderFailedDelegate(pOrderInsertFailed, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Position detail query reply with UstpFtdcRspQryInvestorPositionDetailField.
    /// </summary>
    public event RspQryInvestorPositionDetail OnRspQryInvestorPositionDetail
    {
      add
      {
        this.RspQryInvestorPositionDetail_delegate = (RspQryInvestorPositionDetail) Delegate.Combine((Delegate) this.RspQryInvestorPositionDetail_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInvestorPositionDetail_delegate = (RspQryInvestorPositionDetail) Delegate.Remove((Delegate) this.RspQryInvestorPositionDetail_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke over RspQryInvestorPositionDetail_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInvestorPositionDetail(
      UstpFtdcRspQryInvestorPositionDetailField pRspQryInvestorPositionDetail,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInvestorPositionDetail positionDetailDelegate = this.RspQryInvestorPositionDetail_delegate;
      if (positionDetailDelegate != null)
        positionDetailDelegate(pRspQryInvestorPositionDetail, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Position combination detail query reply with UstpFtdcRspQryInvestorPositionCombDetailField.
    /// </summary>
    public event RspQryInvestorPositionCombDetail OnRspQryInvestorPositionCombDetail
    {
      add
      {
        this.RspQryInvestorPositionCombDetail_delegate = (RspQryInvestorPositionCombDetail) Delegate.Combine((Delegate) this.RspQryInvestorPositionCombDetail_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryInvestorPositionCombDetail_delegate = (RspQryInvestorPositionCombDetail) Delegate.Remove((Delegate) this.RspQryInvestorPositionCombDetail_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out, one record per call.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryInvestorPositionCombDetail(
      UstpFtdcRspQryInvestorPositionCombDetailField pRspQryInvestorPositionCombDetail,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryInvestorPositionCombDetail combDetailDelegate = this.RspQryInvestorPositionCombDetail_delegate;
      if (combDetailDelegate != null)
        combDetailDelegate(pRspQryInvestorPositionCombDetail, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// System time query reply with UstpFtdcRspQrySystemTimeField. This class parses nothing into
    /// DateTime.
    /// </summary>
    public event RspQrySystemTime OnRspQrySystemTime
    {
      add
      {
        this.RspQrySystemTime_delegate = (RspQrySystemTime) Delegate.Combine((Delegate) this.RspQrySystemTime_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQrySystemTime_delegate = (RspQrySystemTime) Delegate.Remove((Delegate) this.RspQrySystemTime_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the time record exactly as received.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQrySystemTime(
      UstpFtdcRspQrySystemTimeField pRspQrySystemTime,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQrySystemTime systemTimeDelegate = this.RspQrySystemTime_delegate;
      if (systemTimeDelegate != null)
        systemTimeDelegate(pRspQrySystemTime, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Margin preference parameter query reply with UstpFtdcRspQryMarginPrefParamField.
    /// </summary>
    public event RspQryMarginPrefParam OnRspQryMarginPrefParam
    {
      add
      {
        this.RspQryMarginPrefParam_delegate = (RspQryMarginPrefParam) Delegate.Combine((Delegate) this.RspQryMarginPrefParam_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryMarginPrefParam_delegate = (RspQryMarginPrefParam) Delegate.Remove((Delegate) this.RspQryMarginPrefParam_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQryMarginPrefParam_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryMarginPrefParam(
      UstpFtdcRspQryMarginPrefParamField pRspQryMarginPrefParam,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryMarginPrefParam marginPrefParamDelegate = this.RspQryMarginPrefParam_delegate;
      if (marginPrefParamDelegate != null)
        marginPrefParamDelegate(pRspQryMarginPrefParam, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// User certification reply carrying UstpFtdcDSUserCertRspDataField.
    /// </summary>
    public event RspDSUserCertification OnRspDSUserCertification
    {
      add
      {
        this.RspDSUserCertification_delegate = (RspDSUserCertification) Delegate.Combine((Delegate) this.RspDSUserCertification_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspDSUserCertification_delegate = (RspDSUserCertification) Delegate.Remove((Delegate) this.RspDSUserCertification_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the certification record and reply metadata to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspDSUserCertification(
      UstpFtdcDSUserCertRspDataField pDSUserCertRspData,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspDSUserCertification userCertificationDelegate = this.RspDSUserCertification_delegate;
      if (userCertificationDelegate != null)
        userCertificationDelegate(pDSUserCertRspData, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply with no data record: only response info, request id and last flag, like OnRspError.
    /// </summary>
    public event RspDSProxySubmitInfo OnRspDSProxySubmitInfo
    {
      add
      {
        this.RspDSProxySubmitInfo_delegate = (RspDSProxySubmitInfo) Delegate.Combine((Delegate) this.RspDSProxySubmitInfo_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspDSProxySubmitInfo_delegate = (RspDSProxySubmitInfo) Delegate.Remove((Delegate) this.RspDSProxySubmitInfo_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Three-argument fan-out. Handlers must take exactly pRspInfo, nRequestID and bIsLast.
    /// </summary>
    [SpecialName]
    public void raise_OnRspDSProxySubmitInfo(
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspDSProxySubmitInfo proxySubmitInfoDelegate = this.RspDSProxySubmitInfo_delegate;
      if (proxySubmitInfoDelegate != null)
        proxySubmitInfoDelegate(pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Settlement information query reply carrying UstpFtdcSettlementRspField.
    /// </summary>
    public event RspQuerySettlementInfo OnRspQuerySettlementInfo
    {
      add
      {
        this.RspQuerySettlementInfo_delegate = (RspQuerySettlementInfo) Delegate.Combine((Delegate) this.RspQuerySettlementInfo_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQuerySettlementInfo_delegate = (RspQuerySettlementInfo) Delegate.Remove((Delegate) this.RspQuerySettlementInfo_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the settlement record and reply metadata unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQuerySettlementInfo(
      UstpFtdcSettlementRspField pSettlementRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQuerySettlementInfo settlementInfoDelegate = this.RspQuerySettlementInfo_delegate;
      if (settlementInfoDelegate != null)
        settlementInfoDelegate(pSettlementRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Trading account password update reply with UstpFtdcTradingAccountPasswordUpdateRspField.
    /// </summary>
    public event RspTradingAccountPasswordUpdate OnRspTradingAccountPasswordUpdate
    {
      add
      {
        this.RspTradingAccountPasswordUpdate_delegate = (RspTradingAccountPasswordUpdate) Delegate.Combine((Delegate) this.RspTradingAccountPasswordUpdate_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspTradingAccountPasswordUpdate_delegate = (RspTradingAccountPasswordUpdate) Delegate.Remove((Delegate) this.RspTradingAccountPasswordUpdate_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspTradingAccountPasswordUpdate_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspTradingAccountPasswordUpdate(
      UstpFtdcTradingAccountPasswordUpdateRspField pTradingAccountPasswordUpdateRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspTradingAccountPasswordUpdate passwordUpdateDelegate = this.RspTradingAccountPasswordUpdate_delegate;
      if (passwordUpdateDelegate != null)
        passwordUpdateDelegate(pTradingAccountPasswordUpdateRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Transfer serial offset reply carrying UstpFtdcTransferSerialFieldRspField. The event name is
    /// kept as spelled in the code.
    /// </summary>
    public event RspQueryTransferSeriaOffset OnRspQueryTransferSeriaOffset
    {
      add
      {
        this.RspQueryTransferSeriaOffset_delegate = (RspQueryTransferSeriaOffset) Delegate.Combine((Delegate) this.RspQueryTransferSeriaOffset_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryTransferSeriaOffset_delegate = (RspQueryTransferSeriaOffset) Delegate.Remove((Delegate) this.RspQueryTransferSeriaOffset_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot, null check and call with the four reply arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryTransferSeriaOffset(
      UstpFtdcTransferSerialFieldRspField pTransferSerialFieldRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryTransferSeriaOffset serialOffsetDelegate = this.RspQueryTransferSeriaOffset_delegate;
      if (serialOffsetDelegate != null)
        serialOffsetDelegate(pTransferSerialFieldRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Account register query reply carrying UstpFtdcAccountregisterRspField.
    /// </summary>
    public event RspQueryAccountRegister OnRspQueryAccountRegister
    {
      add
      {
        this.RspQueryAccountRegister_delegate = (RspQueryAccountRegister) Delegate.Combine((Delegate) this.RspQueryAccountRegister_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryAccountRegister_delegate = (RspQueryAccountRegister) Delegate.Remove((Delegate) this.RspQueryAccountRegister_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the register record to each attached handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryAccountRegister(
      UstpFtdcAccountregisterRspField pAccountregisterRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryAccountRegister accountRegisterDelegate = this.RspQueryAccountRegister_delegate;
      if (accountRegisterDelegate != null)
        accountRegisterDelegate(pAccountregisterRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Transfer reply using UstpFtdcTransferFieldReqField. That record type is shared by most of
    /// the transfer events below, replies and notifications alike.
    /// </summary>
    public event RspFromBankToFutureByFuture OnRspFromBankToFutureByFuture
    {
      add
      {
        this.RspFromBankToFutureByFuture_delegate = (RspFromBankToFutureByFuture) Delegate.Combine((Delegate) this.RspFromBankToFutureByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspFromBankToFutureByFuture_delegate = (RspFromBankToFutureByFuture) Delegate.Remove((Delegate) this.RspFromBankToFutureByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspFromBankToFutureByFuture_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspFromBankToFutureByFuture(
      UstpFtdcTransferFieldReqField pTransferFieldReq,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspFromBankToFutureByFuture futureByFutureDelegate = this.RspFromBankToFutureByFuture_delegate;
      if (futureByFutureDelegate != null)
        futureByFutureDelegate(pTransferFieldReq, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Notification counterpart of the event above. It carries the same transfer record but no
    /// response info or request id.
    /// </summary>
    public event RtnFromBankToFutureByFuture OnRtnFromBankToFutureByFuture
    {
      add
      {
        this.RtnFromBankToFutureByFuture_delegate = (RtnFromBankToFutureByFuture) Delegate.Combine((Delegate) this.RtnFromBankToFutureByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnFromBankToFutureByFuture_delegate = (RtnFromBankToFutureByFuture) Delegate.Remove((Delegate) this.RtnFromBankToFutureByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out. The transfer record reaches handlers unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnFromBankToFutureByFuture(
      UstpFtdcTransferFieldReqField pTransferFieldReq)
    {
      RtnFromBankToFutureByFuture futureByFutureDelegate = this.RtnFromBankToFutureByFuture_delegate;
      if (futureByFutureDelegate != null)
        futureByFutureDelegate(pTransferFieldReq);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Transfer reply in the opposite direction, again with UstpFtdcTransferFieldReqField.
    /// </summary>
    public event RspFromFutureToBankByFuture OnRspFromFutureToBankByFuture
    {
      add
      {
        this.RspFromFutureToBankByFuture_delegate = (RspFromFutureToBankByFuture) Delegate.Combine((Delegate) this.RspFromFutureToBankByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspFromFutureToBankByFuture_delegate = (RspFromFutureToBankByFuture) Delegate.Remove((Delegate) this.RspFromFutureToBankByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke over RspFromFutureToBankByFuture_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspFromFutureToBankByFuture(
      UstpFtdcTransferFieldReqField pTransferFieldReq,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspFromFutureToBankByFuture futureByFutureDelegate = this.RspFromFutureToBankByFuture_delegate;
      if (futureByFutureDelegate != null)
        futureByFutureDelegate(pTransferFieldReq, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Notification for that direction, carrying only the transfer record.
    /// </summary>
    public event RtnFromFutureToBankByFuture OnRtnFromFutureToBankByFuture
    {
      add
      {
        this.RtnFromFutureToBankByFuture_delegate = (RtnFromFutureToBankByFuture) Delegate.Combine((Delegate) this.RtnFromFutureToBankByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnFromFutureToBankByFuture_delegate = (RtnFromFutureToBankByFuture) Delegate.Remove((Delegate) this.RtnFromFutureToBankByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnFromFutureToBankByFuture_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnFromFutureToBankByFuture(
      UstpFtdcTransferFieldReqField pTransferFieldReq)
    {
      RtnFromFutureToBankByFuture futureByFutureDelegate = this.RtnFromFutureToBankByFuture_delegate;
      if (futureByFutureDelegate != null)
        futureByFutureDelegate(pTransferFieldReq);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// ByBank notification with the same transfer record type. It has its own handler list,
    /// separate from the ByFuture events.
    /// </summary>
    public event RtnFromFutureToBankByBank OnRtnFromFutureToBankByBank
    {
      add
      {
        this.RtnFromFutureToBankByBank_delegate = (RtnFromFutureToBankByBank) Delegate.Combine((Delegate) this.RtnFromFutureToBankByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnFromFutureToBankByBank_delegate = (RtnFromFutureToBankByBank) Delegate.Remove((Delegate) this.RtnFromFutureToBankByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the transfer record to each RtnFromFutureToBankByBank handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnFromFutureToBankByBank(
      UstpFtdcTransferFieldReqField pTransferFieldReq)
    {
      RtnFromFutureToBankByBank bankByBankDelegate = this.RtnFromFutureToBankByBank_delegate;
      if (bankByBankDelegate != null)
        bankByBankDelegate(pTransferFieldReq);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// ByBank notification for the other direction, also carrying UstpFtdcTransferFieldReqField.
    /// </summary>
    public event RtnFromBankToFutureByBank OnRtnFromBankToFutureByBank
    {
      add
      {
        this.RtnFromBankToFutureByBank_delegate = (RtnFromBankToFutureByBank) Delegate.Combine((Delegate) this.RtnFromBankToFutureByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnFromBankToFutureByBank_delegate = (RtnFromBankToFutureByBank) Delegate.Remove((Delegate) this.RtnFromBankToFutureByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnFromBankToFutureByBank_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnFromBankToFutureByBank(
      UstpFtdcTransferFieldReqField pTransferFieldReq)
    {
      RtnFromBankToFutureByBank bankByBankDelegate = this.RtnFromBankToFutureByBank_delegate;
      if (bankByBankDelegate != null)
        bankByBankDelegate(pTransferFieldReq);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Bank balance query reply with UstpFtdcAccountFieldRspField.
    /// </summary>
    public event RspQueryBankAccountMoneyByFuture OnRspQueryBankAccountMoneyByFuture
    {
      add
      {
        this.RspQueryBankAccountMoneyByFuture_delegate = (RspQueryBankAccountMoneyByFuture) Delegate.Combine((Delegate) this.RspQueryBankAccountMoneyByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryBankAccountMoneyByFuture_delegate = (RspQueryBankAccountMoneyByFuture) Delegate.Remove((Delegate) this.RspQueryBankAccountMoneyByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out, forwarding the account record as received.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryBankAccountMoneyByFuture(
      UstpFtdcAccountFieldRspField pAccountFieldRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryBankAccountMoneyByFuture moneyByFutureDelegate = this.RspQueryBankAccountMoneyByFuture_delegate;
      if (moneyByFutureDelegate != null)
        moneyByFutureDelegate(pAccountFieldRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Balance notification using UstpFtdcAccountFieldRtnField, a different record type from the
    /// reply event above.
    /// </summary>
    public event RtnQueryBankBalanceByFuture OnRtnQueryBankBalanceByFuture
    {
      add
      {
        this.RtnQueryBankBalanceByFuture_delegate = (RtnQueryBankBalanceByFuture) Delegate.Combine((Delegate) this.RtnQueryBankBalanceByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnQueryBankBalanceByFuture_delegate = (RtnQueryBankBalanceByFuture) Delegate.Remove((Delegate) this.RtnQueryBankBalanceByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnQueryBankBalanceByFuture_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnQueryBankBalanceByFuture(
      UstpFtdcAccountFieldRtnField pAccountFieldRtn)
    {
      RtnQueryBankBalanceByFuture balanceByFutureDelegate = this.RtnQueryBankBalanceByFuture_delegate;
      if (balanceByFutureDelegate != null)
        balanceByFutureDelegate(pAccountFieldRtn);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Account opening notification. UstpFtdcSignUpOrCancleAccountRspFieldField is shared with
    /// OnRtnCancelAccountByBank and the ByFuture sign-up and cancel replies.
    /// </summary>
    public event RtnOpenAccountByBank OnRtnOpenAccountByBank
    {
      add
      {
        this.RtnOpenAccountByBank_delegate = (RtnOpenAccountByBank) Delegate.Combine((Delegate) this.RtnOpenAccountByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnOpenAccountByBank_delegate = (RtnOpenAccountByBank) Delegate.Remove((Delegate) this.RtnOpenAccountByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the sign-up or cancel record to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnOpenAccountByBank(
      UstpFtdcSignUpOrCancleAccountRspFieldField pSignUpOrCancleAccountRspField)
    {
      RtnOpenAccountByBank byBankDelegate = this.RtnOpenAccountByBank_delegate;
      if (byBankDelegate != null)
        byBankDelegate(pSignUpOrCancleAccountRspField);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Account cancel notification carrying the same record type as OnRtnOpenAccountByBank, in a
    /// separate list.
    /// </summary>
    public event RtnCancelAccountByBank OnRtnCancelAccountByBank
    {
      add
      {
        this.RtnCancelAccountByBank_delegate = (RtnCancelAccountByBank) Delegate.Combine((Delegate) this.RtnCancelAccountByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnCancelAccountByBank_delegate = (RtnCancelAccountByBank) Delegate.Remove((Delegate) this.RtnCancelAccountByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnCancelAccountByBank_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnCancelAccountByBank(
      UstpFtdcSignUpOrCancleAccountRspFieldField pSignUpOrCancleAccountRspField)
    {
      RtnCancelAccountByBank byBankDelegate = this.RtnCancelAccountByBank_delegate;
      if (byBankDelegate != null)
        byBankDelegate(pSignUpOrCancleAccountRspField);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// ByBank transfer reply with the transfer record plus reply metadata.
    /// </summary>
    public event RspFromBankToFutureByBank OnRspFromBankToFutureByBank
    {
      add
      {
        this.RspFromBankToFutureByBank_delegate = (RspFromBankToFutureByBank) Delegate.Combine((Delegate) this.RspFromBankToFutureByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspFromBankToFutureByBank_delegate = (RspFromBankToFutureByBank) Delegate.Remove((Delegate) this.RspFromBankToFutureByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out, reading RspFromBankToFutureByBank_delegate once.
    /// </summary>
    [SpecialName]
    public void raise_OnRspFromBankToFutureByBank(
      UstpFtdcTransferFieldReqField pTransferFieldReq,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspFromBankToFutureByBank bankByBankDelegate = this.RspFromBankToFutureByBank_delegate;
      if (bankByBankDelegate != null)
        bankByBankDelegate(pTransferFieldReq, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Opposite-direction ByBank transfer reply, with the same argument shape.
    /// </summary>
    public event RspFromFutureToBankByBank OnRspFromFutureToBankByBank
    {
      add
      {
        this.RspFromFutureToBankByBank_delegate = (RspFromFutureToBankByBank) Delegate.Combine((Delegate) this.RspFromFutureToBankByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspFromFutureToBankByBank_delegate = (RspFromFutureToBankByBank) Delegate.Remove((Delegate) this.RspFromFutureToBankByBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke over RspFromFutureToBankByBank_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspFromFutureToBankByBank(
      UstpFtdcTransferFieldReqField pTransferFieldReq,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspFromFutureToBankByBank bankByBankDelegate = this.RspFromFutureToBankByBank_delegate;
      if (bankByBankDelegate != null)
        bankByBankDelegate(pTransferFieldReq, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// JSD transfer notification with UstpFtdcJSDMoneyField, also the record of
    /// OnRtnFromFutureToBankByJSD.
    /// </summary>
    public event RtnFromBankToFutureByJSD OnRtnFromBankToFutureByJSD
    {
      add
      {
        this.RtnFromBankToFutureByJSD_delegate = (RtnFromBankToFutureByJSD) Delegate.Combine((Delegate) this.RtnFromBankToFutureByJSD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnFromBankToFutureByJSD_delegate = (RtnFromBankToFutureByJSD) Delegate.Remove((Delegate) this.RtnFromBankToFutureByJSD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnFromBankToFutureByJSD_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnFromBankToFutureByJSD(UstpFtdcJSDMoneyField pJSDMoney)
    {
      RtnFromBankToFutureByJSD futureByJsdDelegate = this.RtnFromBankToFutureByJSD_delegate;
      if (futureByJsdDelegate != null)
        futureByJsdDelegate(pJSDMoney);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// JSD notification for the other direction, using the same record type.
    /// </summary>
    public event RtnFromFutureToBankByJSD OnRtnFromFutureToBankByJSD
    {
      add
      {
        this.RtnFromFutureToBankByJSD_delegate = (RtnFromFutureToBankByJSD) Delegate.Combine((Delegate) this.RtnFromFutureToBankByJSD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnFromFutureToBankByJSD_delegate = (RtnFromFutureToBankByJSD) Delegate.Remove((Delegate) this.RtnFromFutureToBankByJSD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers pJSDMoney to each handler in subscription order.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnFromFutureToBankByJSD(UstpFtdcJSDMoneyField pJSDMoney)
    {
      RtnFromFutureToBankByJSD futureByJsdDelegate = this.RtnFromFutureToBankByJSD_delegate;
      if (futureByJsdDelegate != null)
        futureByJsdDelegate(pJSDMoney);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Account change notification that reuses the transfer record type
    /// UstpFtdcTransferFieldReqField.
    /// </summary>
    public event RtnTransferInvestorAccountChanged OnRtnTransferInvestorAccountChanged
    {
      add
      {
        this.RtnTransferInvestorAccountChanged_delegate = (RtnTransferInvestorAccountChanged) Delegate.Combine((Delegate) this.RtnTransferInvestorAccountChanged_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnTransferInvestorAccountChanged_delegate = (RtnTransferInvestorAccountChanged) Delegate.Remove((Delegate) this.RtnTransferInvestorAccountChanged_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnTransferInvestorAccountChanged_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnTransferInvestorAccountChanged(
      UstpFtdcTransferFieldReqField pTransferFieldReq)
    {
      RtnTransferInvestorAccountChanged investorAccountChangedDelegate = this.RtnTransferInvestorAccountChanged_delegate;
      if (investorAccountChangedDelegate != null)
        investorAccountChangedDelegate(pTransferFieldReq);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Sign-up reply carrying the shared sign-up or cancel record plus reply metadata.
    /// </summary>
    public event RspSignUpAccountByFuture OnRspSignUpAccountByFuture
    {
      add
      {
        this.RspSignUpAccountByFuture_delegate = (RspSignUpAccountByFuture) Delegate.Combine((Delegate) this.RspSignUpAccountByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspSignUpAccountByFuture_delegate = (RspSignUpAccountByFuture) Delegate.Remove((Delegate) this.RspSignUpAccountByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspSignUpAccountByFuture_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspSignUpAccountByFuture(
      UstpFtdcSignUpOrCancleAccountRspFieldField pSignUpOrCancleAccountRspField,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspSignUpAccountByFuture byFutureDelegate = this.RspSignUpAccountByFuture_delegate;
      if (byFutureDelegate != null)
        byFutureDelegate(pSignUpOrCancleAccountRspField, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Cancel reply with the same record type as the sign-up reply. The spelling Cancle is part of
    /// the event's name.
    /// </summary>
    public event RspCancleAccountByFuture OnRspCancleAccountByFuture
    {
      add
      {
        this.RspCancleAccountByFuture_delegate = (RspCancleAccountByFuture) Delegate.Combine((Delegate) this.RspCancleAccountByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspCancleAccountByFuture_delegate = (RspCancleAccountByFuture) Delegate.Remove((Delegate) this.RspCancleAccountByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the record and reply metadata to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspCancleAccountByFuture(
      UstpFtdcSignUpOrCancleAccountRspFieldField pSignUpOrCancleAccountRspField,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspCancleAccountByFuture byFutureDelegate = this.RspCancleAccountByFuture_delegate;
      if (byFutureDelegate != null)
        byFutureDelegate(pSignUpOrCancleAccountRspField, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Status query reply with UstpFtdcQuerySignUpOrCancleAccountStatusRspFieldField.
    /// </summary>
    public event RspQuerySignUpOrCancleAccountStatus OnRspQuerySignUpOrCancleAccountStatus
    {
      add
      {
        this.RspQuerySignUpOrCancleAccountStatus_delegate = (RspQuerySignUpOrCancleAccountStatus) Delegate.Combine((Delegate) this.RspQuerySignUpOrCancleAccountStatus_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQuerySignUpOrCancleAccountStatus_delegate = (RspQuerySignUpOrCancleAccountStatus) Delegate.Remove((Delegate) this.RspQuerySignUpOrCancleAccountStatus_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot, null check and call with the four reply arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQuerySignUpOrCancleAccountStatus(
      UstpFtdcQuerySignUpOrCancleAccountStatusRspFieldField pQuerySignUpOrCancleAccountStatusRspField,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQuerySignUpOrCancleAccountStatus andCancleAccountStatusDelegate = this.RspQuerySignUpOrCancleAccountStatus_delegate;
      if (andCancleAccountStatusDelegate != null)
        andCancleAccountStatusDelegate(pQuerySignUpOrCancleAccountStatusRspField, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Account change reply with UstpFtdcChangeAccountRspFieldField.
    /// </summary>
    public event RspChangeAccountByFuture OnRspChangeAccountByFuture
    {
      add
      {
        this.RspChangeAccountByFuture_delegate = (RspChangeAccountByFuture) Delegate.Combine((Delegate) this.RspChangeAccountByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspChangeAccountByFuture_delegate = (RspChangeAccountByFuture) Delegate.Remove((Delegate) this.RspChangeAccountByFuture_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspChangeAccountByFuture_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspChangeAccountByFuture(
      UstpFtdcChangeAccountRspFieldField pChangeAccountRspField,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspChangeAccountByFuture byFutureDelegate = this.RspChangeAccountByFuture_delegate;
      if (byFutureDelegate != null)
        byFutureDelegate(pChangeAccountRspField, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Money transfer change notification with UstpFtdcSyncMoneyTransferField. This differs from
    /// the transfer record used by OnRtnTransferInvestorAccountChanged.
    /// </summary>
    public event RtnTransferInvestorMoneyChanged OnRtnTransferInvestorMoneyChanged
    {
      add
      {
        this.RtnTransferInvestorMoneyChanged_delegate = (RtnTransferInvestorMoneyChanged) Delegate.Combine((Delegate) this.RtnTransferInvestorMoneyChanged_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnTransferInvestorMoneyChanged_delegate = (RtnTransferInvestorMoneyChanged) Delegate.Remove((Delegate) this.RtnTransferInvestorMoneyChanged_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out, passing the record unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnTransferInvestorMoneyChanged(
      UstpFtdcSyncMoneyTransferField pSyncMoneyTransfer)
    {
      RtnTransferInvestorMoneyChanged moneyChangedDelegate = this.RtnTransferInvestorMoneyChanged_delegate;
      if (moneyChangedDelegate != null)
        moneyChangedDelegate(pSyncMoneyTransfer);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Maximum order volume query reply with UstpFtdcRspQueryMaxOrderVolumeField.
    /// </summary>
    public event RspQueryMaxOrderVolume OnRspQueryMaxOrderVolume
    {
      add
      {
        this.RspQueryMaxOrderVolume_delegate = (RspQueryMaxOrderVolume) Delegate.Combine((Delegate) this.RspQueryMaxOrderVolume_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryMaxOrderVolume_delegate = (RspQueryMaxOrderVolume) Delegate.Remove((Delegate) this.RspQueryMaxOrderVolume_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the volume record and reply metadata to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryMaxOrderVolume(
      UstpFtdcRspQueryMaxOrderVolumeField pRspQueryMaxOrderVolume,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryMaxOrderVolume orderVolumeDelegate = this.RspQueryMaxOrderVolume_delegate;
      if (orderVolumeDelegate != null)
        orderVolumeDelegate(pRspQueryMaxOrderVolume, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Contract bank query reply with UstpFtdcQryContractBankRspField.
    /// </summary>
    public event RspQueryContractBank OnRspQueryContractBank
    {
      add
      {
        this.RspQueryContractBank_delegate = (RspQueryContractBank) Delegate.Combine((Delegate) this.RspQueryContractBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryContractBank_delegate = (RspQueryContractBank) Delegate.Remove((Delegate) this.RspQueryContractBank_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQueryContractBank_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryContractBank(
      UstpFtdcQryContractBankRspField pQryContractBankRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryContractBank contractBankDelegate = this.RspQueryContractBank_delegate;
      if (contractBankDelegate != null)
        contractBankDelegate(pQryContractBankRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply carrying UstpFtdcSimTradeAccountInfoField, shared with OnRspCheckOpenSimTradeAccount.
    /// </summary>
    public event RspOpenSimTradeAccount OnRspOpenSimTradeAccount
    {
      add
      {
        this.RspOpenSimTradeAccount_delegate = (RspOpenSimTradeAccount) Delegate.Combine((Delegate) this.RspOpenSimTradeAccount_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspOpenSimTradeAccount_delegate = (RspOpenSimTradeAccount) Delegate.Remove((Delegate) this.RspOpenSimTradeAccount_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke over RspOpenSimTradeAccount_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspOpenSimTradeAccount(
      UstpFtdcSimTradeAccountInfoField pSimTradeAccountInfo,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspOpenSimTradeAccount tradeAccountDelegate = this.RspOpenSimTradeAccount_delegate;
      if (tradeAccountDelegate != null)
        tradeAccountDelegate(pSimTradeAccountInfo, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Check reply sharing the record type of OnRspOpenSimTradeAccount, with a separate handler
    /// list.
    /// </summary>
    public event RspCheckOpenSimTradeAccount OnRspCheckOpenSimTradeAccount
    {
      add
      {
        this.RspCheckOpenSimTradeAccount_delegate = (RspCheckOpenSimTradeAccount) Delegate.Combine((Delegate) this.RspCheckOpenSimTradeAccount_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspCheckOpenSimTradeAccount_delegate = (RspCheckOpenSimTradeAccount) Delegate.Remove((Delegate) this.RspCheckOpenSimTradeAccount_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspCheckOpenSimTradeAccount_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspCheckOpenSimTradeAccount(
      UstpFtdcSimTradeAccountInfoField pSimTradeAccountInfo,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspCheckOpenSimTradeAccount tradeAccountDelegate = this.RspCheckOpenSimTradeAccount_delegate;
      if (tradeAccountDelegate != null)
        tradeAccountDelegate(pSimTradeAccountInfo, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Account key reply carrying UstpFtdcCFMMCTradingAccountKeyRspField.
    /// </summary>
    public event RspCFMMCTradingAccountKey OnRspCFMMCTradingAccountKey
    {
      add
      {
        this.RspCFMMCTradingAccountKey_delegate = (RspCFMMCTradingAccountKey) Delegate.Combine((Delegate) this.RspCFMMCTradingAccountKey_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspCFMMCTradingAccountKey_delegate = (RspCFMMCTradingAccountKey) Delegate.Remove((Delegate) this.RspCFMMCTradingAccountKey_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the key record and reply metadata as received.
    /// </summary>
    [SpecialName]
    public void raise_OnRspCFMMCTradingAccountKey(
      UstpFtdcCFMMCTradingAccountKeyRspField pCFMMCTradingAccountKeyRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspCFMMCTradingAccountKey tradingAccountKeyDelegate = this.RspCFMMCTradingAccountKey_delegate;
      if (tradingAccountKeyDelegate != null)
        tradingAccountKeyDelegate(pCFMMCTradingAccountKeyRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Message notification with UstpFtdcMsgNotifyField alone.
    /// </summary>
    public event RtnMsgNotify OnRtnMsgNotify
    {
      add
      {
        this.RtnMsgNotify_delegate = (RtnMsgNotify) Delegate.Combine((Delegate) this.RtnMsgNotify_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnMsgNotify_delegate = (RtnMsgNotify) Delegate.Remove((Delegate) this.RtnMsgNotify_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnMsgNotify_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnMsgNotify(UstpFtdcMsgNotifyField pMsgNotify)
    {
      RtnMsgNotify msgNotifyDelegate = this.RtnMsgNotify_delegate;
      if (msgNotifyDelegate != null)
        msgNotifyDelegate(pMsgNotify);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Position change notification with UstpFtdcClientPositionChangeField. The MD variant below
    /// uses a profit-change record instead.
    /// </summary>
    public event RtnClientPositionChange OnRtnClientPositionChange
    {
      add
      {
        this.RtnClientPositionChange_delegate = (RtnClientPositionChange) Delegate.Combine((Delegate) this.RtnClientPositionChange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnClientPositionChange_delegate = (RtnClientPositionChange) Delegate.Remove((Delegate) this.RtnClientPositionChange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the position change record to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnClientPositionChange(
      UstpFtdcClientPositionChangeField pClientPositionChange)
    {
      RtnClientPositionChange positionChangeDelegate = this.RtnClientPositionChange_delegate;
      if (positionChangeDelegate != null)
        positionChangeDelegate(pClientPositionChange);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Account change notification with UstpFtdcInvestorAccountChangeField.
    /// </summary>
    public event RtnInvestorAccountChange OnRtnInvestorAccountChange
    {
      add
      {
        this.RtnInvestorAccountChange_delegate = (RtnInvestorAccountChange) Delegate.Combine((Delegate) this.RtnInvestorAccountChange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnInvestorAccountChange_delegate = (RtnInvestorAccountChange) Delegate.Remove((Delegate) this.RtnInvestorAccountChange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnInvestorAccountChange_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnInvestorAccountChange(
      UstpFtdcInvestorAccountChangeField pInvestorAccountChange)
    {
      RtnInvestorAccountChange accountChangeDelegate = this.RtnInvestorAccountChange_delegate;
      if (accountChangeDelegate != null)
        accountChangeDelegate(pInvestorAccountChange);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Reply with no data record, in the same three-argument shape as OnRspDSProxySubmitInfo.
    /// </summary>
    public event RspQryEnableRtnMoneyPositoinChange OnRspQryEnableRtnMoneyPositoinChange
    {
      add
      {
        this.RspQryEnableRtnMoneyPositoinChange_delegate = (RspQryEnableRtnMoneyPositoinChange) Delegate.Combine((Delegate) this.RspQryEnableRtnMoneyPositoinChange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryEnableRtnMoneyPositoinChange_delegate = (RspQryEnableRtnMoneyPositoinChange) Delegate.Remove((Delegate) this.RspQryEnableRtnMoneyPositoinChange_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Calls handlers with pRspInfo, nRequestID and bIsLast only.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryEnableRtnMoneyPositoinChange(
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryEnableRtnMoneyPositoinChange positoinChangeDelegate = this.RspQryEnableRtnMoneyPositoinChange_delegate;
      if (positoinChangeDelegate != null)
        positoinChangeDelegate(pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage reply for order inserts, carrying the same input order record type as
    /// OnRspOrderInsert.
    /// </summary>
    public event RspOrderInsertAccept OnRspOrderInsertAccept
    {
      add
      {
        this.RspOrderInsertAccept_delegate = (RspOrderInsertAccept) Delegate.Combine((Delegate) this.RspOrderInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspOrderInsertAccept_delegate = (RspOrderInsertAccept) Delegate.Remove((Delegate) this.RspOrderInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out. Its handlers are separate from OnRspOrderInsert, so each stage needs
    /// its own subscription.
    /// </summary>
    [SpecialName]
    public void raise_OnRspOrderInsertAccept(
      UstpFtdcInputOrderField pInputOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspOrderInsertAccept insertAcceptDelegate = this.RspOrderInsertAccept_delegate;
      if (insertAcceptDelegate != null)
        insertAcceptDelegate(pInputOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage reply for order actions, using UstpFtdcOrderActionField.
    /// </summary>
    public event RspOrderActionAccept OnRspOrderActionAccept
    {
      add
      {
        this.RspOrderActionAccept_delegate = (RspOrderActionAccept) Delegate.Combine((Delegate) this.RspOrderActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspOrderActionAccept_delegate = (RspOrderActionAccept) Delegate.Remove((Delegate) this.RspOrderActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke over RspOrderActionAccept_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspOrderActionAccept(
      UstpFtdcOrderActionField pOrderAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspOrderActionAccept actionAcceptDelegate = this.RspOrderActionAccept_delegate;
      if (actionAcceptDelegate != null)
        actionAcceptDelegate(pOrderAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage reply for quote inserts, with UstpFtdcInputQuoteField.
    /// </summary>
    public event RspQuoteInsertAccept OnRspQuoteInsertAccept
    {
      add
      {
        this.RspQuoteInsertAccept_delegate = (RspQuoteInsertAccept) Delegate.Combine((Delegate) this.RspQuoteInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQuoteInsertAccept_delegate = (RspQuoteInsertAccept) Delegate.Remove((Delegate) this.RspQuoteInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the input quote and reply metadata to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQuoteInsertAccept(
      UstpFtdcInputQuoteField pInputQuote,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQuoteInsertAccept insertAcceptDelegate = this.RspQuoteInsertAccept_delegate;
      if (insertAcceptDelegate != null)
        insertAcceptDelegate(pInputQuote, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage reply for quote actions, with UstpFtdcQuoteActionField.
    /// </summary>
    public event RspQuoteActionAccept OnRspQuoteActionAccept
    {
      add
      {
        this.RspQuoteActionAccept_delegate = (RspQuoteActionAccept) Delegate.Combine((Delegate) this.RspQuoteActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQuoteActionAccept_delegate = (RspQuoteActionAccept) Delegate.Remove((Delegate) this.RspQuoteActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQuoteActionAccept_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQuoteActionAccept(
      UstpFtdcQuoteActionField pQuoteAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQuoteActionAccept actionAcceptDelegate = this.RspQuoteActionAccept_delegate;
      if (actionAcceptDelegate != null)
        actionAcceptDelegate(pQuoteAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage reply for requests-for-quote, sharing UstpFtdcReqForQuoteField.
    /// </summary>
    public event RspForQuoteAccept OnRspForQuoteAccept
    {
      add
      {
        this.RspForQuoteAccept_delegate = (RspForQuoteAccept) Delegate.Combine((Delegate) this.RspForQuoteAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspForQuoteAccept_delegate = (RspForQuoteAccept) Delegate.Remove((Delegate) this.RspForQuoteAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Reads the field once and invokes it when not null.
    /// </summary>
    [SpecialName]
    public void raise_OnRspForQuoteAccept(
      UstpFtdcReqForQuoteField pReqForQuote,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspForQuoteAccept forQuoteAcceptDelegate = this.RspForQuoteAccept_delegate;
      if (forQuoteAcceptDelegate != null)
        forQuoteAcceptDelegate(pReqForQuote, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage reply for exec order inserts, with UstpFtdcInputExecOrderField.
    /// </summary>
    public event RspExecOrderInsertAccept OnRspExecOrderInsertAccept
    {
      add
      {
        this.RspExecOrderInsertAccept_delegate = (RspExecOrderInsertAccept) Delegate.Combine((Delegate) this.RspExecOrderInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecOrderInsertAccept_delegate = (RspExecOrderInsertAccept) Delegate.Remove((Delegate) this.RspExecOrderInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspExecOrderInsertAccept_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecOrderInsertAccept(
      UstpFtdcInputExecOrderField pInputExecOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecOrderInsertAccept insertAcceptDelegate = this.RspExecOrderInsertAccept_delegate;
      if (insertAcceptDelegate != null)
        insertAcceptDelegate(pInputExecOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage reply for exec order actions, with UstpFtdcInputExecOrderActionField.
    /// </summary>
    public event RspExecOrderActionAccept OnRspExecOrderActionAccept
    {
      add
      {
        this.RspExecOrderActionAccept_delegate = (RspExecOrderActionAccept) Delegate.Combine((Delegate) this.RspExecOrderActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecOrderActionAccept_delegate = (RspExecOrderActionAccept) Delegate.Remove((Delegate) this.RspExecOrderActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the action record and reply metadata unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecOrderActionAccept(
      UstpFtdcInputExecOrderActionField pInputExecOrderAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecOrderActionAccept actionAcceptDelegate = this.RspExecOrderActionAccept_delegate;
      if (actionAcceptDelegate != null)
        actionAcceptDelegate(pInputExecOrderAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// MD position notification carrying UstpFtdcClientPositionProfitChangeField, not the record of
    /// OnRtnClientPositionChange.
    /// </summary>
    public event RtnClientPositionChangeMD OnRtnClientPositionChangeMD
    {
      add
      {
        this.RtnClientPositionChangeMD_delegate = (RtnClientPositionChangeMD) Delegate.Combine((Delegate) this.RtnClientPositionChangeMD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnClientPositionChangeMD_delegate = (RtnClientPositionChangeMD) Delegate.Remove((Delegate) this.RtnClientPositionChangeMD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnClientPositionChangeMD_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnClientPositionChangeMD(
      UstpFtdcClientPositionProfitChangeField pClientPositionProfitChange)
    {
      RtnClientPositionChangeMD positionChangeMdDelegate = this.RtnClientPositionChangeMD_delegate;
      if (positionChangeMdDelegate != null)
        positionChangeMdDelegate(pClientPositionProfitChange);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// MD account notification carrying UstpFtdcInvestorAccountProfitChangeField.
    /// </summary>
    public event RtnInvestorAccountChangeMD OnRtnInvestorAccountChangeMD
    {
      add
      {
        this.RtnInvestorAccountChangeMD_delegate = (RtnInvestorAccountChangeMD) Delegate.Combine((Delegate) this.RtnInvestorAccountChangeMD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnInvestorAccountChangeMD_delegate = (RtnInvestorAccountChangeMD) Delegate.Remove((Delegate) this.RtnInvestorAccountChangeMD_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the profit-change record to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnInvestorAccountChangeMD(
      UstpFtdcInvestorAccountProfitChangeField pInvestorAccountProfitChange)
    {
      RtnInvestorAccountChangeMD accountChangeMdDelegate = this.RtnInvestorAccountChangeMD_delegate;
      if (accountChangeMdDelegate != null)
        accountChangeMdDelegate(pInvestorAccountProfitChange);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Historical order query reply with UstpFtdcOrderField, the same record type as OnRtnOrder and
    /// OnRspQryOrder.
    /// </summary>
    public event RspQueryHisOrder OnRspQueryHisOrder
    {
      add
      {
        this.RspQueryHisOrder_delegate = (RspQueryHisOrder) Delegate.Combine((Delegate) this.RspQueryHisOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryHisOrder_delegate = (RspQueryHisOrder) Delegate.Remove((Delegate) this.RspQueryHisOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQueryHisOrder_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryHisOrder(
      UstpFtdcOrderField pOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryHisOrder rspQueryHisOrderDelegate = this.RspQueryHisOrder_delegate;
      if (rspQueryHisOrderDelegate != null)
        rspQueryHisOrderDelegate(pOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Historical trade query reply with UstpFtdcTradeField, matching OnRtnTrade and OnRspQryTrade.
    /// </summary>
    public event RspQueryHisTrade OnRspQueryHisTrade
    {
      add
      {
        this.RspQueryHisTrade_delegate = (RspQueryHisTrade) Delegate.Combine((Delegate) this.RspQueryHisTrade_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryHisTrade_delegate = (RspQueryHisTrade) Delegate.Remove((Delegate) this.RspQueryHisTrade_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke with the trade record and reply metadata.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryHisTrade(
      UstpFtdcTradeField pTrade,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryHisTrade rspQueryHisTradeDelegate = this.RspQueryHisTrade_delegate;
      if (rspQueryHisTradeDelegate != null)
        rspQueryHisTradeDelegate(pTrade, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Currency pledge reply with UstpFtdcCurrencyPledgeField.
    /// </summary>
    public event RspCurrencyPledge OnRspCurrencyPledge
    {
      add
      {
        this.RspCurrencyPledge_delegate = (RspCurrencyPledge) Delegate.Combine((Delegate) this.RspCurrencyPledge_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspCurrencyPledge_delegate = (RspCurrencyPledge) Delegate.Remove((Delegate) this.RspCurrencyPledge_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the pledge record as received.
    /// </summary>
    [SpecialName]
    public void raise_OnRspCurrencyPledge(
      UstpFtdcCurrencyPledgeField pCurrencyPledge,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspCurrencyPledge currencyPledgeDelegate = this.RspCurrencyPledge_delegate;
      if (currencyPledgeDelegate != null)
        currencyPledgeDelegate(pCurrencyPledge, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for requests-for-quote: the request record plus response info.
    /// </summary>
    public event ErrRtnForQuote OnErrRtnForQuote
    {
      add
      {
        this.ErrRtnForQuote_delegate = (ErrRtnForQuote) Delegate.Combine((Delegate) this.ErrRtnForQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnForQuote_delegate = (ErrRtnForQuote) Delegate.Remove((Delegate) this.ErrRtnForQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Two-argument fan-out over ErrRtnForQuote_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnForQuote(
      UstpFtdcReqForQuoteField pReqForQuote,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnForQuote rtnForQuoteDelegate = this.ErrRtnForQuote_delegate;
      if (rtnForQuoteDelegate != null)
        rtnForQuoteDelegate(pReqForQuote, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for margin combination actions, sharing the input record type with
    /// OnRspMarginCombAction.
    /// </summary>
    public event ErrRtnMarginCombAction OnErrRtnMarginCombAction
    {
      add
      {
        this.ErrRtnMarginCombAction_delegate = (ErrRtnMarginCombAction) Delegate.Combine((Delegate) this.ErrRtnMarginCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnMarginCombAction_delegate = (ErrRtnMarginCombAction) Delegate.Remove((Delegate) this.ErrRtnMarginCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Passes the record and response info to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnMarginCombAction(
      UstpFtdcInputMarginCombActionField pInputMarginCombAction,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnMarginCombAction combActionDelegate = this.ErrRtnMarginCombAction_delegate;
      if (combActionDelegate != null)
        combActionDelegate(pInputMarginCombAction, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Self-close insert reply. UstpFtdcExecSelfCloseField is also the record of the ErrRtn,
    /// Accept, Rtn and RspExecSelfClose events.
    /// </summary>
    public event RspExecSelfCloseInsert OnRspExecSelfCloseInsert
    {
      add
      {
        this.RspExecSelfCloseInsert_delegate = (RspExecSelfCloseInsert) Delegate.Combine((Delegate) this.RspExecSelfCloseInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecSelfCloseInsert_delegate = (RspExecSelfCloseInsert) Delegate.Remove((Delegate) this.RspExecSelfCloseInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspExecSelfCloseInsert_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecSelfCloseInsert(
      UstpFtdcExecSelfCloseField pExecSelfClose,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecSelfCloseInsert selfCloseInsertDelegate = this.RspExecSelfCloseInsert_delegate;
      if (selfCloseInsertDelegate != null)
        selfCloseInsertDelegate(pExecSelfClose, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for self-close inserts, with two arguments.
    /// </summary>
    public event ErrRtnExecSelfCloseInsert OnErrRtnExecSelfCloseInsert
    {
      add
      {
        this.ErrRtnExecSelfCloseInsert_delegate = (ErrRtnExecSelfCloseInsert) Delegate.Combine((Delegate) this.ErrRtnExecSelfCloseInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnExecSelfCloseInsert_delegate = (ErrRtnExecSelfCloseInsert) Delegate.Remove((Delegate) this.ErrRtnExecSelfCloseInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot, null check and two-argument call.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnExecSelfCloseInsert(
      UstpFtdcExecSelfCloseField pExecSelfClose,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnExecSelfCloseInsert selfCloseInsertDelegate = this.ErrRtnExecSelfCloseInsert_delegate;
      if (selfCloseInsertDelegate != null)
        selfCloseInsertDelegate(pExecSelfClose, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Self-close action reply. UstpFtdcExecSelfCloseActionField is shared with the matching ErrRtn
    /// and Accept events.
    /// </summary>
    public event RspExecSelfCloseAction OnRspExecSelfCloseAction
    {
      add
      {
        this.RspExecSelfCloseAction_delegate = (RspExecSelfCloseAction) Delegate.Combine((Delegate) this.RspExecSelfCloseAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecSelfCloseAction_delegate = (RspExecSelfCloseAction) Delegate.Remove((Delegate) this.RspExecSelfCloseAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the action record and reply metadata.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecSelfCloseAction(
      UstpFtdcExecSelfCloseActionField pExecSelfCloseAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecSelfCloseAction selfCloseActionDelegate = this.RspExecSelfCloseAction_delegate;
      if (selfCloseActionDelegate != null)
        selfCloseActionDelegate(pExecSelfCloseAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for self-close actions.
    /// </summary>
    public event ErrRtnExecSelfCloseAction OnErrRtnExecSelfCloseAction
    {
      add
      {
        this.ErrRtnExecSelfCloseAction_delegate = (ErrRtnExecSelfCloseAction) Delegate.Combine((Delegate) this.ErrRtnExecSelfCloseAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnExecSelfCloseAction_delegate = (ErrRtnExecSelfCloseAction) Delegate.Remove((Delegate) this.ErrRtnExecSelfCloseAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Two-argument fan-out over ErrRtnExecSelfCloseAction_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnExecSelfCloseAction(
      UstpFtdcExecSelfCloseActionField pExecSelfCloseAction,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnExecSelfCloseAction selfCloseActionDelegate = this.ErrRtnExecSelfCloseAction_delegate;
      if (selfCloseActionDelegate != null)
        selfCloseActionDelegate(pExecSelfCloseAction, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage self-close insert reply, with UstpFtdcExecSelfCloseField.
    /// </summary>
    public event RspExecSelfCloseInsertAccept OnRspExecSelfCloseInsertAccept
    {
      add
      {
        this.RspExecSelfCloseInsertAccept_delegate = (RspExecSelfCloseInsertAccept) Delegate.Combine((Delegate) this.RspExecSelfCloseInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecSelfCloseInsertAccept_delegate = (RspExecSelfCloseInsertAccept) Delegate.Remove((Delegate) this.RspExecSelfCloseInsertAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out, separate from OnRspExecSelfCloseInsert's handlers.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecSelfCloseInsertAccept(
      UstpFtdcExecSelfCloseField pExecSelfClose,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecSelfCloseInsertAccept selfCloseInsertAcceptDelegate = this.RspExecSelfCloseInsertAccept_delegate;
      if (selfCloseInsertAcceptDelegate != null)
        selfCloseInsertAcceptDelegate(pExecSelfClose, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage self-close action reply.
    /// </summary>
    public event RspExecSelfCloseActionAccept OnRspExecSelfCloseActionAccept
    {
      add
      {
        this.RspExecSelfCloseActionAccept_delegate = (RspExecSelfCloseActionAccept) Delegate.Combine((Delegate) this.RspExecSelfCloseActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecSelfCloseActionAccept_delegate = (RspExecSelfCloseActionAccept) Delegate.Remove((Delegate) this.RspExecSelfCloseActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke over RspExecSelfCloseActionAccept_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecSelfCloseActionAccept(
      UstpFtdcExecSelfCloseActionField pExecSelfCloseAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecSelfCloseActionAccept selfCloseActionAcceptDelegate = this.RspExecSelfCloseActionAccept_delegate;
      if (selfCloseActionAcceptDelegate != null)
        selfCloseActionAcceptDelegate(pExecSelfCloseAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Close price query reply carrying UstpFtdcSportClosePriceField. The record type's spelling
    /// differs from the event name.
    /// </summary>
    public event RspQrySpotClosePrice OnRspQrySpotClosePrice
    {
      add
      {
        this.RspQrySpotClosePrice_delegate = (RspQrySpotClosePrice) Delegate.Combine((Delegate) this.RspQrySpotClosePrice_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQrySpotClosePrice_delegate = (RspQrySpotClosePrice) Delegate.Remove((Delegate) this.RspQrySpotClosePrice_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the price record and reply metadata unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQrySpotClosePrice(
      UstpFtdcSportClosePriceField pSportClosePrice,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQrySpotClosePrice spotClosePriceDelegate = this.RspQrySpotClosePrice_delegate;
      if (spotClosePriceDelegate != null)
        spotClosePriceDelegate(pSportClosePrice, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Option trade cost query reply with UstpFtdcOptionTradeCostField.
    /// </summary>
    public event RspQryOptionTradeCost OnRspQryOptionTradeCost
    {
      add
      {
        this.RspQryOptionTradeCost_delegate = (RspQryOptionTradeCost) Delegate.Combine((Delegate) this.RspQryOptionTradeCost_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryOptionTradeCost_delegate = (RspQryOptionTradeCost) Delegate.Remove((Delegate) this.RspQryOptionTradeCost_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQryOptionTradeCost_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryOptionTradeCost(
      UstpFtdcOptionTradeCostField pOptionTradeCost,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryOptionTradeCost tradeCostDelegate = this.RspQryOptionTradeCost_delegate;
      if (tradeCostDelegate != null)
        tradeCostDelegate(pOptionTradeCost, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Combination action query reply with UstpFtdcQryCombActionField.
    /// </summary>
    public event RspQryCombAction OnRspQryCombAction
    {
      add
      {
        this.RspQryCombAction_delegate = (RspQryCombAction) Delegate.Combine((Delegate) this.RspQryCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryCombAction_delegate = (RspQryCombAction) Delegate.Remove((Delegate) this.RspQryCombAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Reads the field once and calls it when handlers exist.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryCombAction(
      UstpFtdcQryCombActionField pQryCombAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryCombAction combActionDelegate = this.RspQryCombAction_delegate;
      if (combActionDelegate != null)
        combActionDelegate(pQryCombAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Product query reply with UstpFtdcProductField.
    /// </summary>
    public event RspQryProduct OnRspQryProduct
    {
      add
      {
        this.RspQryProduct_delegate = (RspQryProduct) Delegate.Combine((Delegate) this.RspQryProduct_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryProduct_delegate = (RspQryProduct) Delegate.Remove((Delegate) this.RspQryProduct_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQryProduct_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryProduct(
      UstpFtdcProductField pProduct,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryProduct rspQryProductDelegate = this.RspQryProduct_delegate;
      if (rspQryProductDelegate != null)
        rspQryProductDelegate(pProduct, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Product status notification with UstpFtdcProductStatusField alone.
    /// </summary>
    public event RtnProductStatus OnRtnProductStatus
    {
      add
      {
        this.RtnProductStatus_delegate = (RtnProductStatus) Delegate.Combine((Delegate) this.RtnProductStatus_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnProductStatus_delegate = (RtnProductStatus) Delegate.Remove((Delegate) this.RtnProductStatus_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out, delivered in subscription order.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnProductStatus(UstpFtdcProductStatusField pProductStatus)
    {
      RtnProductStatus productStatusDelegate = this.RtnProductStatus_delegate;
      if (productStatusDelegate != null)
        productStatusDelegate(pProductStatus);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Self-close notification with the shared UstpFtdcExecSelfCloseField.
    /// </summary>
    public event RtnExecSelfClose OnRtnExecSelfClose
    {
      add
      {
        this.RtnExecSelfClose_delegate = (RtnExecSelfClose) Delegate.Combine((Delegate) this.RtnExecSelfClose_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnExecSelfClose_delegate = (RtnExecSelfClose) Delegate.Remove((Delegate) this.RtnExecSelfClose_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnExecSelfClose_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnExecSelfClose(UstpFtdcExecSelfCloseField pExecSelfClose)
    {
      RtnExecSelfClose selfCloseDelegate = this.RtnExecSelfClose_delegate;
      if (selfCloseDelegate != null)
        selfCloseDelegate(pExecSelfClose);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Self-close reply, distinct from OnRspExecSelfCloseInsert although both carry the same record
    /// type.
    /// </summary>
    public event RspExecSelfClose OnRspExecSelfClose
    {
      add
      {
        this.RspExecSelfClose_delegate = (RspExecSelfClose) Delegate.Combine((Delegate) this.RspExecSelfClose_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspExecSelfClose_delegate = (RspExecSelfClose) Delegate.Remove((Delegate) this.RspExecSelfClose_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the self-close record and reply metadata.
    /// </summary>
    [SpecialName]
    public void raise_OnRspExecSelfClose(
      UstpFtdcExecSelfCloseField pExecSelfClose,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspExecSelfClose rspExecSelfCloseDelegate = this.RspExecSelfClose_delegate;
      if (rspExecSelfCloseDelegate != null)
        rspExecSelfCloseDelegate(pExecSelfClose, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Margin combination cancel reply. UstpFtdcAPIMarginCombCancelField is shared with
    /// OnErrRtnMarginCombCancel, while the Accept event uses an input cancel record.
    /// </summary>
    public event RspMarginCombCancel OnRspMarginCombCancel
    {
      add
      {
        this.RspMarginCombCancel_delegate = (RspMarginCombCancel) Delegate.Combine((Delegate) this.RspMarginCombCancel_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspMarginCombCancel_delegate = (RspMarginCombCancel) Delegate.Remove((Delegate) this.RspMarginCombCancel_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspMarginCombCancel_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspMarginCombCancel(
      UstpFtdcAPIMarginCombCancelField pAPIMarginCombCancel,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspMarginCombCancel combCancelDelegate = this.RspMarginCombCancel_delegate;
      if (combCancelDelegate != null)
        combCancelDelegate(pAPIMarginCombCancel, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage margin combination action reply with the shared input action record.
    /// </summary>
    public event RspMarginCombActionAccept OnRspMarginCombActionAccept
    {
      add
      {
        this.RspMarginCombActionAccept_delegate = (RspMarginCombActionAccept) Delegate.Combine((Delegate) this.RspMarginCombActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspMarginCombActionAccept_delegate = (RspMarginCombActionAccept) Delegate.Remove((Delegate) this.RspMarginCombActionAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot and invoke with four arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnRspMarginCombActionAccept(
      UstpFtdcInputMarginCombActionField pInputMarginCombAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspMarginCombActionAccept combActionAcceptDelegate = this.RspMarginCombActionAccept_delegate;
      if (combActionAcceptDelegate != null)
        combActionAcceptDelegate(pInputMarginCombAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Center change reply carrying UstpFtdcRspChangeCenterField.
    /// </summary>
    public event RspChangeCenter OnRspChangeCenter
    {
      add
      {
        this.RspChangeCenter_delegate = (RspChangeCenter) Delegate.Combine((Delegate) this.RspChangeCenter_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspChangeCenter_delegate = (RspChangeCenter) Delegate.Remove((Delegate) this.RspChangeCenter_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the record and reply metadata to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRspChangeCenter(
      UstpFtdcRspChangeCenterField pRspChangeCenter,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspChangeCenter rspChangeCenterDelegate = this.RspChangeCenter_delegate;
      if (rspChangeCenterDelegate != null)
        rspChangeCenterDelegate(pRspChangeCenter, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Trade center query reply carrying UstpFtdcRspTradeCenterField.
    /// </summary>
    public event RspQryTradeCenter OnRspQryTradeCenter
    {
      add
      {
        this.RspQryTradeCenter_delegate = (RspQryTradeCenter) Delegate.Combine((Delegate) this.RspQryTradeCenter_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryTradeCenter_delegate = (RspQryTradeCenter) Delegate.Remove((Delegate) this.RspQryTradeCenter_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQryTradeCenter_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryTradeCenter(
      UstpFtdcRspTradeCenterField pRspTradeCenter,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryTradeCenter rspQryTradeCenterDelegate = this.RspQryTradeCenter_delegate;
      if (rspQryTradeCenterDelegate != null)
        rspQryTradeCenterDelegate(pRspTradeCenter, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Accept-stage cancel reply carrying UstpFtdcAPIInputMarginCombCancelField, a different type
    /// from OnRspMarginCombCancel's record.
    /// </summary>
    public event RspMarginCombCancelAccept OnRspMarginCombCancelAccept
    {
      add
      {
        this.RspMarginCombCancelAccept_delegate = (RspMarginCombCancelAccept) Delegate.Combine((Delegate) this.RspMarginCombCancelAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspMarginCombCancelAccept_delegate = (RspMarginCombCancelAccept) Delegate.Remove((Delegate) this.RspMarginCombCancelAccept_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Passes the input cancel record and reply metadata unchanged.
    /// </summary>
    [SpecialName]
    public void raise_OnRspMarginCombCancelAccept(
      UstpFtdcAPIInputMarginCombCancelField pAPIInputMarginCombCancel,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspMarginCombCancelAccept combCancelAcceptDelegate = this.RspMarginCombCancelAccept_delegate;
      if (combCancelAcceptDelegate != null)
        combCancelAcceptDelegate(pAPIInputMarginCombCancel, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for margin combination cancels, with the same record type as
    /// OnRspMarginCombCancel.
    /// </summary>
    public event ErrRtnMarginCombCancel OnErrRtnMarginCombCancel
    {
      add
      {
        this.ErrRtnMarginCombCancel_delegate = (ErrRtnMarginCombCancel) Delegate.Combine((Delegate) this.ErrRtnMarginCombCancel_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnMarginCombCancel_delegate = (ErrRtnMarginCombCancel) Delegate.Remove((Delegate) this.ErrRtnMarginCombCancel_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Two-argument fan-out over ErrRtnMarginCombCancel_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnMarginCombCancel(
      UstpFtdcAPIMarginCombCancelField pAPIMarginCombCancel,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnMarginCombCancel combCancelDelegate = this.ErrRtnMarginCombCancel_delegate;
      if (combCancelDelegate != null)
        combCancelDelegate(pAPIMarginCombCancel, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Parked order insert reply. UstpFtdcParkedOrderInsertField is shared with
    /// OnErrRtnParkedOrderInsert.
    /// </summary>
    public event RspParkedOrderInsert OnRspParkedOrderInsert
    {
      add
      {
        this.RspParkedOrderInsert_delegate = (RspParkedOrderInsert) Delegate.Combine((Delegate) this.RspParkedOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspParkedOrderInsert_delegate = (RspParkedOrderInsert) Delegate.Remove((Delegate) this.RspParkedOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspParkedOrderInsert_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspParkedOrderInsert(
      UstpFtdcParkedOrderInsertField pParkedOrderInsert,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspParkedOrderInsert orderInsertDelegate = this.RspParkedOrderInsert_delegate;
      if (orderInsertDelegate != null)
        orderInsertDelegate(pParkedOrderInsert, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Parked order action reply with UstpFtdcParkedOrderActionField.
    /// </summary>
    public event RspParkedOrderAction OnRspParkedOrderAction
    {
      add
      {
        this.RspParkedOrderAction_delegate = (RspParkedOrderAction) Delegate.Combine((Delegate) this.RspParkedOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspParkedOrderAction_delegate = (RspParkedOrderAction) Delegate.Remove((Delegate) this.RspParkedOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Snapshot, null check and call.
    /// </summary>
    [SpecialName]
    public void raise_OnRspParkedOrderAction(
      UstpFtdcParkedOrderActionField pParkedOrderAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspParkedOrderAction orderActionDelegate = this.RspParkedOrderAction_delegate;
      if (orderActionDelegate != null)
        orderActionDelegate(pParkedOrderAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Parked order query reply. UstpFtdcParkedOrderField is also the record of OnRtnParkedOrder.
    /// </summary>
    public event RspQryParkedOrder OnRspQryParkedOrder
    {
      add
      {
        this.RspQryParkedOrder_delegate = (RspQryParkedOrder) Delegate.Combine((Delegate) this.RspQryParkedOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryParkedOrder_delegate = (RspQryParkedOrder) Delegate.Remove((Delegate) this.RspQryParkedOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards one parked order record per call.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryParkedOrder(
      UstpFtdcParkedOrderField pParkedOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryParkedOrder rspQryParkedOrderDelegate = this.RspQryParkedOrder_delegate;
      if (rspQryParkedOrderDelegate != null)
        rspQryParkedOrderDelegate(pParkedOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Conditional order insert reply. UstpFtdcConditionalOrderInsertField is shared with
    /// OnErrRtnConditionalOrderInsert.
    /// </summary>
    public event RspConditionalOrderInsert OnRspConditionalOrderInsert
    {
      add
      {
        this.RspConditionalOrderInsert_delegate = (RspConditionalOrderInsert) Delegate.Combine((Delegate) this.RspConditionalOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspConditionalOrderInsert_delegate = (RspConditionalOrderInsert) Delegate.Remove((Delegate) this.RspConditionalOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspConditionalOrderInsert_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspConditionalOrderInsert(
      UstpFtdcConditionalOrderInsertField pConditionalOrderInsert,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspConditionalOrderInsert orderInsertDelegate = this.RspConditionalOrderInsert_delegate;
      if (orderInsertDelegate != null)
        orderInsertDelegate(pConditionalOrderInsert, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Conditional order action reply with UstpFtdcConditionalOrderActionField.
    /// </summary>
    public event RspConditionalOrderAction OnRspConditionalOrderAction
    {
      add
      {
        this.RspConditionalOrderAction_delegate = (RspConditionalOrderAction) Delegate.Combine((Delegate) this.RspConditionalOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspConditionalOrderAction_delegate = (RspConditionalOrderAction) Delegate.Remove((Delegate) this.RspConditionalOrderAction_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Reads the field once and invokes it with the four reply arguments.
    /// </summary>
    [SpecialName]
    public void raise_OnRspConditionalOrderAction(
      UstpFtdcConditionalOrderActionField pConditionalOrderAction,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspConditionalOrderAction orderActionDelegate = this.RspConditionalOrderAction_delegate;
      if (orderActionDelegate != null)
        orderActionDelegate(pConditionalOrderAction, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Conditional order query reply. UstpFtdcConditionalOrderField is also the record of
    /// OnRtnConditionalOrder.
    /// </summary>
    public event RspQryConditionalOrder OnRspQryConditionalOrder
    {
      add
      {
        this.RspQryConditionalOrder_delegate = (RspQryConditionalOrder) Delegate.Combine((Delegate) this.RspQryConditionalOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryConditionalOrder_delegate = (RspQryConditionalOrder) Delegate.Remove((Delegate) this.RspQryConditionalOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards one conditional order record per call.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryConditionalOrder(
      UstpFtdcConditionalOrderField pConditionalOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryConditionalOrder conditionalOrderDelegate = this.RspQryConditionalOrder_delegate;
      if (conditionalOrderDelegate != null)
        conditionalOrderDelegate(pConditionalOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Parked order notification carrying the same record type as OnRspQryParkedOrder.
    /// </summary>
    public event RtnParkedOrder OnRtnParkedOrder
    {
      add
      {
        this.RtnParkedOrder_delegate = (RtnParkedOrder) Delegate.Combine((Delegate) this.RtnParkedOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnParkedOrder_delegate = (RtnParkedOrder) Delegate.Remove((Delegate) this.RtnParkedOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// One-argument fan-out over RtnParkedOrder_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnParkedOrder(UstpFtdcParkedOrderField pParkedOrder)
    {
      RtnParkedOrder rtnParkedOrderDelegate = this.RtnParkedOrder_delegate;
      if (rtnParkedOrderDelegate != null)
        rtnParkedOrderDelegate(pParkedOrder);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Conditional order notification carrying the query reply's record type.
    /// </summary>
    public event RtnConditionalOrder OnRtnConditionalOrder
    {
      add
      {
        this.RtnConditionalOrder_delegate = (RtnConditionalOrder) Delegate.Combine((Delegate) this.RtnConditionalOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RtnConditionalOrder_delegate = (RtnConditionalOrder) Delegate.Remove((Delegate) this.RtnConditionalOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Delivers the conditional order record to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnRtnConditionalOrder(
      UstpFtdcConditionalOrderField pConditionalOrder)
    {
      RtnConditionalOrder rtnConditionalOrderDelegate = this.RtnConditionalOrder_delegate;
      if (rtnConditionalOrderDelegate != null)
        rtnConditionalOrderDelegate(pConditionalOrder);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Historical transfer serial reply with UstpFtdcHisTransferSerialFieldRspField.
    /// </summary>
    public event RspQueryHisTransferSerial OnRspQueryHisTransferSerial
    {
      add
      {
        this.RspQueryHisTransferSerial_delegate = (RspQueryHisTransferSerial) Delegate.Combine((Delegate) this.RspQueryHisTransferSerial_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQueryHisTransferSerial_delegate = (RspQueryHisTransferSerial) Delegate.Remove((Delegate) this.RspQueryHisTransferSerial_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQueryHisTransferSerial_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQueryHisTransferSerial(
      UstpFtdcHisTransferSerialFieldRspField pHisTransferSerialFieldRsp,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQueryHisTransferSerial serialDelegate = this.RspQueryHisTransferSerial_delegate;
      if (serialDelegate != null)
        serialDelegate(pHisTransferSerialFieldRsp, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Quote query reply carrying UstpFtdcQuoteField, not the UstpFtdcRtnQuoteField used by
    /// OnRtnQuote.
    /// </summary>
    public event RspQryQuote OnRspQryQuote
    {
      add
      {
        this.RspQryQuote_delegate = (RspQryQuote) Delegate.Combine((Delegate) this.RspQryQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryQuote_delegate = (RspQryQuote) Delegate.Remove((Delegate) this.RspQryQuote_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Forwards the quote record and reply metadata.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryQuote(
      UstpFtdcQuoteField pQuote,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryQuote rspQryQuoteDelegate = this.RspQryQuote_delegate;
      if (rspQryQuoteDelegate != null)
        rspQryQuoteDelegate(pQuote, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Exec order query reply with UstpFtdcExecOrderField, matching OnRtnExecOrder.
    /// </summary>
    public event RspQryExecOrder OnRspQryExecOrder
    {
      add
      {
        this.RspQryExecOrder_delegate = (RspQryExecOrder) Delegate.Combine((Delegate) this.RspQryExecOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.RspQryExecOrder_delegate = (RspQryExecOrder) Delegate.Remove((Delegate) this.RspQryExecOrder_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Four-argument fan-out over RspQryExecOrder_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnRspQryExecOrder(
      UstpFtdcExecOrderField pExecOrder,
      UstpFtdcRspInfoField pRspInfo,
      int nRequestID,
      [MarshalAs(UnmanagedType.U1)] bool bIsLast)
    {
      RspQryExecOrder rspQryExecOrderDelegate = this.RspQryExecOrder_delegate;
      if (rspQryExecOrderDelegate != null)
        rspQryExecOrderDelegate(pExecOrder, pRspInfo, nRequestID, bIsLast);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for parked order inserts: the parked insert record plus response info.
    /// </summary>
    public event ErrRtnParkedOrderInsert OnErrRtnParkedOrderInsert
    {
      add
      {
        this.ErrRtnParkedOrderInsert_delegate = (ErrRtnParkedOrderInsert) Delegate.Combine((Delegate) this.ErrRtnParkedOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnParkedOrderInsert_delegate = (ErrRtnParkedOrderInsert) Delegate.Remove((Delegate) this.ErrRtnParkedOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Two-argument fan-out over ErrRtnParkedOrderInsert_delegate.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnParkedOrderInsert(
      UstpFtdcParkedOrderInsertField pParkedOrderInsert,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnParkedOrderInsert parkedOrderInsertDelegate = this.ErrRtnParkedOrderInsert_delegate;
      if (parkedOrderInsertDelegate != null)
        parkedOrderInsertDelegate(pParkedOrderInsert, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Error notification for conditional order inserts, the last event in the class.
    /// </summary>
    public event ErrRtnConditionalOrderInsert OnErrRtnConditionalOrderInsert
    {
      add
      {
        this.ErrRtnConditionalOrderInsert_delegate = (ErrRtnConditionalOrderInsert) Delegate.Combine((Delegate) this.ErrRtnConditionalOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
      remove
      {
        this.ErrRtnConditionalOrderInsert_delegate = (ErrRtnConditionalOrderInsert) Delegate.Remove((Delegate) this.ErrRtnConditionalOrderInsert_delegate, (Delegate) value);
        GC.KeepAlive((object) this);
      }
    }

    /// <summary>
    /// Passes the conditional insert record and response info to each handler.
    /// </summary>
    [SpecialName]
    public void raise_OnErrRtnConditionalOrderInsert(
      UstpFtdcConditionalOrderInsertField pConditionalOrderInsert,
      UstpFtdcRspInfoField pRspInfo)
    {
      ErrRtnConditionalOrderInsert conditionalOrderInsertDelegate = this.ErrRtnConditionalOrderInsert_delegate;
      if (conditionalOrderInsertDelegate != null)
        conditionalOrderInsertDelegate(pConditionalOrderInsert, pRspInfo);
      GC.KeepAlive((object) this);
    }

    /// <summary>
    /// Dispose hook. With disposing true it calls Release, and with false it does nothing. An
    /// override must call this base method, or the Release call is lost.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Only the disposing path reaches Release here. Dispose(false) leaves both native pointers
      // as they are.
      if (disposing)
      {
        this.Release();
      }
    }

    /// <summary>
    /// Public IDisposable entry point. No field records an earlier call, so every call runs
    /// Dispose(true) and reaches Release again.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      // SuppressFinalize tells the runtime not to run a finalizer for this object, because cleanup
      // was requested explicitly.
      GC.SuppressFinalize((object) this);
      // Keeps the instance reachable until Dispose has fully returned, matching the pattern in
      // every accessor and raise_ method.
      GC.KeepAlive((object) this);
    }
  }
}
