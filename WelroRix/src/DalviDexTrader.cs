/*
 * Exposes a set of .NET events, each backed by a private delegate field, plus a public raise_
 * method per event that fires it with exactly the arguments it is given. Subscribing and
 * unsubscribing go through Delegate.Combine and Delegate.Remove on that field. Each raise_ method
 * reads the field once into a local, invokes it only when it is non-null, and then calls
 * GC.KeepAlive(this). The raise_ methods come in a few shapes: no arguments, a single int, a
 * record followed by a ThostFtdcRspInfoField, an int request id and a bool, those last three
 * alone, a single record, or a record plus a ThostFtdcRspInfoField. The class also holds raw
 * pointers to a CThostFtdcTraderApi and a DalviDexTraderSpi, and both Destroy and the
 * Dispose(true) path end in Release; handlers must be attached before the matching raise_ call,
 * because a raise_ with no subscriber does nothing and nothing is queued.
 */
using System;
using System.Runtime.InteropServices;
using DalviDexTradePlatform;
using DalvidexNative;

namespace WelroRix
{
    public partial class DalviDexTrader : IDisposable
    {
        /// <summary>
        /// Raw unmanaged pointer to a CThostFtdcTraderApi; like any field it starts as null in a
        /// new instance, and the garbage collector neither tracks it nor frees what it points to.
        /// </summary>
        unsafe CThostFtdcTraderApi* m_pApi;
        /// <summary>
        /// Raw unmanaged pointer to a DalviDexTraderSpi, zero until assigned; being a plain
        /// pointer, it is invisible to the garbage collector, so the memory it refers to is never
        /// reclaimed automatically.
        /// </summary>
        unsafe DalviDexTraderSpi* m_pSpi;

        /// <summary>
        /// Private teardown that does nothing except call Release; unlike Dispose it does not call
        /// GC.SuppressFinalize, so any finalizer stays scheduled after Destroy.
        /// </summary>
        private void Destroy()
        {
            // Release is reached on every call; none of the fields declared in this class records
            // an earlier release, so Destroy after Dispose reaches Release a second time.
            Release();
        }


        //--------------------------------------- 委托-事件处理器 开始 -------------------------------
        public event FrontConnected OnFrontConnected
        {
            // Combine(existing, value) returns value when the field is still null, returns the
            // existing delegate when value is null, and otherwise builds a new delegate whose
            // invocation list is the old list followed by value; adding the same handler twice
            // lists it twice, so it then runs twice per raise.
            add
            {
                // The cast succeeds because Combine of two FrontConnected delegates yields either
                // null or another FrontConnected; the field is replaced, not mutated, since
                // delegates are immutable.
                FrontConnected_delegate = (FrontConnected)System.Delegate.Combine(FrontConnected_delegate, value);
                // GC.KeepAlive(this) keeps this instance reachable at least until this point, so
                // the garbage collector cannot treat the object as dead while the accessor is
                // still running.
                System.GC.KeepAlive(this);
            }
            // Remove drops the last occurrence of value's invocation list from the field; if value
            // is not present, or is null, the field is returned unchanged, and removing the only
            // handler leaves null, which raise_OnFrontConnected treats as having no subscribers.
            remove
            {
                // Worked case: with handlers A, B, A attached in that order, removing A deletes
                // the later A and leaves A, B; removing A again leaves only B.
                FrontConnected_delegate = (FrontConnected)System.Delegate.Remove(FrontConnected_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Public, so any caller can fire OnFrontConnected; the handlers take no arguments and run
        /// synchronously on the thread that calls this method, which returns only after all of them
        /// have finished.
        /// </summary>
        public void raise_OnFrontConnected()
        {
            // Copying the field into a local makes the null test and the invocation use the same
            // delegate, even if a concurrent remove sets the field to null in between.
            FrontConnected __temp = FrontConnected_delegate;
            // With no subscribers nothing happens; otherwise handlers run in the order they were
            // added, and an exception from one stops the rest and propagates to whoever called
            // raise_OnFrontConnected.
            if (__temp != null) __temp();
            // Placed after the invocation, so the instance stays reachable until every handler has
            // returned; the call is skipped if a handler throws.
            System.GC.KeepAlive(this);
        }


        /// <summary>
        /// OnFrontDisconnected keeps its handlers in FrontDisconnected_delegate, using the same
        /// Combine and Remove steps as OnFrontConnected; the two events share nothing, so a handler
        /// on one is never called by the other's raise_ method.
        /// </summary>
        public event FrontDisconnected OnFrontDisconnected
        {
            // Only handlers of the FrontDisconnected delegate type, which is invoked with a single
            // int, can be combined here; a FrontConnected handler cannot be added to this event.
            add
            {
                FrontDisconnected_delegate = (FrontDisconnected)System.Delegate.Combine(FrontDisconnected_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                FrontDisconnected_delegate = (FrontDisconnected)System.Delegate.Remove(FrontDisconnected_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards nReason exactly as given; no range check is made, so zero, negative or
        /// unrecognised values all reach the handlers, and with no subscriber the value is simply
        /// dropped.
        /// </summary>
        public void raise_OnFrontDisconnected(int nReason)
        {
            // Because the list is read once, a handler that unsubscribes itself during the call
            // does not stop the current round; the change takes effect from the next raise.
            FrontDisconnected __temp = FrontDisconnected_delegate;
            if (__temp != null) __temp(nReason);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnFrontConnectError has the same single-int shape as OnFrontDisconnected but its own
        /// backing field, FrontConnectError_delegate, so the two lists are subscribed and cleared
        /// independently.
        /// </summary>
        public event FrontConnectError OnFrontConnectError
        {
            add
            {
                FrontConnectError_delegate = (FrontConnectError)System.Delegate.Combine(FrontConnectError_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                FrontConnectError_delegate = (FrontConnectError)System.Delegate.Remove(FrontConnectError_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes nReason straight through to FrontConnectError_delegate; handlers on
        /// OnFrontDisconnected are not called from here, even when the reason value is the same.
        /// </summary>
        public void raise_OnFrontConnectError(int nReason)
        {
            FrontConnectError __temp = FrontConnectError_delegate;
            if (__temp != null) __temp(nReason);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// OnRspUserLogin is the first event whose handlers take four values: a record, a
        /// ThostFtdcRspInfoField, an int request id and a bool; its handlers are kept in
        /// RspUserLogin_delegate.
        /// </summary>
        public event RspUserLogin OnRspUserLogin
        {
            add
            {
                RspUserLogin_delegate = (RspUserLogin)System.Delegate.Combine(RspUserLogin_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspUserLogin_delegate = (RspUserLogin)System.Delegate.Remove(RspUserLogin_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// MarshalAs(UnmanagedType.U1) on bIsLast matters only when this method is reached through
        /// interop, where the bool is passed as a single byte; a direct managed call passes it
        /// unchanged. All four arguments reach each handler without inspection.
        /// </summary>
        public void raise_OnRspUserLogin(ThostFtdcRspUserLoginField pRspUserLogin, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspUserLogin __temp = RspUserLogin_delegate;
            if (__temp != null) __temp(pRspUserLogin, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspUserLogout stores its own list in RspUserLogout_delegate; its handlers receive a
        /// ThostFtdcUserLogoutField first instead of the login record.
        /// </summary>
        public event RspUserLogout OnRspUserLogout
        {
            add
            {
                RspUserLogout_delegate = (RspUserLogout)System.Delegate.Combine(RspUserLogout_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspUserLogout_delegate = (RspUserLogout)System.Delegate.Remove(RspUserLogout_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pRspInfo, nRequestID and bIsLast untouched, so handlers that match calls by
        /// request id see exactly the numbers the caller supplied.
        /// </summary>
        public void raise_OnRspUserLogout(ThostFtdcUserLogoutField pUserLogout, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspUserLogout __temp = RspUserLogout_delegate;
            if (__temp != null) __temp(pUserLogout, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspAuthenticate gathers handlers whose first parameter is a
        /// ThostFtdcRspAuthenticateField, kept in RspAuthenticate_delegate.
        /// </summary>
        public event RspAuthenticate OnRspAuthenticate
        {
            add
            {
                RspAuthenticate_delegate = (RspAuthenticate)System.Delegate.Combine(RspAuthenticate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspAuthenticate_delegate = (RspAuthenticate)System.Delegate.Remove(RspAuthenticate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// With no subscribers this is a no-op, so a call made before any handler is attached is
        /// lost rather than held for later delivery.
        /// </summary>
        public void raise_OnRspAuthenticate(ThostFtdcRspAuthenticateField pRspAuthenticateField, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspAuthenticate __temp = RspAuthenticate_delegate;
            if (__temp != null) __temp(pRspAuthenticateField, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspUserPasswordUpdate keeps handlers for the ThostFtdcUserPasswordUpdateField shape in
        /// RspUserPasswordUpdate_delegate.
        /// </summary>
        public event RspUserPasswordUpdate OnRspUserPasswordUpdate
        {
            add
            {
                RspUserPasswordUpdate_delegate = (RspUserPasswordUpdate)System.Delegate.Combine(RspUserPasswordUpdate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspUserPasswordUpdate_delegate = (RspUserPasswordUpdate)System.Delegate.Remove(RspUserPasswordUpdate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Worked order: with handlers A then B attached, A finishes before B starts, and both run
        /// on the caller's thread before this method returns.
        /// </summary>
        public void raise_OnRspUserPasswordUpdate(ThostFtdcUserPasswordUpdateField pUserPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspUserPasswordUpdate __temp = RspUserPasswordUpdate_delegate;
            if (__temp != null) __temp(pUserPasswordUpdate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Separate from OnRspUserPasswordUpdate: handlers here take a
        /// ThostFtdcTradingAccountPasswordUpdateField and live in
        /// RspTradingAccountPasswordUpdate_delegate, so each event is subscribed on its own.
        /// </summary>
        public event RspTradingAccountPasswordUpdate OnRspTradingAccountPasswordUpdate
        {
            add
            {
                RspTradingAccountPasswordUpdate_delegate = (RspTradingAccountPasswordUpdate)System.Delegate.Combine(RspTradingAccountPasswordUpdate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspTradingAccountPasswordUpdate_delegate = (RspTradingAccountPasswordUpdate)System.Delegate.Remove(RspTradingAccountPasswordUpdate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// If a handler throws, the exception leaves this method before GC.KeepAlive runs, and any
        /// handlers later in the list are skipped for this call.
        /// </summary>
        public void raise_OnRspTradingAccountPasswordUpdate(ThostFtdcTradingAccountPasswordUpdateField pTradingAccountPasswordUpdate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspTradingAccountPasswordUpdate __temp = RspTradingAccountPasswordUpdate_delegate;
            if (__temp != null) __temp(pTradingAccountPasswordUpdate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspOrderInsert holds handlers whose first parameter is a ThostFtdcInputOrderField, in
        /// RspOrderInsert_delegate.
        /// </summary>
        public event RspOrderInsert OnRspOrderInsert
        {
            add
            {
                RspOrderInsert_delegate = (RspOrderInsert)System.Delegate.Combine(RspOrderInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspOrderInsert_delegate = (RspOrderInsert)System.Delegate.Remove(RspOrderInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pInputOrder together with the response info; nothing here reads pRspInfo, so
        /// deciding whether the call reports an error is left entirely to the handlers.
        /// </summary>
        public void raise_OnRspOrderInsert(ThostFtdcInputOrderField pInputOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspOrderInsert __temp = RspOrderInsert_delegate;
            if (__temp != null) __temp(pInputOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspParkedOrderInsert delivers a ThostFtdcParkedOrderField, the same record type that
        /// OnRspQryParkedOrder delivers, yet the two events keep separate handler lists.
        /// </summary>
        public event RspParkedOrderInsert OnRspParkedOrderInsert
        {
            add
            {
                RspParkedOrderInsert_delegate = (RspParkedOrderInsert)System.Delegate.Combine(RspParkedOrderInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspParkedOrderInsert_delegate = (RspParkedOrderInsert)System.Delegate.Remove(RspParkedOrderInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls only RspParkedOrderInsert_delegate; subscribers of OnRspQryParkedOrder are not
        /// reached, even though raise_OnRspQryParkedOrder forwards the same record type.
        /// </summary>
        public void raise_OnRspParkedOrderInsert(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspParkedOrderInsert __temp = RspParkedOrderInsert_delegate;
            if (__temp != null) __temp(pParkedOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspOrderAction keeps handlers for a ThostFtdcInputOrderActionField first argument in
        /// RspOrderAction_delegate.
        /// </summary>
        public event RspOrderAction OnRspOrderAction
        {
            add
            {
                RspOrderAction_delegate = (RspOrderAction)System.Delegate.Combine(RspOrderAction_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspOrderAction_delegate = (RspOrderAction)System.Delegate.Remove(RspOrderAction_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// A handler subscribed twice runs twice here, once for each of its entries in the
        /// invocation list, with the same four arguments both times.
        /// </summary>
        public void raise_OnRspOrderAction(ThostFtdcInputOrderActionField pInputOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspOrderAction __temp = RspOrderAction_delegate;
            if (__temp != null) __temp(pInputOrderAction, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQueryMaxOrderVolume stores handlers taking a ThostFtdcQueryMaxOrderVolumeField in
        /// RspQueryMaxOrderVolume_delegate.
        /// </summary>
        public event RspQueryMaxOrderVolume OnRspQueryMaxOrderVolume
        {
            add
            {
                RspQueryMaxOrderVolume_delegate = (RspQueryMaxOrderVolume)System.Delegate.Combine(RspQueryMaxOrderVolume_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQueryMaxOrderVolume_delegate = (RspQueryMaxOrderVolume)System.Delegate.Remove(RspQueryMaxOrderVolume_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Each handler receives the same pQueryMaxOrderVolume argument in turn; if the record is a
        /// reference type, a change made by one handler is visible to the handlers after it.
        /// </summary>
        public void raise_OnRspQueryMaxOrderVolume(ThostFtdcQueryMaxOrderVolumeField pQueryMaxOrderVolume, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQueryMaxOrderVolume __temp = RspQueryMaxOrderVolume_delegate;
            if (__temp != null) __temp(pQueryMaxOrderVolume, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspSettlementInfoConfirm carries a ThostFtdcSettlementInfoConfirmField, the record
        /// type that OnRspQrySettlementInfoConfirm also uses, but through its own field
        /// RspSettlementInfoConfirm_delegate.
        /// </summary>
        public event RspSettlementInfoConfirm OnRspSettlementInfoConfirm
        {
            add
            {
                RspSettlementInfoConfirm_delegate = (RspSettlementInfoConfirm)System.Delegate.Combine(RspSettlementInfoConfirm_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspSettlementInfoConfirm_delegate = (RspSettlementInfoConfirm)System.Delegate.Remove(RspSettlementInfoConfirm_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Fires only RspSettlementInfoConfirm_delegate; OnRspQrySettlementInfoConfirm subscribers
        /// are not called from here, although the record type is the same.
        /// </summary>
        public void raise_OnRspSettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspSettlementInfoConfirm __temp = RspSettlementInfoConfirm_delegate;
            if (__temp != null) __temp(pSettlementInfoConfirm, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspRemoveParkedOrder keeps handlers whose first parameter is a
        /// ThostFtdcRemoveParkedOrderField.
        /// </summary>
        public event RspRemoveParkedOrder OnRspRemoveParkedOrder
        {
            add
            {
                RspRemoveParkedOrder_delegate = (RspRemoveParkedOrder)System.Delegate.Combine(RspRemoveParkedOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspRemoveParkedOrder_delegate = (RspRemoveParkedOrder)System.Delegate.Remove(RspRemoveParkedOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Unsubscribing a handler that was never added leaves RspRemoveParkedOrder_delegate
        /// unchanged, so calls here still reach every handler that remains.
        /// </summary>
        public void raise_OnRspRemoveParkedOrder(ThostFtdcRemoveParkedOrderField pRemoveParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspRemoveParkedOrder __temp = RspRemoveParkedOrder_delegate;
            if (__temp != null) __temp(pRemoveParkedOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspExecOrderInsert collects handlers for a ThostFtdcInputExecOrderField first argument
        /// in RspExecOrderInsert_delegate.
        /// </summary>
        public event RspExecOrderInsert OnRspExecOrderInsert
        {
            add
            {
                RspExecOrderInsert_delegate = (RspExecOrderInsert)System.Delegate.Combine(RspExecOrderInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspExecOrderInsert_delegate = (RspExecOrderInsert)System.Delegate.Remove(RspExecOrderInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Because the field is read into a local first, a handler added by another thread after
        /// that read is first called on the next raise, not this one.
        /// </summary>
        public void raise_OnRspExecOrderInsert(ThostFtdcInputExecOrderField pInputExecOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspExecOrderInsert __temp = RspExecOrderInsert_delegate;
            if (__temp != null) __temp(pInputExecOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspExecOrderAction keeps its handlers, which take a
        /// ThostFtdcInputExecOrderActionField, apart from those of OnRspExecOrderInsert.
        /// </summary>
        public event RspExecOrderAction OnRspExecOrderAction
        {
            add
            {
                RspExecOrderAction_delegate = (RspExecOrderAction)System.Delegate.Combine(RspExecOrderAction_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspExecOrderAction_delegate = (RspExecOrderAction)System.Delegate.Remove(RspExecOrderAction_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pInputExecOrderAction and the response trio to every handler in subscription
        /// order; nothing is filtered by request id or by bIsLast.
        /// </summary>
        public void raise_OnRspExecOrderAction(ThostFtdcInputExecOrderActionField pInputExecOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspExecOrderAction __temp = RspExecOrderAction_delegate;
            if (__temp != null) __temp(pInputExecOrderAction, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspForQuoteInsert holds handlers for the four-value shape led by a
        /// ThostFtdcInputForQuoteField.
        /// </summary>
        public event RspForQuoteInsert OnRspForQuoteInsert
        {
            add
            {
                RspForQuoteInsert_delegate = (RspForQuoteInsert)System.Delegate.Combine(RspForQuoteInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspForQuoteInsert_delegate = (RspForQuoteInsert)System.Delegate.Remove(RspForQuoteInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pInputForQuote with the response info; OnRtnForQuoteInsert, despite its similar
        /// name, is a separate event and is not raised from here.
        /// </summary>
        public void raise_OnRspForQuoteInsert(ThostFtdcInputForQuoteField pInputForQuote, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspForQuoteInsert __temp = RspForQuoteInsert_delegate;
            if (__temp != null) __temp(pInputForQuote, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnForQuoteInsert is a one-argument event: handlers receive only a
        /// ThostFtdcForQuoteField, with no response info, request id or flag.
        /// </summary>
        public event RtnForQuoteInsert OnRtnForQuoteInsert
        {
            add
            {
                RtnForQuoteInsert_delegate = (RtnForQuoteInsert)System.Delegate.Combine(RtnForQuoteInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnForQuoteInsert_delegate = (RtnForQuoteInsert)System.Delegate.Remove(RtnForQuoteInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pForQuote alone; the same record type also arrives through
        /// raise_OnRspQryForQuote, but on a different event with its own handlers.
        /// </summary>
        public void raise_OnRtnForQuoteInsert(ThostFtdcForQuoteField pForQuote)
        {
            RtnForQuoteInsert __temp = RtnForQuoteInsert_delegate;
            if (__temp != null) __temp(pForQuote);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspOptionSelfCloseInsert stores handlers whose first parameter is a
        /// ThostFtdcInputOptionSelfCloseField.
        /// </summary>
        public event RspOptionSelfCloseInsert OnRspOptionSelfCloseInsert
        {
            add
            {
                RspOptionSelfCloseInsert_delegate = (RspOptionSelfCloseInsert)System.Delegate.Combine(RspOptionSelfCloseInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspOptionSelfCloseInsert_delegate = (RspOptionSelfCloseInsert)System.Delegate.Remove(RspOptionSelfCloseInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Hands pInputOptionSelfClose and the response values to
        /// RspOptionSelfCloseInsert_delegate; a null field means no subscribers and the call
        /// returns at once.
        /// </summary>
        public void raise_OnRspOptionSelfCloseInsert(ThostFtdcInputOptionSelfCloseField pInputOptionSelfClose, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspOptionSelfCloseInsert __temp = RspOptionSelfCloseInsert_delegate;
            if (__temp != null) __temp(pInputOptionSelfClose, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspOptionSelfCloseAction keeps handlers for a ThostFtdcInputOptionSelfCloseActionField
        /// in RspOptionSelfCloseAction_delegate.
        /// </summary>
        public event RspOptionSelfCloseAction OnRspOptionSelfCloseAction
        {
            add
            {
                RspOptionSelfCloseAction_delegate = (RspOptionSelfCloseAction)System.Delegate.Combine(RspOptionSelfCloseAction_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspOptionSelfCloseAction_delegate = (RspOptionSelfCloseAction)System.Delegate.Remove(RspOptionSelfCloseAction_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pInputOptionSelfCloseAction unchanged; an exception from any handler surfaces
        /// to the caller of this method.
        /// </summary>
        public void raise_OnRspOptionSelfCloseAction(ThostFtdcInputOptionSelfCloseActionField pInputOptionSelfCloseAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspOptionSelfCloseAction __temp = RspOptionSelfCloseAction_delegate;
            if (__temp != null) __temp(pInputOptionSelfCloseAction, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspCombActionInsert collects handlers that take a ThostFtdcInputCombActionField first.
        /// </summary>
        public event RspCombActionInsert OnRspCombActionInsert
        {
            add
            {
                RspCombActionInsert_delegate = (RspCombActionInsert)System.Delegate.Combine(RspCombActionInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspCombActionInsert_delegate = (RspCombActionInsert)System.Delegate.Remove(RspCombActionInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Only RspCombActionInsert_delegate is invoked; OnRtnCombAction and OnRspQryCombAction use
        /// a different record type, ThostFtdcCombActionField, and separate lists.
        /// </summary>
        public void raise_OnRspCombActionInsert(ThostFtdcInputCombActionField pInputCombAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspCombActionInsert __temp = RspCombActionInsert_delegate;
            if (__temp != null) __temp(pInputCombAction, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspCancelAutoExecOptionInsert holds handlers for a
        /// ThostFtdcInputCancelAutoExecOptionField first argument.
        /// </summary>
        public event RspCancelAutoExecOptionInsert OnRspCancelAutoExecOptionInsert
        {
            add
            {
                RspCancelAutoExecOptionInsert_delegate = (RspCancelAutoExecOptionInsert)System.Delegate.Combine(RspCancelAutoExecOptionInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspCancelAutoExecOptionInsert_delegate = (RspCancelAutoExecOptionInsert)System.Delegate.Remove(RspCancelAutoExecOptionInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The parameter pInputCancelAutoExecOptionInsert is passed through as the first handler
        /// argument, followed by pRspInfo, nRequestID and bIsLast.
        /// </summary>
        public void raise_OnRspCancelAutoExecOptionInsert(ThostFtdcInputCancelAutoExecOptionField pInputCancelAutoExecOptionInsert, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspCancelAutoExecOptionInsert __temp = RspCancelAutoExecOptionInsert_delegate;
            if (__temp != null) __temp(pInputCancelAutoExecOptionInsert, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspCancelAutoExecOptionAction keeps handlers taking a
        /// ThostFtdcInputCancelAutoExecOptionActionField in RspCancelAutoExecOptionAction_delegate.
        /// </summary>
        public event RspCancelAutoExecOptionAction OnRspCancelAutoExecOptionAction
        {
            add
            {
                RspCancelAutoExecOptionAction_delegate = (RspCancelAutoExecOptionAction)System.Delegate.Combine(RspCancelAutoExecOptionAction_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspCancelAutoExecOptionAction_delegate = (RspCancelAutoExecOptionAction)System.Delegate.Remove(RspCancelAutoExecOptionAction_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards the action record and response trio; with no handlers attached the arguments
        /// are discarded.
        /// </summary>
        public void raise_OnRspCancelAutoExecOptionAction(ThostFtdcInputCancelAutoExecOptionActionField pInputCancelAutoExecOptionAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspCancelAutoExecOptionAction __temp = RspCancelAutoExecOptionAction_delegate;
            if (__temp != null) __temp(pInputCancelAutoExecOptionAction, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryOrder delivers a ThostFtdcOrderField, the record type shared with
        /// OnRspQryHistoryOrder and OnRtnOrder, each of which has its own handler list.
        /// </summary>
        public event RspQryOrder OnRspQryOrder
        {
            add
            {
                RspQryOrder_delegate = (RspQryOrder)System.Delegate.Combine(RspQryOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryOrder_delegate = (RspQryOrder)System.Delegate.Remove(RspQryOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls only RspQryOrder_delegate; to receive the same record type from
        /// raise_OnRspQryHistoryOrder or raise_OnRtnOrder, a handler must subscribe to those events
        /// as well.
        /// </summary>
        public void raise_OnRspQryOrder(ThostFtdcOrderField pOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryOrder __temp = RspQryOrder_delegate;
            if (__temp != null) __temp(pOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryHistoryOrder has the same parameter types as OnRspQryOrder but a distinct
        /// delegate type and field, RspQryHistoryOrder_delegate.
        /// </summary>
        public event RspQryHistoryOrder OnRspQryHistoryOrder
        {
            add
            {
                RspQryHistoryOrder_delegate = (RspQryHistoryOrder)System.Delegate.Combine(RspQryHistoryOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryHistoryOrder_delegate = (RspQryHistoryOrder)System.Delegate.Remove(RspQryHistoryOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pOrder and the response trio to RspQryHistoryOrder_delegate; subscribers of
        /// OnRspQryOrder are not called.
        /// </summary>
        public void raise_OnRspQryHistoryOrder(ThostFtdcOrderField pOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryHistoryOrder __temp = RspQryHistoryOrder_delegate;
            if (__temp != null) __temp(pOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryTrade carries a ThostFtdcTradeField, also used by OnRspQryHistoryTrade and
        /// OnRtnTrade.
        /// </summary>
        public event RspQryTrade OnRspQryTrade
        {
            add
            {
                RspQryTrade_delegate = (RspQryTrade)System.Delegate.Combine(RspQryTrade_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryTrade_delegate = (RspQryTrade)System.Delegate.Remove(RspQryTrade_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pTrade to RspQryTrade_delegate handlers in subscription order, together with
        /// pRspInfo, nRequestID and bIsLast.
        /// </summary>
        public void raise_OnRspQryTrade(ThostFtdcTradeField pTrade, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryTrade __temp = RspQryTrade_delegate;
            if (__temp != null) __temp(pTrade, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryHistoryTrade mirrors OnRspQryTrade in parameters but stores handlers in
        /// RspQryHistoryTrade_delegate.
        /// </summary>
        public event RspQryHistoryTrade OnRspQryHistoryTrade
        {
            add
            {
                RspQryHistoryTrade_delegate = (RspQryHistoryTrade)System.Delegate.Combine(RspQryHistoryTrade_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryHistoryTrade_delegate = (RspQryHistoryTrade)System.Delegate.Remove(RspQryHistoryTrade_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Only handlers of OnRspQryHistoryTrade run here, even though pTrade is the same
        /// ThostFtdcTradeField type that raise_OnRspQryTrade forwards.
        /// </summary>
        public void raise_OnRspQryHistoryTrade(ThostFtdcTradeField pTrade, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryHistoryTrade __temp = RspQryHistoryTrade_delegate;
            if (__temp != null) __temp(pTrade, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInvestorPosition holds handlers whose first parameter is a
        /// ThostFtdcInvestorPositionField.
        /// </summary>
        public event RspQryInvestorPosition OnRspQryInvestorPosition
        {
            add
            {
                RspQryInvestorPosition_delegate = (RspQryInvestorPosition)System.Delegate.Combine(RspQryInvestorPosition_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorPosition_delegate = (RspQryInvestorPosition)System.Delegate.Remove(RspQryInvestorPosition_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Hands pInvestorPosition and the response values to each handler; whether a given call is
        /// the final one is left to handlers to read from bIsLast.
        /// </summary>
        public void raise_OnRspQryInvestorPosition(ThostFtdcInvestorPositionField pInvestorPosition, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInvestorPosition __temp = RspQryInvestorPosition_delegate;
            if (__temp != null) __temp(pInvestorPosition, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryTradingAccount stores handlers for a ThostFtdcTradingAccountField first
        /// argument.
        /// </summary>
        public event RspQryTradingAccount OnRspQryTradingAccount
        {
            add
            {
                RspQryTradingAccount_delegate = (RspQryTradingAccount)System.Delegate.Combine(RspQryTradingAccount_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryTradingAccount_delegate = (RspQryTradingAccount)System.Delegate.Remove(RspQryTradingAccount_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pTradingAccount unchanged; if a handler removes itself during the call, it
        /// still finishes this round because the list was captured in __temp.
        /// </summary>
        public void raise_OnRspQryTradingAccount(ThostFtdcTradingAccountField pTradingAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryTradingAccount __temp = RspQryTradingAccount_delegate;
            if (__temp != null) __temp(pTradingAccount, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInvestor collects handlers that take a ThostFtdcInvestorField first.
        /// </summary>
        public event RspQryInvestor OnRspQryInvestor
        {
            add
            {
                RspQryInvestor_delegate = (RspQryInvestor)System.Delegate.Combine(RspQryInvestor_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestor_delegate = (RspQryInvestor)System.Delegate.Remove(RspQryInvestor_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pInvestor and the response trio to RspQryInvestor_delegate, or does nothing when
        /// that field is null.
        /// </summary>
        public void raise_OnRspQryInvestor(ThostFtdcInvestorField pInvestor, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInvestor __temp = RspQryInvestor_delegate;
            if (__temp != null) __temp(pInvestor, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryTradingCode keeps handlers for a ThostFtdcTradingCodeField first argument.
        /// </summary>
        public event RspQryTradingCode OnRspQryTradingCode
        {
            add
            {
                RspQryTradingCode_delegate = (RspQryTradingCode)System.Delegate.Combine(RspQryTradingCode_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryTradingCode_delegate = (RspQryTradingCode)System.Delegate.Remove(RspQryTradingCode_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pTradingCode with pRspInfo, nRequestID and bIsLast; the method returns only
        /// after every handler has returned.
        /// </summary>
        public void raise_OnRspQryTradingCode(ThostFtdcTradingCodeField pTradingCode, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryTradingCode __temp = RspQryTradingCode_delegate;
            if (__temp != null) __temp(pTradingCode, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInstrumentMarginRate holds handlers taking a ThostFtdcInstrumentMarginRateField;
        /// OnRspQryExchangeMarginRate uses a different record type and list.
        /// </summary>
        public event RspQryInstrumentMarginRate OnRspQryInstrumentMarginRate
        {
            add
            {
                RspQryInstrumentMarginRate_delegate = (RspQryInstrumentMarginRate)System.Delegate.Combine(RspQryInstrumentMarginRate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInstrumentMarginRate_delegate = (RspQryInstrumentMarginRate)System.Delegate.Remove(RspQryInstrumentMarginRate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls RspQryInstrumentMarginRate_delegate only; handlers on OnRspQryExchangeMarginRate
        /// are not reached from here.
        /// </summary>
        public void raise_OnRspQryInstrumentMarginRate(ThostFtdcInstrumentMarginRateField pInstrumentMarginRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInstrumentMarginRate __temp = RspQryInstrumentMarginRate_delegate;
            if (__temp != null) __temp(pInstrumentMarginRate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInstrumentCommissionRate stores handlers for a
        /// ThostFtdcInstrumentCommissionRateField first argument.
        /// </summary>
        public event RspQryInstrumentCommissionRate OnRspQryInstrumentCommissionRate
        {
            add
            {
                RspQryInstrumentCommissionRate_delegate = (RspQryInstrumentCommissionRate)System.Delegate.Combine(RspQryInstrumentCommissionRate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInstrumentCommissionRate_delegate = (RspQryInstrumentCommissionRate)System.Delegate.Remove(RspQryInstrumentCommissionRate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pInstrumentCommissionRate and the response trio; nothing here validates or
        /// transforms the record.
        /// </summary>
        public void raise_OnRspQryInstrumentCommissionRate(ThostFtdcInstrumentCommissionRateField pInstrumentCommissionRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInstrumentCommissionRate __temp = RspQryInstrumentCommissionRate_delegate;
            if (__temp != null) __temp(pInstrumentCommissionRate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryExchange keeps handlers that take a ThostFtdcExchangeField first.
        /// </summary>
        public event RspQryExchange OnRspQryExchange
        {
            add
            {
                RspQryExchange_delegate = (RspQryExchange)System.Delegate.Combine(RspQryExchange_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryExchange_delegate = (RspQryExchange)System.Delegate.Remove(RspQryExchange_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pExchange on to RspQryExchange_delegate; an exception from a handler ends the
        /// call early and skips the later handlers.
        /// </summary>
        public void raise_OnRspQryExchange(ThostFtdcExchangeField pExchange, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryExchange __temp = RspQryExchange_delegate;
            if (__temp != null) __temp(pExchange, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryProduct holds handlers for a ThostFtdcProductField, separate from
        /// OnRspQryProductGroup and OnRspQryProductExchRate.
        /// </summary>
        public event RspQryProduct OnRspQryProduct
        {
            add
            {
                RspQryProduct_delegate = (RspQryProduct)System.Delegate.Combine(RspQryProduct_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryProduct_delegate = (RspQryProduct)System.Delegate.Remove(RspQryProduct_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pProduct and the response values to RspQryProduct_delegate handlers, in the
        /// order they were added.
        /// </summary>
        public void raise_OnRspQryProduct(ThostFtdcProductField pProduct, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryProduct __temp = RspQryProduct_delegate;
            if (__temp != null) __temp(pProduct, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInstrument stores handlers whose first parameter is a ThostFtdcInstrumentField.
        /// </summary>
        public event RspQryInstrument OnRspQryInstrument
        {
            add
            {
                RspQryInstrument_delegate = (RspQryInstrument)System.Delegate.Combine(RspQryInstrument_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInstrument_delegate = (RspQryInstrument)System.Delegate.Remove(RspQryInstrument_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Hands pInstrument to each handler; OnRspQryCombInstrument is a different event whose
        /// record type is ThostFtdcCombInstrumentField.
        /// </summary>
        public void raise_OnRspQryInstrument(ThostFtdcInstrumentField pInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInstrument __temp = RspQryInstrument_delegate;
            if (__temp != null) __temp(pInstrument, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryCombInstrument keeps handlers for a ThostFtdcCombInstrumentField first argument
        /// in RspQryCombInstrument_delegate.
        /// </summary>
        public event RspQryCombInstrument OnRspQryCombInstrument
        {
            add
            {
                RspQryCombInstrument_delegate = (RspQryCombInstrument)System.Delegate.Combine(RspQryCombInstrument_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryCombInstrument_delegate = (RspQryCombInstrument)System.Delegate.Remove(RspQryCombInstrument_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The parameter is named pInstrument, but its type is ThostFtdcCombInstrumentField, and it
        /// is passed unchanged to RspQryCombInstrument_delegate.
        /// </summary>
        public void raise_OnRspQryCombInstrument(ThostFtdcCombInstrumentField pInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryCombInstrument __temp = RspQryCombInstrument_delegate;
            if (__temp != null) __temp(pInstrument, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryDepthMarketData collects handlers taking a ThostFtdcDepthMarketDataField first.
        /// </summary>
        public event RspQryDepthMarketData OnRspQryDepthMarketData
        {
            add
            {
                RspQryDepthMarketData_delegate = (RspQryDepthMarketData)System.Delegate.Combine(RspQryDepthMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryDepthMarketData_delegate = (RspQryDepthMarketData)System.Delegate.Remove(RspQryDepthMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pDepthMarketData and the response trio; with no subscribers the call returns
        /// without touching the arguments.
        /// </summary>
        public void raise_OnRspQryDepthMarketData(ThostFtdcDepthMarketDataField pDepthMarketData, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryDepthMarketData __temp = RspQryDepthMarketData_delegate;
            if (__temp != null) __temp(pDepthMarketData, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQrySettlementInfo holds handlers for a ThostFtdcSettlementInfoField, a different
        /// record type from the SettlementInfoConfirm events.
        /// </summary>
        public event RspQrySettlementInfo OnRspQrySettlementInfo
        {
            add
            {
                RspQrySettlementInfo_delegate = (RspQrySettlementInfo)System.Delegate.Combine(RspQrySettlementInfo_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQrySettlementInfo_delegate = (RspQrySettlementInfo)System.Delegate.Remove(RspQrySettlementInfo_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pSettlementInfo to RspQrySettlementInfo_delegate; handlers of
        /// OnRspQrySettlementInfoConfirm are not called.
        /// </summary>
        public void raise_OnRspQrySettlementInfo(ThostFtdcSettlementInfoField pSettlementInfo, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQrySettlementInfo __temp = RspQrySettlementInfo_delegate;
            if (__temp != null) __temp(pSettlementInfo, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryTransferBank stores handlers whose first parameter is a
        /// ThostFtdcTransferBankField.
        /// </summary>
        public event RspQryTransferBank OnRspQryTransferBank
        {
            add
            {
                RspQryTransferBank_delegate = (RspQryTransferBank)System.Delegate.Combine(RspQryTransferBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryTransferBank_delegate = (RspQryTransferBank)System.Delegate.Remove(RspQryTransferBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pTransferBank unchanged along with pRspInfo, nRequestID and bIsLast.
        /// </summary>
        public void raise_OnRspQryTransferBank(ThostFtdcTransferBankField pTransferBank, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryTransferBank __temp = RspQryTransferBank_delegate;
            if (__temp != null) __temp(pTransferBank, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInvestorPositionDetail keeps handlers for a
        /// ThostFtdcInvestorPositionDetailField, apart from OnRspQryInvestorPosition and
        /// OnRspQryInvestorPositionCombineDetail.
        /// </summary>
        public event RspQryInvestorPositionDetail OnRspQryInvestorPositionDetail
        {
            add
            {
                RspQryInvestorPositionDetail_delegate = (RspQryInvestorPositionDetail)System.Delegate.Combine(RspQryInvestorPositionDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorPositionDetail_delegate = (RspQryInvestorPositionDetail)System.Delegate.Remove(RspQryInvestorPositionDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Only RspQryInvestorPositionDetail_delegate runs; each of the three position-related
        /// events must be subscribed on its own.
        /// </summary>
        public void raise_OnRspQryInvestorPositionDetail(ThostFtdcInvestorPositionDetailField pInvestorPositionDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInvestorPositionDetail __temp = RspQryInvestorPositionDetail_delegate;
            if (__temp != null) __temp(pInvestorPositionDetail, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryNotice holds handlers taking a ThostFtdcNoticeField; OnRspQryTradingNotice uses
        /// ThostFtdcTradingNoticeField and a separate list.
        /// </summary>
        public event RspQryNotice OnRspQryNotice
        {
            add
            {
                RspQryNotice_delegate = (RspQryNotice)System.Delegate.Combine(RspQryNotice_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryNotice_delegate = (RspQryNotice)System.Delegate.Remove(RspQryNotice_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pNotice and the response trio; a handler that is subscribed twice receives the
        /// call twice.
        /// </summary>
        public void raise_OnRspQryNotice(ThostFtdcNoticeField pNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryNotice __temp = RspQryNotice_delegate;
            if (__temp != null) __temp(pNotice, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQrySettlementInfoConfirm shares its record type ThostFtdcSettlementInfoConfirmField
        /// with OnRspSettlementInfoConfirm but stores handlers in
        /// RspQrySettlementInfoConfirm_delegate.
        /// </summary>
        public event RspQrySettlementInfoConfirm OnRspQrySettlementInfoConfirm
        {
            add
            {
                RspQrySettlementInfoConfirm_delegate = (RspQrySettlementInfoConfirm)System.Delegate.Combine(RspQrySettlementInfoConfirm_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQrySettlementInfoConfirm_delegate = (RspQrySettlementInfoConfirm)System.Delegate.Remove(RspQrySettlementInfoConfirm_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Fires only RspQrySettlementInfoConfirm_delegate; subscribers of
        /// OnRspSettlementInfoConfirm are not reached from here.
        /// </summary>
        public void raise_OnRspQrySettlementInfoConfirm(ThostFtdcSettlementInfoConfirmField pSettlementInfoConfirm, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQrySettlementInfoConfirm __temp = RspQrySettlementInfoConfirm_delegate;
            if (__temp != null) __temp(pSettlementInfoConfirm, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInvestorPositionCombineDetail collects handlers for a
        /// ThostFtdcInvestorPositionCombineDetailField first argument.
        /// </summary>
        public event RspQryInvestorPositionCombineDetail OnRspQryInvestorPositionCombineDetail
        {
            add
            {
                RspQryInvestorPositionCombineDetail_delegate = (RspQryInvestorPositionCombineDetail)System.Delegate.Combine(RspQryInvestorPositionCombineDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorPositionCombineDetail_delegate = (RspQryInvestorPositionCombineDetail)System.Delegate.Remove(RspQryInvestorPositionCombineDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pInvestorPositionCombineDetail and the response values in subscription order on
        /// the caller's thread.
        /// </summary>
        public void raise_OnRspQryInvestorPositionCombineDetail(ThostFtdcInvestorPositionCombineDetailField pInvestorPositionCombineDetail, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInvestorPositionCombineDetail __temp = RspQryInvestorPositionCombineDetail_delegate;
            if (__temp != null) __temp(pInvestorPositionCombineDetail, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryCFMMCTradingAccountKey stores handlers whose first parameter is a
        /// ThostFtdcCFMMCTradingAccountKeyField.
        /// </summary>
        public event RspQryCFMMCTradingAccountKey OnRspQryCFMMCTradingAccountKey
        {
            add
            {
                RspQryCFMMCTradingAccountKey_delegate = (RspQryCFMMCTradingAccountKey)System.Delegate.Combine(RspQryCFMMCTradingAccountKey_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryCFMMCTradingAccountKey_delegate = (RspQryCFMMCTradingAccountKey)System.Delegate.Remove(RspQryCFMMCTradingAccountKey_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Hands pCFMMCTradingAccountKey to each handler unchanged; the token events further down
        /// use a different record type.
        /// </summary>
        public void raise_OnRspQryCFMMCTradingAccountKey(ThostFtdcCFMMCTradingAccountKeyField pCFMMCTradingAccountKey, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryCFMMCTradingAccountKey __temp = RspQryCFMMCTradingAccountKey_delegate;
            if (__temp != null) __temp(pCFMMCTradingAccountKey, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryEWarrantOffset keeps handlers for a ThostFtdcEWarrantOffsetField first argument.
        /// </summary>
        public event RspQryEWarrantOffset OnRspQryEWarrantOffset
        {
            add
            {
                RspQryEWarrantOffset_delegate = (RspQryEWarrantOffset)System.Delegate.Combine(RspQryEWarrantOffset_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryEWarrantOffset_delegate = (RspQryEWarrantOffset)System.Delegate.Remove(RspQryEWarrantOffset_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pEWarrantOffset and the response trio to RspQryEWarrantOffset_delegate, or
        /// nothing happens when no handler is attached.
        /// </summary>
        public void raise_OnRspQryEWarrantOffset(ThostFtdcEWarrantOffsetField pEWarrantOffset, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryEWarrantOffset __temp = RspQryEWarrantOffset_delegate;
            if (__temp != null) __temp(pEWarrantOffset, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInvestorProductGroupMargin holds handlers taking a
        /// ThostFtdcInvestorProductGroupMarginField.
        /// </summary>
        public event RspQryInvestorProductGroupMargin OnRspQryInvestorProductGroupMargin
        {
            add
            {
                RspQryInvestorProductGroupMargin_delegate = (RspQryInvestorProductGroupMargin)System.Delegate.Combine(RspQryInvestorProductGroupMargin_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInvestorProductGroupMargin_delegate = (RspQryInvestorProductGroupMargin)System.Delegate.Remove(RspQryInvestorProductGroupMargin_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pInvestorProductGroupMargin unchanged; an exception from a handler propagates
        /// and skips the rest of the list.
        /// </summary>
        public void raise_OnRspQryInvestorProductGroupMargin(ThostFtdcInvestorProductGroupMarginField pInvestorProductGroupMargin, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInvestorProductGroupMargin __temp = RspQryInvestorProductGroupMargin_delegate;
            if (__temp != null) __temp(pInvestorProductGroupMargin, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryExchangeMarginRate stores handlers for a ThostFtdcExchangeMarginRateField,
        /// distinct from the instrument margin-rate event.
        /// </summary>
        public event RspQryExchangeMarginRate OnRspQryExchangeMarginRate
        {
            add
            {
                RspQryExchangeMarginRate_delegate = (RspQryExchangeMarginRate)System.Delegate.Combine(RspQryExchangeMarginRate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryExchangeMarginRate_delegate = (RspQryExchangeMarginRate)System.Delegate.Remove(RspQryExchangeMarginRate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls RspQryExchangeMarginRate_delegate only, passing pExchangeMarginRate first.
        /// </summary>
        public void raise_OnRspQryExchangeMarginRate(ThostFtdcExchangeMarginRateField pExchangeMarginRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryExchangeMarginRate __temp = RspQryExchangeMarginRate_delegate;
            if (__temp != null) __temp(pExchangeMarginRate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryExchangeRate keeps handlers whose first parameter is a
        /// ThostFtdcExchangeRateField.
        /// </summary>
        public event RspQryExchangeRate OnRspQryExchangeRate
        {
            add
            {
                RspQryExchangeRate_delegate = (RspQryExchangeRate)System.Delegate.Combine(RspQryExchangeRate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryExchangeRate_delegate = (RspQryExchangeRate)System.Delegate.Remove(RspQryExchangeRate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pExchangeRate with pRspInfo, nRequestID and bIsLast to every subscribed
        /// handler.
        /// </summary>
        public void raise_OnRspQryExchangeRate(ThostFtdcExchangeRateField pExchangeRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryExchangeRate __temp = RspQryExchangeRate_delegate;
            if (__temp != null) __temp(pExchangeRate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryProductExchRate collects handlers for a ThostFtdcProductExchRateField first
        /// argument.
        /// </summary>
        public event RspQryProductExchRate OnRspQryProductExchRate
        {
            add
            {
                RspQryProductExchRate_delegate = (RspQryProductExchRate)System.Delegate.Combine(RspQryProductExchRate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryProductExchRate_delegate = (RspQryProductExchRate)System.Delegate.Remove(RspQryProductExchRate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pProductExchRate on; handlers of OnRspQryExchangeRate are not called from here.
        /// </summary>
        public void raise_OnRspQryProductExchRate(ThostFtdcProductExchRateField pProductExchRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryProductExchRate __temp = RspQryProductExchRate_delegate;
            if (__temp != null) __temp(pProductExchRate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryProductGroup holds handlers taking a ThostFtdcProductGroupField.
        /// </summary>
        public event RspQryProductGroup OnRspQryProductGroup
        {
            add
            {
                RspQryProductGroup_delegate = (RspQryProductGroup)System.Delegate.Combine(RspQryProductGroup_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryProductGroup_delegate = (RspQryProductGroup)System.Delegate.Remove(RspQryProductGroup_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pProductGroup and the response trio to RspQryProductGroup_delegate in
        /// subscription order.
        /// </summary>
        public void raise_OnRspQryProductGroup(ThostFtdcProductGroupField pProductGroup, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryProductGroup __temp = RspQryProductGroup_delegate;
            if (__temp != null) __temp(pProductGroup, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryInstrumentOrderCommRate stores handlers for a
        /// ThostFtdcInstrumentOrderCommRateField first argument.
        /// </summary>
        public event RspQryInstrumentOrderCommRate OnRspQryInstrumentOrderCommRate
        {
            add
            {
                RspQryInstrumentOrderCommRate_delegate = (RspQryInstrumentOrderCommRate)System.Delegate.Combine(RspQryInstrumentOrderCommRate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryInstrumentOrderCommRate_delegate = (RspQryInstrumentOrderCommRate)System.Delegate.Remove(RspQryInstrumentOrderCommRate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Hands pInstrumentOrderCommRate to each handler; OnRspQryInstrumentCommissionRate is a
        /// different event with its own record type.
        /// </summary>
        public void raise_OnRspQryInstrumentOrderCommRate(ThostFtdcInstrumentOrderCommRateField pInstrumentOrderCommRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryInstrumentOrderCommRate __temp = RspQryInstrumentOrderCommRate_delegate;
            if (__temp != null) __temp(pInstrumentOrderCommRate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryOptionInstrTradeCost keeps handlers whose first parameter is a
        /// ThostFtdcOptionInstrTradeCostField.
        /// </summary>
        public event RspQryOptionInstrTradeCost OnRspQryOptionInstrTradeCost
        {
            add
            {
                RspQryOptionInstrTradeCost_delegate = (RspQryOptionInstrTradeCost)System.Delegate.Combine(RspQryOptionInstrTradeCost_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryOptionInstrTradeCost_delegate = (RspQryOptionInstrTradeCost)System.Delegate.Remove(RspQryOptionInstrTradeCost_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pOptionInstrTradeCost and the response values unchanged, returning only after all
        /// handlers finish.
        /// </summary>
        public void raise_OnRspQryOptionInstrTradeCost(ThostFtdcOptionInstrTradeCostField pOptionInstrTradeCost, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryOptionInstrTradeCost __temp = RspQryOptionInstrTradeCost_delegate;
            if (__temp != null) __temp(pOptionInstrTradeCost, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryOptionInstrCommRate collects handlers for a ThostFtdcOptionInstrCommRateField
        /// first argument.
        /// </summary>
        public event RspQryOptionInstrCommRate OnRspQryOptionInstrCommRate
        {
            add
            {
                RspQryOptionInstrCommRate_delegate = (RspQryOptionInstrCommRate)System.Delegate.Combine(RspQryOptionInstrCommRate_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryOptionInstrCommRate_delegate = (RspQryOptionInstrCommRate)System.Delegate.Remove(RspQryOptionInstrCommRate_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pOptionInstrCommRate to RspQryOptionInstrCommRate_delegate; a null field means
        /// the call has no effect.
        /// </summary>
        public void raise_OnRspQryOptionInstrCommRate(ThostFtdcOptionInstrCommRateField pOptionInstrCommRate, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryOptionInstrCommRate __temp = RspQryOptionInstrCommRate_delegate;
            if (__temp != null) __temp(pOptionInstrCommRate, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryExecOrder carries a ThostFtdcExecOrderField, the same record type that
        /// OnRtnExecOrder delivers alone.
        /// </summary>
        public event RspQryExecOrder OnRspQryExecOrder
        {
            add
            {
                RspQryExecOrder_delegate = (RspQryExecOrder)System.Delegate.Combine(RspQryExecOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryExecOrder_delegate = (RspQryExecOrder)System.Delegate.Remove(RspQryExecOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls only RspQryExecOrder_delegate; subscribers of OnRtnExecOrder are not reached,
        /// although the record type matches.
        /// </summary>
        public void raise_OnRspQryExecOrder(ThostFtdcExecOrderField pExecOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryExecOrder __temp = RspQryExecOrder_delegate;
            if (__temp != null) __temp(pExecOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryForQuote delivers a ThostFtdcForQuoteField with the response trio, the same
        /// record type that OnRtnForQuoteInsert passes alone.
        /// </summary>
        public event RspQryForQuote OnRspQryForQuote
        {
            add
            {
                RspQryForQuote_delegate = (RspQryForQuote)System.Delegate.Combine(RspQryForQuote_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryForQuote_delegate = (RspQryForQuote)System.Delegate.Remove(RspQryForQuote_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Fires RspQryForQuote_delegate only; OnRtnForQuoteInsert handlers need their own
        /// subscription to see this record type.
        /// </summary>
        public void raise_OnRspQryForQuote(ThostFtdcForQuoteField pForQuote, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryForQuote __temp = RspQryForQuote_delegate;
            if (__temp != null) __temp(pForQuote, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryQuote holds handlers for a ThostFtdcQuoteField, shared as a type with the
        /// one-argument OnRtnQuote.
        /// </summary>
        public event RspQryQuote OnRspQryQuote
        {
            add
            {
                RspQryQuote_delegate = (RspQryQuote)System.Delegate.Combine(RspQryQuote_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryQuote_delegate = (RspQryQuote)System.Delegate.Remove(RspQryQuote_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pQuote and the response trio to RspQryQuote_delegate; nothing is sent to
        /// OnRtnQuote subscribers.
        /// </summary>
        public void raise_OnRspQryQuote(ThostFtdcQuoteField pQuote, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryQuote __temp = RspQryQuote_delegate;
            if (__temp != null) __temp(pQuote, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryOptionSelfClose carries a ThostFtdcOptionSelfCloseField, the record type also
        /// used by OnRtnOptionSelfClose and OnRtnOptionSelfCloseDetail.
        /// </summary>
        public event RspQryOptionSelfClose OnRspQryOptionSelfClose
        {
            add
            {
                RspQryOptionSelfClose_delegate = (RspQryOptionSelfClose)System.Delegate.Combine(RspQryOptionSelfClose_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryOptionSelfClose_delegate = (RspQryOptionSelfClose)System.Delegate.Remove(RspQryOptionSelfClose_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls only RspQryOptionSelfClose_delegate, forwarding pOptionSelfClose and the response
        /// values unchanged.
        /// </summary>
        public void raise_OnRspQryOptionSelfClose(ThostFtdcOptionSelfCloseField pOptionSelfClose, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryOptionSelfClose __temp = RspQryOptionSelfClose_delegate;
            if (__temp != null) __temp(pOptionSelfClose, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryCancelAutoExecOption delivers a ThostFtdcCancelAutoExecOptionField, the type
        /// shared with OnRtnCancelAutoExecOption and OnRtnCancelAutoExecOptionDetail.
        /// </summary>
        public event RspQryCancelAutoExecOption OnRspQryCancelAutoExecOption
        {
            add
            {
                RspQryCancelAutoExecOption_delegate = (RspQryCancelAutoExecOption)System.Delegate.Combine(RspQryCancelAutoExecOption_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryCancelAutoExecOption_delegate = (RspQryCancelAutoExecOption)System.Delegate.Remove(RspQryCancelAutoExecOption_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The parameter is named pOptionSelfClose, but it is a ThostFtdcCancelAutoExecOptionField,
        /// and it reaches RspQryCancelAutoExecOption_delegate handlers unchanged.
        /// </summary>
        public void raise_OnRspQryCancelAutoExecOption(ThostFtdcCancelAutoExecOptionField pOptionSelfClose, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryCancelAutoExecOption __temp = RspQryCancelAutoExecOption_delegate;
            if (__temp != null) __temp(pOptionSelfClose, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryCombAction carries a ThostFtdcCombActionField, the same type OnRtnCombAction
        /// passes alone.
        /// </summary>
        public event RspQryCombAction OnRspQryCombAction
        {
            add
            {
                RspQryCombAction_delegate = (RspQryCombAction)System.Delegate.Combine(RspQryCombAction_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryCombAction_delegate = (RspQryCombAction)System.Delegate.Remove(RspQryCombAction_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Fires RspQryCombAction_delegate only; OnRtnCombAction subscribers are not called from
        /// here.
        /// </summary>
        public void raise_OnRspQryCombAction(ThostFtdcCombActionField pCombAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryCombAction __temp = RspQryCombAction_delegate;
            if (__temp != null) __temp(pCombAction, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryTransferSerial keeps handlers whose first parameter is a
        /// ThostFtdcTransferSerialField.
        /// </summary>
        public event RspQryTransferSerial OnRspQryTransferSerial
        {
            add
            {
                RspQryTransferSerial_delegate = (RspQryTransferSerial)System.Delegate.Combine(RspQryTransferSerial_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryTransferSerial_delegate = (RspQryTransferSerial)System.Delegate.Remove(RspQryTransferSerial_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pTransferSerial with pRspInfo, nRequestID and bIsLast to each subscribed
        /// handler in order.
        /// </summary>
        public void raise_OnRspQryTransferSerial(ThostFtdcTransferSerialField pTransferSerial, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryTransferSerial __temp = RspQryTransferSerial_delegate;
            if (__temp != null) __temp(pTransferSerial, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryAccountregister collects handlers for a ThostFtdcAccountregisterField first
        /// argument; the name is used as it stands.
        /// </summary>
        public event RspQryAccountregister OnRspQryAccountregister
        {
            add
            {
                RspQryAccountregister_delegate = (RspQryAccountregister)System.Delegate.Combine(RspQryAccountregister_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryAccountregister_delegate = (RspQryAccountregister)System.Delegate.Remove(RspQryAccountregister_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pAccountregister and the response trio on; with no subscriber the call returns
        /// immediately.
        /// </summary>
        public void raise_OnRspQryAccountregister(ThostFtdcAccountregisterField pAccountregister, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryAccountregister __temp = RspQryAccountregister_delegate;
            if (__temp != null) __temp(pAccountregister, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspError is the only event here whose handlers receive exactly three values: pRspInfo,
        /// nRequestID and bIsLast, with no leading record.
        /// </summary>
        public event RspError OnRspError
        {
            add
            {
                RspError_delegate = (RspError)System.Delegate.Combine(RspError_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspError_delegate = (RspError)System.Delegate.Remove(RspError_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards the three values unchanged; bIsLast keeps the same one-byte marshaling
        /// attribute as the four-value methods.
        /// </summary>
        public void raise_OnRspError(ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspError __temp = RspError_delegate;
            if (__temp != null) __temp(pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnOrder is a one-argument event: handlers get a ThostFtdcOrderField with no response
        /// info, request id or flag.
        /// </summary>
        public event RtnOrder OnRtnOrder
        {
            add
            {
                RtnOrder_delegate = (RtnOrder)System.Delegate.Combine(RtnOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnOrder_delegate = (RtnOrder)System.Delegate.Remove(RtnOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pOrder alone to RtnOrder_delegate; OnRspQryOrder and OnRspQryHistoryOrder
        /// subscribers are not called.
        /// </summary>
        public void raise_OnRtnOrder(ThostFtdcOrderField pOrder)
        {
            RtnOrder __temp = RtnOrder_delegate;
            if (__temp != null) __temp(pOrder);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnTrade delivers a single ThostFtdcTradeField, the record type the trade query events
        /// pair with the response trio.
        /// </summary>
        public event RtnTrade OnRtnTrade
        {
            add
            {
                RtnTrade_delegate = (RtnTrade)System.Delegate.Combine(RtnTrade_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnTrade_delegate = (RtnTrade)System.Delegate.Remove(RtnTrade_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pTrade to RtnTrade_delegate only; a handler wanting both query and push calls
        /// must subscribe to each event.
        /// </summary>
        public void raise_OnRtnTrade(ThostFtdcTradeField pTrade)
        {
            RtnTrade __temp = RtnTrade_delegate;
            if (__temp != null) __temp(pTrade);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnInstrumentStatus holds handlers taking a single ThostFtdcInstrumentStatusField.
        /// </summary>
        public event RtnInstrumentStatus OnRtnInstrumentStatus
        {
            add
            {
                RtnInstrumentStatus_delegate = (RtnInstrumentStatus)System.Delegate.Combine(RtnInstrumentStatus_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnInstrumentStatus_delegate = (RtnInstrumentStatus)System.Delegate.Remove(RtnInstrumentStatus_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pInstrumentStatus unchanged to each handler in the order they were added.
        /// </summary>
        public void raise_OnRtnInstrumentStatus(ThostFtdcInstrumentStatusField pInstrumentStatus)
        {
            RtnInstrumentStatus __temp = RtnInstrumentStatus_delegate;
            if (__temp != null) __temp(pInstrumentStatus);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnBulletin stores handlers for a single ThostFtdcBulletinField.
        /// </summary>
        public event RtnBulletin OnRtnBulletin
        {
            add
            {
                RtnBulletin_delegate = (RtnBulletin)System.Delegate.Combine(RtnBulletin_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnBulletin_delegate = (RtnBulletin)System.Delegate.Remove(RtnBulletin_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pBulletin; with no subscribers the record is not kept anywhere and later
        /// subscribers never see it.
        /// </summary>
        public void raise_OnRtnBulletin(ThostFtdcBulletinField pBulletin)
        {
            RtnBulletin __temp = RtnBulletin_delegate;
            if (__temp != null) __temp(pBulletin);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnTradingNotice takes a ThostFtdcTradingNoticeInfoField, a different type from the
        /// ThostFtdcTradingNoticeField used by OnRspQryTradingNotice.
        /// </summary>
        public event RtnTradingNotice OnRtnTradingNotice
        {
            add
            {
                RtnTradingNotice_delegate = (RtnTradingNotice)System.Delegate.Combine(RtnTradingNotice_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnTradingNotice_delegate = (RtnTradingNotice)System.Delegate.Remove(RtnTradingNotice_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pTradingNoticeInfo alone to RtnTradingNotice_delegate handlers.
        /// </summary>
        public void raise_OnRtnTradingNotice(ThostFtdcTradingNoticeInfoField pTradingNoticeInfo)
        {
            RtnTradingNotice __temp = RtnTradingNotice_delegate;
            if (__temp != null) __temp(pTradingNoticeInfo);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnErrorConditionalOrder keeps handlers for a single
        /// ThostFtdcErrorConditionalOrderField.
        /// </summary>
        public event RtnErrorConditionalOrder OnRtnErrorConditionalOrder
        {
            add
            {
                RtnErrorConditionalOrder_delegate = (RtnErrorConditionalOrder)System.Delegate.Combine(RtnErrorConditionalOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnErrorConditionalOrder_delegate = (RtnErrorConditionalOrder)System.Delegate.Remove(RtnErrorConditionalOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pErrorConditionalOrder unchanged; an exception from one handler stops the rest
        /// for this call.
        /// </summary>
        public void raise_OnRtnErrorConditionalOrder(ThostFtdcErrorConditionalOrderField pErrorConditionalOrder)
        {
            RtnErrorConditionalOrder __temp = RtnErrorConditionalOrder_delegate;
            if (__temp != null) __temp(pErrorConditionalOrder);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnExecOrder delivers one ThostFtdcExecOrderField, the type OnRspQryExecOrder pairs
        /// with response info.
        /// </summary>
        public event RtnExecOrder OnRtnExecOrder
        {
            add
            {
                RtnExecOrder_delegate = (RtnExecOrder)System.Delegate.Combine(RtnExecOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnExecOrder_delegate = (RtnExecOrder)System.Delegate.Remove(RtnExecOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls only RtnExecOrder_delegate, passing pExecOrder as its sole argument.
        /// </summary>
        public void raise_OnRtnExecOrder(ThostFtdcExecOrderField pExecOrder)
        {
            RtnExecOrder __temp = RtnExecOrder_delegate;
            if (__temp != null) __temp(pExecOrder);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnQuote holds handlers for a single ThostFtdcQuoteField.
        /// </summary>
        public event RtnQuote OnRtnQuote
        {
            add
            {
                RtnQuote_delegate = (RtnQuote)System.Delegate.Combine(RtnQuote_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnQuote_delegate = (RtnQuote)System.Delegate.Remove(RtnQuote_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pQuote to RtnQuote_delegate; subscribers of OnRspQryQuote are not reached.
        /// </summary>
        public void raise_OnRtnQuote(ThostFtdcQuoteField pQuote)
        {
            RtnQuote __temp = RtnQuote_delegate;
            if (__temp != null) __temp(pQuote);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnForQuoteRsp stores handlers taking a single ThostFtdcForQuoteRspField, a different
        /// type from the ThostFtdcForQuoteField events.
        /// </summary>
        public event RtnForQuoteRsp OnRtnForQuoteRsp
        {
            add
            {
                RtnForQuoteRsp_delegate = (RtnForQuoteRsp)System.Delegate.Combine(RtnForQuoteRsp_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnForQuoteRsp_delegate = (RtnForQuoteRsp)System.Delegate.Remove(RtnForQuoteRsp_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pForQuoteRsp on to every subscribed handler, in subscription order.
        /// </summary>
        public void raise_OnRtnForQuoteRsp(ThostFtdcForQuoteRspField pForQuoteRsp)
        {
            RtnForQuoteRsp __temp = RtnForQuoteRsp_delegate;
            if (__temp != null) __temp(pForQuoteRsp);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnCFMMCTradingAccountToken delivers a single ThostFtdcCFMMCTradingAccountTokenField,
        /// the type OnRspQueryCFMMCTradingAccountToken pairs with response info.
        /// </summary>
        public event RtnCFMMCTradingAccountToken OnRtnCFMMCTradingAccountToken
        {
            add
            {
                RtnCFMMCTradingAccountToken_delegate = (RtnCFMMCTradingAccountToken)System.Delegate.Combine(RtnCFMMCTradingAccountToken_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnCFMMCTradingAccountToken_delegate = (RtnCFMMCTradingAccountToken)System.Delegate.Remove(RtnCFMMCTradingAccountToken_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls only RtnCFMMCTradingAccountToken_delegate with pCFMMCTradingAccountToken as its
        /// one argument.
        /// </summary>
        public void raise_OnRtnCFMMCTradingAccountToken(ThostFtdcCFMMCTradingAccountTokenField pCFMMCTradingAccountToken)
        {
            RtnCFMMCTradingAccountToken __temp = RtnCFMMCTradingAccountToken_delegate;
            if (__temp != null) __temp(pCFMMCTradingAccountToken);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnOptionSelfClose holds handlers for a single ThostFtdcOptionSelfCloseField.
        /// </summary>
        public event RtnOptionSelfClose OnRtnOptionSelfClose
        {
            add
            {
                RtnOptionSelfClose_delegate = (RtnOptionSelfClose)System.Delegate.Combine(RtnOptionSelfClose_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnOptionSelfClose_delegate = (RtnOptionSelfClose)System.Delegate.Remove(RtnOptionSelfClose_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pOptionSelfClose to RtnOptionSelfClose_delegate; OnRtnOptionSelfCloseDetail
        /// uses the same type but is a separate event.
        /// </summary>
        public void raise_OnRtnOptionSelfClose(ThostFtdcOptionSelfCloseField pOptionSelfClose)
        {
            RtnOptionSelfClose __temp = RtnOptionSelfClose_delegate;
            if (__temp != null) __temp(pOptionSelfClose);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnOptionSelfCloseDetail takes the same ThostFtdcOptionSelfCloseField as
        /// OnRtnOptionSelfClose, yet keeps its own list in RtnOptionSelfCloseDetail_delegate.
        /// </summary>
        public event RtnOptionSelfCloseDetail OnRtnOptionSelfCloseDetail
        {
            add
            {
                RtnOptionSelfCloseDetail_delegate = (RtnOptionSelfCloseDetail)System.Delegate.Combine(RtnOptionSelfCloseDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnOptionSelfCloseDetail_delegate = (RtnOptionSelfCloseDetail)System.Delegate.Remove(RtnOptionSelfCloseDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Fires only the Detail event's handlers; a handler attached to OnRtnOptionSelfClose is
        /// not called from here.
        /// </summary>
        public void raise_OnRtnOptionSelfCloseDetail(ThostFtdcOptionSelfCloseField pOptionSelfClose)
        {
            RtnOptionSelfCloseDetail __temp = RtnOptionSelfCloseDetail_delegate;
            if (__temp != null) __temp(pOptionSelfClose);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnCancelAutoExecOption holds handlers for a single
        /// ThostFtdcCancelAutoExecOptionField.
        /// </summary>
        public event RtnCancelAutoExecOption OnRtnCancelAutoExecOption
        {
            add
            {
                RtnCancelAutoExecOption_delegate = (RtnCancelAutoExecOption)System.Delegate.Combine(RtnCancelAutoExecOption_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnCancelAutoExecOption_delegate = (RtnCancelAutoExecOption)System.Delegate.Remove(RtnCancelAutoExecOption_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pCancelAutoExecOption to RtnCancelAutoExecOption_delegate only.
        /// </summary>
        public void raise_OnRtnCancelAutoExecOption(ThostFtdcCancelAutoExecOptionField pCancelAutoExecOption)
        {
            RtnCancelAutoExecOption __temp = RtnCancelAutoExecOption_delegate;
            if (__temp != null) __temp(pCancelAutoExecOption);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnCancelAutoExecOptionDetail shares the ThostFtdcCancelAutoExecOptionField type with
        /// OnRtnCancelAutoExecOption but stores handlers separately.
        /// </summary>
        public event RtnCancelAutoExecOptionDetail OnRtnCancelAutoExecOptionDetail
        {
            add
            {
                RtnCancelAutoExecOptionDetail_delegate = (RtnCancelAutoExecOptionDetail)System.Delegate.Combine(RtnCancelAutoExecOptionDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnCancelAutoExecOptionDetail_delegate = (RtnCancelAutoExecOptionDetail)System.Delegate.Remove(RtnCancelAutoExecOptionDetail_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Fires only RtnCancelAutoExecOptionDetail_delegate, so the non-Detail event's handlers
        /// are not reached.
        /// </summary>
        public void raise_OnRtnCancelAutoExecOptionDetail(ThostFtdcCancelAutoExecOptionField pCancelAutoExecOption)
        {
            RtnCancelAutoExecOptionDetail __temp = RtnCancelAutoExecOptionDetail_delegate;
            if (__temp != null) __temp(pCancelAutoExecOption);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnCombAction delivers one ThostFtdcCombActionField to its handlers.
        /// </summary>
        public event RtnCombAction OnRtnCombAction
        {
            add
            {
                RtnCombAction_delegate = (RtnCombAction)System.Delegate.Combine(RtnCombAction_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnCombAction_delegate = (RtnCombAction)System.Delegate.Remove(RtnCombAction_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pCombAction alone; OnRspQryCombAction subscribers are not called from here.
        /// </summary>
        public void raise_OnRtnCombAction(ThostFtdcCombActionField pCombAction)
        {
            RtnCombAction __temp = RtnCombAction_delegate;
            if (__temp != null) __temp(pCombAction);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryContractBank returns to the four-value shape, with a ThostFtdcContractBankField
        /// first.
        /// </summary>
        public event RspQryContractBank OnRspQryContractBank
        {
            add
            {
                RspQryContractBank_delegate = (RspQryContractBank)System.Delegate.Combine(RspQryContractBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryContractBank_delegate = (RspQryContractBank)System.Delegate.Remove(RspQryContractBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pContractBank and the response trio to RspQryContractBank_delegate in
        /// subscription order.
        /// </summary>
        public void raise_OnRspQryContractBank(ThostFtdcContractBankField pContractBank, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryContractBank __temp = RspQryContractBank_delegate;
            if (__temp != null) __temp(pContractBank, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryParkedOrder carries the same ThostFtdcParkedOrderField as OnRspParkedOrderInsert
        /// through its own list.
        /// </summary>
        public event RspQryParkedOrder OnRspQryParkedOrder
        {
            add
            {
                RspQryParkedOrder_delegate = (RspQryParkedOrder)System.Delegate.Combine(RspQryParkedOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryParkedOrder_delegate = (RspQryParkedOrder)System.Delegate.Remove(RspQryParkedOrder_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Fires only RspQryParkedOrder_delegate; OnRspParkedOrderInsert handlers need their own
        /// subscription.
        /// </summary>
        public void raise_OnRspQryParkedOrder(ThostFtdcParkedOrderField pParkedOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryParkedOrder __temp = RspQryParkedOrder_delegate;
            if (__temp != null) __temp(pParkedOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryTradingNotice keeps handlers whose first parameter is a
        /// ThostFtdcTradingNoticeField.
        /// </summary>
        public event RspQryTradingNotice OnRspQryTradingNotice
        {
            add
            {
                RspQryTradingNotice_delegate = (RspQryTradingNotice)System.Delegate.Combine(RspQryTradingNotice_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryTradingNotice_delegate = (RspQryTradingNotice)System.Delegate.Remove(RspQryTradingNotice_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pTradingNotice with the response values; OnRtnTradingNotice handlers are not
        /// involved.
        /// </summary>
        public void raise_OnRspQryTradingNotice(ThostFtdcTradingNoticeField pTradingNotice, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryTradingNotice __temp = RspQryTradingNotice_delegate;
            if (__temp != null) __temp(pTradingNotice, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQryBrokerTradingParams collects handlers for a ThostFtdcBrokerTradingParamsField
        /// first argument.
        /// </summary>
        public event RspQryBrokerTradingParams OnRspQryBrokerTradingParams
        {
            add
            {
                RspQryBrokerTradingParams_delegate = (RspQryBrokerTradingParams)System.Delegate.Combine(RspQryBrokerTradingParams_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQryBrokerTradingParams_delegate = (RspQryBrokerTradingParams)System.Delegate.Remove(RspQryBrokerTradingParams_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pBrokerTradingParams and the response trio on unchanged.
        /// </summary>
        public void raise_OnRspQryBrokerTradingParams(ThostFtdcBrokerTradingParamsField pBrokerTradingParams, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQryBrokerTradingParams __temp = RspQryBrokerTradingParams_delegate;
            if (__temp != null) __temp(pBrokerTradingParams, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQueryCFMMCTradingAccountToken carries a ThostFtdcCFMMCTradingAccountTokenField with
        /// response info, the type OnRtnCFMMCTradingAccountToken passes alone.
        /// </summary>
        public event RspQueryCFMMCTradingAccountToken OnRspQueryCFMMCTradingAccountToken
        {
            add
            {
                RspQueryCFMMCTradingAccountToken_delegate = (RspQueryCFMMCTradingAccountToken)System.Delegate.Combine(RspQueryCFMMCTradingAccountToken_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQueryCFMMCTradingAccountToken_delegate = (RspQueryCFMMCTradingAccountToken)System.Delegate.Remove(RspQueryCFMMCTradingAccountToken_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls RspQueryCFMMCTradingAccountToken_delegate only, forwarding
        /// pQueryCFMMCTradingAccountToken first.
        /// </summary>
        public void raise_OnRspQueryCFMMCTradingAccountToken(ThostFtdcCFMMCTradingAccountTokenField pQueryCFMMCTradingAccountToken, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQueryCFMMCTradingAccountToken __temp = RspQueryCFMMCTradingAccountToken_delegate;
            if (__temp != null) __temp(pQueryCFMMCTradingAccountToken, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnFromBankToFutureByBank is one of several one-argument events carrying a
        /// ThostFtdcRspTransferField, each with a separate handler list.
        /// </summary>
        public event RtnFromBankToFutureByBank OnRtnFromBankToFutureByBank
        {
            add
            {
                RtnFromBankToFutureByBank_delegate = (RtnFromBankToFutureByBank)System.Delegate.Combine(RtnFromBankToFutureByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnFromBankToFutureByBank_delegate = (RtnFromBankToFutureByBank)System.Delegate.Remove(RtnFromBankToFutureByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pRspTransfer to RtnFromBankToFutureByBank_delegate; the other
        /// ThostFtdcRspTransferField events are not raised.
        /// </summary>
        public void raise_OnRtnFromBankToFutureByBank(ThostFtdcRspTransferField pRspTransfer)
        {
            RtnFromBankToFutureByBank __temp = RtnFromBankToFutureByBank_delegate;
            if (__temp != null) __temp(pRspTransfer);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnFromFutureToBankByBank has the same single ThostFtdcRspTransferField argument as
        /// the previous event, but its own field.
        /// </summary>
        public event RtnFromFutureToBankByBank OnRtnFromFutureToBankByBank
        {
            add
            {
                RtnFromFutureToBankByBank_delegate = (RtnFromFutureToBankByBank)System.Delegate.Combine(RtnFromFutureToBankByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnFromFutureToBankByBank_delegate = (RtnFromFutureToBankByBank)System.Delegate.Remove(RtnFromFutureToBankByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pRspTransfer only to this event's handlers, in subscription order.
        /// </summary>
        public void raise_OnRtnFromFutureToBankByBank(ThostFtdcRspTransferField pRspTransfer)
        {
            RtnFromFutureToBankByBank __temp = RtnFromFutureToBankByBank_delegate;
            if (__temp != null) __temp(pRspTransfer);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnRepealFromBankToFutureByBank starts a group of one-argument events that carry a
        /// ThostFtdcRspRepealField.
        /// </summary>
        public event RtnRepealFromBankToFutureByBank OnRtnRepealFromBankToFutureByBank
        {
            add
            {
                RtnRepealFromBankToFutureByBank_delegate = (RtnRepealFromBankToFutureByBank)System.Delegate.Combine(RtnRepealFromBankToFutureByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromBankToFutureByBank_delegate = (RtnRepealFromBankToFutureByBank)System.Delegate.Remove(RtnRepealFromBankToFutureByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pRspRepeal to RtnRepealFromBankToFutureByBank_delegate; with no handler the call
        /// is a no-op.
        /// </summary>
        public void raise_OnRtnRepealFromBankToFutureByBank(ThostFtdcRspRepealField pRspRepeal)
        {
            RtnRepealFromBankToFutureByBank __temp = RtnRepealFromBankToFutureByBank_delegate;
            if (__temp != null) __temp(pRspRepeal);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnRepealFromFutureToBankByBank takes the same ThostFtdcRspRepealField type, stored
        /// through RtnRepealFromFutureToBankByBank_delegate.
        /// </summary>
        public event RtnRepealFromFutureToBankByBank OnRtnRepealFromFutureToBankByBank
        {
            add
            {
                RtnRepealFromFutureToBankByBank_delegate = (RtnRepealFromFutureToBankByBank)System.Delegate.Combine(RtnRepealFromFutureToBankByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromFutureToBankByBank_delegate = (RtnRepealFromFutureToBankByBank)System.Delegate.Remove(RtnRepealFromFutureToBankByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pRspRepeal unchanged; an exception from a handler propagates to the caller.
        /// </summary>
        public void raise_OnRtnRepealFromFutureToBankByBank(ThostFtdcRspRepealField pRspRepeal)
        {
            RtnRepealFromFutureToBankByBank __temp = RtnRepealFromFutureToBankByBank_delegate;
            if (__temp != null) __temp(pRspRepeal);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnFromBankToFutureByFuture carries a single ThostFtdcRspTransferField, like the
        /// ByBank transfer events, in its own list.
        /// </summary>
        public event RtnFromBankToFutureByFuture OnRtnFromBankToFutureByFuture
        {
            add
            {
                RtnFromBankToFutureByFuture_delegate = (RtnFromBankToFutureByFuture)System.Delegate.Combine(RtnFromBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnFromBankToFutureByFuture_delegate = (RtnFromBankToFutureByFuture)System.Delegate.Remove(RtnFromBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Calls only RtnFromBankToFutureByFuture_delegate with pRspTransfer.
        /// </summary>
        public void raise_OnRtnFromBankToFutureByFuture(ThostFtdcRspTransferField pRspTransfer)
        {
            RtnFromBankToFutureByFuture __temp = RtnFromBankToFutureByFuture_delegate;
            if (__temp != null) __temp(pRspTransfer);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnFromFutureToBankByFuture holds handlers for a single ThostFtdcRspTransferField.
        /// </summary>
        public event RtnFromFutureToBankByFuture OnRtnFromFutureToBankByFuture
        {
            add
            {
                RtnFromFutureToBankByFuture_delegate = (RtnFromFutureToBankByFuture)System.Delegate.Combine(RtnFromFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnFromFutureToBankByFuture_delegate = (RtnFromFutureToBankByFuture)System.Delegate.Remove(RtnFromFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pRspTransfer to this event's handlers; the ByBank variants are not raised from
        /// here.
        /// </summary>
        public void raise_OnRtnFromFutureToBankByFuture(ThostFtdcRspTransferField pRspTransfer)
        {
            RtnFromFutureToBankByFuture __temp = RtnFromFutureToBankByFuture_delegate;
            if (__temp != null) __temp(pRspTransfer);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnRepealFromBankToFutureByFutureManual carries a single ThostFtdcRspRepealField
        /// through its own handler list.
        /// </summary>
        public event RtnRepealFromBankToFutureByFutureManual OnRtnRepealFromBankToFutureByFutureManual
        {
            add
            {
                RtnRepealFromBankToFutureByFutureManual_delegate = (RtnRepealFromBankToFutureByFutureManual)System.Delegate.Combine(RtnRepealFromBankToFutureByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromBankToFutureByFutureManual_delegate = (RtnRepealFromBankToFutureByFutureManual)System.Delegate.Remove(RtnRepealFromBankToFutureByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pRspRepeal to RtnRepealFromBankToFutureByFutureManual_delegate only.
        /// </summary>
        public void raise_OnRtnRepealFromBankToFutureByFutureManual(ThostFtdcRspRepealField pRspRepeal)
        {
            RtnRepealFromBankToFutureByFutureManual __temp = RtnRepealFromBankToFutureByFutureManual_delegate;
            if (__temp != null) __temp(pRspRepeal);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnRepealFromFutureToBankByFutureManual takes a ThostFtdcRspRepealField, kept apart
        /// from the other repeal events.
        /// </summary>
        public event RtnRepealFromFutureToBankByFutureManual OnRtnRepealFromFutureToBankByFutureManual
        {
            add
            {
                RtnRepealFromFutureToBankByFutureManual_delegate = (RtnRepealFromFutureToBankByFutureManual)System.Delegate.Combine(RtnRepealFromFutureToBankByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromFutureToBankByFutureManual_delegate = (RtnRepealFromFutureToBankByFutureManual)System.Delegate.Remove(RtnRepealFromFutureToBankByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pRspRepeal on unchanged; handlers run in the order they were added.
        /// </summary>
        public void raise_OnRtnRepealFromFutureToBankByFutureManual(ThostFtdcRspRepealField pRspRepeal)
        {
            RtnRepealFromFutureToBankByFutureManual __temp = RtnRepealFromFutureToBankByFutureManual_delegate;
            if (__temp != null) __temp(pRspRepeal);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnQueryBankBalanceByFuture holds handlers for a single
        /// ThostFtdcNotifyQueryAccountField.
        /// </summary>
        public event RtnQueryBankBalanceByFuture OnRtnQueryBankBalanceByFuture
        {
            add
            {
                RtnQueryBankBalanceByFuture_delegate = (RtnQueryBankBalanceByFuture)System.Delegate.Combine(RtnQueryBankBalanceByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnQueryBankBalanceByFuture_delegate = (RtnQueryBankBalanceByFuture)System.Delegate.Remove(RtnQueryBankBalanceByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pNotifyQueryAccount; nothing is retained when no handler is attached.
        /// </summary>
        public void raise_OnRtnQueryBankBalanceByFuture(ThostFtdcNotifyQueryAccountField pNotifyQueryAccount)
        {
            RtnQueryBankBalanceByFuture __temp = RtnQueryBankBalanceByFuture_delegate;
            if (__temp != null) __temp(pNotifyQueryAccount);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnErrRtnBankToFutureByFuture starts the two-argument shape: a request record followed by
        /// a ThostFtdcRspInfoField, with no request id or flag.
        /// </summary>
        public event ErrRtnBankToFutureByFuture OnErrRtnBankToFutureByFuture
        {
            add
            {
                ErrRtnBankToFutureByFuture_delegate = (ErrRtnBankToFutureByFuture)System.Delegate.Combine(ErrRtnBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnBankToFutureByFuture_delegate = (ErrRtnBankToFutureByFuture)System.Delegate.Remove(ErrRtnBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pReqTransfer and pRspInfo unchanged; the same ThostFtdcReqTransferField type also
        /// reaches OnRspFromBankToFutureByFuture, through a different event.
        /// </summary>
        public void raise_OnErrRtnBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo)
        {
            ErrRtnBankToFutureByFuture __temp = ErrRtnBankToFutureByFuture_delegate;
            if (__temp != null) __temp(pReqTransfer, pRspInfo);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnErrRtnFutureToBankByFuture has the same two-argument shape with a
        /// ThostFtdcReqTransferField, in its own list.
        /// </summary>
        public event ErrRtnFutureToBankByFuture OnErrRtnFutureToBankByFuture
        {
            add
            {
                ErrRtnFutureToBankByFuture_delegate = (ErrRtnFutureToBankByFuture)System.Delegate.Combine(ErrRtnFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnFutureToBankByFuture_delegate = (ErrRtnFutureToBankByFuture)System.Delegate.Remove(ErrRtnFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pReqTransfer and pRspInfo to ErrRtnFutureToBankByFuture_delegate only.
        /// </summary>
        public void raise_OnErrRtnFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo)
        {
            ErrRtnFutureToBankByFuture __temp = ErrRtnFutureToBankByFuture_delegate;
            if (__temp != null) __temp(pReqTransfer, pRspInfo);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnErrRtnRepealBankToFutureByFutureManual takes a ThostFtdcReqRepealField plus response
        /// info.
        /// </summary>
        public event ErrRtnRepealBankToFutureByFutureManual OnErrRtnRepealBankToFutureByFutureManual
        {
            add
            {
                ErrRtnRepealBankToFutureByFutureManual_delegate = (ErrRtnRepealBankToFutureByFutureManual)System.Delegate.Combine(ErrRtnRepealBankToFutureByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnRepealBankToFutureByFutureManual_delegate = (ErrRtnRepealBankToFutureByFutureManual)System.Delegate.Remove(ErrRtnRepealBankToFutureByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pReqRepeal and pRspInfo on; an exception from a handler stops the rest of the
        /// list.
        /// </summary>
        public void raise_OnErrRtnRepealBankToFutureByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo)
        {
            ErrRtnRepealBankToFutureByFutureManual __temp = ErrRtnRepealBankToFutureByFutureManual_delegate;
            if (__temp != null) __temp(pReqRepeal, pRspInfo);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnErrRtnRepealFutureToBankByFutureManual has the same ThostFtdcReqRepealField and
        /// ThostFtdcRspInfoField pair as the previous event, in a separate field.
        /// </summary>
        public event ErrRtnRepealFutureToBankByFutureManual OnErrRtnRepealFutureToBankByFutureManual
        {
            add
            {
                ErrRtnRepealFutureToBankByFutureManual_delegate = (ErrRtnRepealFutureToBankByFutureManual)System.Delegate.Combine(ErrRtnRepealFutureToBankByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnRepealFutureToBankByFutureManual_delegate = (ErrRtnRepealFutureToBankByFutureManual)System.Delegate.Remove(ErrRtnRepealFutureToBankByFutureManual_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards both arguments only to this event's handlers.
        /// </summary>
        public void raise_OnErrRtnRepealFutureToBankByFutureManual(ThostFtdcReqRepealField pReqRepeal, ThostFtdcRspInfoField pRspInfo)
        {
            ErrRtnRepealFutureToBankByFutureManual __temp = ErrRtnRepealFutureToBankByFutureManual_delegate;
            if (__temp != null) __temp(pReqRepeal, pRspInfo);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnErrRtnQueryBankBalanceByFuture takes a ThostFtdcReqQueryAccountField and response
        /// info, the record type also used by OnRspQueryBankAccountMoneyByFuture.
        /// </summary>
        public event ErrRtnQueryBankBalanceByFuture OnErrRtnQueryBankBalanceByFuture
        {
            add
            {
                ErrRtnQueryBankBalanceByFuture_delegate = (ErrRtnQueryBankBalanceByFuture)System.Delegate.Combine(ErrRtnQueryBankBalanceByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                ErrRtnQueryBankBalanceByFuture_delegate = (ErrRtnQueryBankBalanceByFuture)System.Delegate.Remove(ErrRtnQueryBankBalanceByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pReqQueryAccount and pRspInfo to ErrRtnQueryBankBalanceByFuture_delegate; the Rsp
        /// event with the same record type is not raised.
        /// </summary>
        public void raise_OnErrRtnQueryBankBalanceByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo)
        {
            ErrRtnQueryBankBalanceByFuture __temp = ErrRtnQueryBankBalanceByFuture_delegate;
            if (__temp != null) __temp(pReqQueryAccount, pRspInfo);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnRepealFromBankToFutureByFuture is another single ThostFtdcRspRepealField event,
        /// separate from the ByBank and Manual variants.
        /// </summary>
        public event RtnRepealFromBankToFutureByFuture OnRtnRepealFromBankToFutureByFuture
        {
            add
            {
                RtnRepealFromBankToFutureByFuture_delegate = (RtnRepealFromBankToFutureByFuture)System.Delegate.Combine(RtnRepealFromBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromBankToFutureByFuture_delegate = (RtnRepealFromBankToFutureByFuture)System.Delegate.Remove(RtnRepealFromBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pRspRepeal to RtnRepealFromBankToFutureByFuture_delegate only.
        /// </summary>
        public void raise_OnRtnRepealFromBankToFutureByFuture(ThostFtdcRspRepealField pRspRepeal)
        {
            RtnRepealFromBankToFutureByFuture __temp = RtnRepealFromBankToFutureByFuture_delegate;
            if (__temp != null) __temp(pRspRepeal);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnRepealFromFutureToBankByFuture holds handlers for a single ThostFtdcRspRepealField.
        /// </summary>
        public event RtnRepealFromFutureToBankByFuture OnRtnRepealFromFutureToBankByFuture
        {
            add
            {
                RtnRepealFromFutureToBankByFuture_delegate = (RtnRepealFromFutureToBankByFuture)System.Delegate.Combine(RtnRepealFromFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnRepealFromFutureToBankByFuture_delegate = (RtnRepealFromFutureToBankByFuture)System.Delegate.Remove(RtnRepealFromFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pRspRepeal on unchanged, in subscription order on the caller's thread.
        /// </summary>
        public void raise_OnRtnRepealFromFutureToBankByFuture(ThostFtdcRspRepealField pRspRepeal)
        {
            RtnRepealFromFutureToBankByFuture __temp = RtnRepealFromFutureToBankByFuture_delegate;
            if (__temp != null) __temp(pRspRepeal);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspFromBankToFutureByFuture uses the four-value shape with a ThostFtdcReqTransferField
        /// first, the type also seen in OnErrRtnBankToFutureByFuture.
        /// </summary>
        public event RspFromBankToFutureByFuture OnRspFromBankToFutureByFuture
        {
            add
            {
                RspFromBankToFutureByFuture_delegate = (RspFromBankToFutureByFuture)System.Delegate.Combine(RspFromBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspFromBankToFutureByFuture_delegate = (RspFromBankToFutureByFuture)System.Delegate.Remove(RspFromBankToFutureByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pReqTransfer and the response trio; ErrRtn handlers for the same record type
        /// are not called.
        /// </summary>
        public void raise_OnRspFromBankToFutureByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspFromBankToFutureByFuture __temp = RspFromBankToFutureByFuture_delegate;
            if (__temp != null) __temp(pReqTransfer, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspFromFutureToBankByFuture keeps handlers for a ThostFtdcReqTransferField with
        /// response info, request id and flag.
        /// </summary>
        public event RspFromFutureToBankByFuture OnRspFromFutureToBankByFuture
        {
            add
            {
                RspFromFutureToBankByFuture_delegate = (RspFromFutureToBankByFuture)System.Delegate.Combine(RspFromFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspFromFutureToBankByFuture_delegate = (RspFromFutureToBankByFuture)System.Delegate.Remove(RspFromFutureToBankByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes the four values to RspFromFutureToBankByFuture_delegate only.
        /// </summary>
        public void raise_OnRspFromFutureToBankByFuture(ThostFtdcReqTransferField pReqTransfer, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspFromFutureToBankByFuture __temp = RspFromFutureToBankByFuture_delegate;
            if (__temp != null) __temp(pReqTransfer, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQueryBankAccountMoneyByFuture carries a ThostFtdcReqQueryAccountField with the
        /// response trio.
        /// </summary>
        public event RspQueryBankAccountMoneyByFuture OnRspQueryBankAccountMoneyByFuture
        {
            add
            {
                RspQueryBankAccountMoneyByFuture_delegate = (RspQueryBankAccountMoneyByFuture)System.Delegate.Combine(RspQueryBankAccountMoneyByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQueryBankAccountMoneyByFuture_delegate = (RspQueryBankAccountMoneyByFuture)System.Delegate.Remove(RspQueryBankAccountMoneyByFuture_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pReqQueryAccount and the response values; OnErrRtnQueryBankBalanceByFuture is a
        /// separate event.
        /// </summary>
        public void raise_OnRspQueryBankAccountMoneyByFuture(ThostFtdcReqQueryAccountField pReqQueryAccount, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQueryBankAccountMoneyByFuture __temp = RspQueryBankAccountMoneyByFuture_delegate;
            if (__temp != null) __temp(pReqQueryAccount, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnOpenAccountByBank holds handlers for a single ThostFtdcOpenAccountField.
        /// </summary>
        public event RtnOpenAccountByBank OnRtnOpenAccountByBank
        {
            add
            {
                RtnOpenAccountByBank_delegate = (RtnOpenAccountByBank)System.Delegate.Combine(RtnOpenAccountByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnOpenAccountByBank_delegate = (RtnOpenAccountByBank)System.Delegate.Remove(RtnOpenAccountByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pOpenAccount to RtnOpenAccountByBank_delegate, or does nothing if no handler is
        /// attached.
        /// </summary>
        public void raise_OnRtnOpenAccountByBank(ThostFtdcOpenAccountField pOpenAccount)
        {
            RtnOpenAccountByBank __temp = RtnOpenAccountByBank_delegate;
            if (__temp != null) __temp(pOpenAccount);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnCancelAccountByBank holds handlers for a single ThostFtdcCancelAccountField.
        /// </summary>
        public event RtnCancelAccountByBank OnRtnCancelAccountByBank
        {
            add
            {
                RtnCancelAccountByBank_delegate = (RtnCancelAccountByBank)System.Delegate.Combine(RtnCancelAccountByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnCancelAccountByBank_delegate = (RtnCancelAccountByBank)System.Delegate.Remove(RtnCancelAccountByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Forwards pCancelAccount unchanged to each handler.
        /// </summary>
        public void raise_OnRtnCancelAccountByBank(ThostFtdcCancelAccountField pCancelAccount)
        {
            RtnCancelAccountByBank __temp = RtnCancelAccountByBank_delegate;
            if (__temp != null) __temp(pCancelAccount);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRtnChangeAccountByBank holds handlers for a single ThostFtdcChangeAccountField.
        /// </summary>
        public event RtnChangeAccountByBank OnRtnChangeAccountByBank
        {
            add
            {
                RtnChangeAccountByBank_delegate = (RtnChangeAccountByBank)System.Delegate.Combine(RtnChangeAccountByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RtnChangeAccountByBank_delegate = (RtnChangeAccountByBank)System.Delegate.Remove(RtnChangeAccountByBank_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Passes pChangeAccount on; an exception from a handler ends the call before GC.KeepAlive.
        /// </summary>
        public void raise_OnRtnChangeAccountByBank(ThostFtdcChangeAccountField pChangeAccount)
        {
            RtnChangeAccountByBank __temp = RtnChangeAccountByBank_delegate;
            if (__temp != null) __temp(pChangeAccount);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// OnRspQuoteInsert uses the four-value shape with a ThostFtdcInputQuoteField first, kept
        /// in RspQuoteInsert_delegate.
        /// </summary>
        public event RspQuoteInsert OnRspQuoteInsert
        {
            add
            {
                RspQuoteInsert_delegate = (RspQuoteInsert)System.Delegate.Combine(RspQuoteInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQuoteInsert_delegate = (RspQuoteInsert)System.Delegate.Remove(RspQuoteInsert_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The parameter is named pInputOrder, but its type is ThostFtdcInputQuoteField, and it
        /// reaches handlers unchanged along with the response trio.
        /// </summary>
        public void raise_OnRspQuoteInsert(ThostFtdcInputQuoteField pInputOrder, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQuoteInsert __temp = RspQuoteInsert_delegate;
            if (__temp != null) __temp(pInputOrder, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OnRspQuoteAction keeps handlers for a ThostFtdcInputQuoteActionField with the response
        /// trio.
        /// </summary>
        public event RspQuoteAction OnRspQuoteAction
        {
            add
            {
                RspQuoteAction_delegate = (RspQuoteAction)System.Delegate.Combine(RspQuoteAction_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                RspQuoteAction_delegate = (RspQuoteAction)System.Delegate.Remove(RspQuoteAction_delegate, value);
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The parameter is named pInputOrderAction, but its type is
        /// ThostFtdcInputQuoteActionField; all four values are forwarded unchanged.
        /// </summary>
        public void raise_OnRspQuoteAction(ThostFtdcInputQuoteActionField pInputOrderAction, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAs(UnmanagedType.U1)] bool bIsLast)
        {
            RspQuoteAction __temp = RspQuoteAction_delegate;
            if (__temp != null) __temp(pInputOrderAction, pRspInfo, nRequestID, bIsLast);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Dispose split: true, as passed by the public Dispose, leads to Release; false does
        /// nothing here, so a call with false leaves the native side untouched.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit path releases; the event fields are not cleared, so handlers stay
            // attached and the raise_ methods still call them after disposal.
            if (disposing)
            {
                // Release is reached on each Dispose(true) call, so repeated Dispose calls reach
                // it again.
                Release();
            }
        }
        /// <summary>
        /// Public IDisposable entry point; after it returns, the object remains usable as far as
        /// the event members go, since none of them checks for disposal.
        /// </summary>
        public void Dispose()
        {
            // Passing true selects the branch that calls Release.
            Dispose(true);
            // Runs after Release so the runtime skips any finalizer for this object; it has no
            // effect when the type declares none.
            System.GC.SuppressFinalize(this);
            // Keeps this instance reachable until Dispose(true) and SuppressFinalize have both
            // completed.
            System.GC.KeepAlive(this);
        }
        //--------------------------------------- 委托-事件处理器 结束 -------------------------------
        private FrontConnected FrontConnected_delegate;
        /// <summary>
        /// Each _delegate field is the backing store for the event with the same stem: it is null
        /// until the first add, grows through Combine, and returns to null once Remove strips the
        /// last handler; the matching raise_ method reads it once per call.
        /// </summary>
        private FrontDisconnected FrontDisconnected_delegate;
        private FrontConnectError FrontConnectError_delegate;
        /// <summary>
        /// From here, fields back the four-value events whose handlers take a record, a
        /// ThostFtdcRspInfoField, a request id and a bool.
        /// </summary>
        private RspUserLogin RspUserLogin_delegate;
        private RspUserLogout RspUserLogout_delegate;
        private RspAuthenticate RspAuthenticate_delegate;
        private RspUserPasswordUpdate RspUserPasswordUpdate_delegate;
        private RspTradingAccountPasswordUpdate RspTradingAccountPasswordUpdate_delegate;
        private RspOrderInsert RspOrderInsert_delegate;
        private RspParkedOrderInsert RspParkedOrderInsert_delegate;
        private RspOrderAction RspOrderAction_delegate;
        private RspQueryMaxOrderVolume RspQueryMaxOrderVolume_delegate;
        private RspSettlementInfoConfirm RspSettlementInfoConfirm_delegate;
        private RspRemoveParkedOrder RspRemoveParkedOrder_delegate;
        private RspExecOrderInsert RspExecOrderInsert_delegate;
        private RspExecOrderAction RspExecOrderAction_delegate;
        private RspForQuoteInsert RspForQuoteInsert_delegate;
        /// <summary>
        /// RtnForQuoteInsert_delegate sits among the four-value fields but backs a one-argument
        /// event carrying a ThostFtdcForQuoteField.
        /// </summary>
        private RtnForQuoteInsert RtnForQuoteInsert_delegate;
        private RspOptionSelfCloseInsert RspOptionSelfCloseInsert_delegate;
        private RspOptionSelfCloseAction RspOptionSelfCloseAction_delegate;
        private RspCombActionInsert RspCombActionInsert_delegate;
        private RspCancelAutoExecOptionInsert RspCancelAutoExecOptionInsert_delegate;
        private RspCancelAutoExecOptionAction RspCancelAutoExecOptionAction_delegate;
        private RspQryOrder RspQryOrder_delegate;
        private RspQryHistoryOrder RspQryHistoryOrder_delegate;
        private RspQryTrade RspQryTrade_delegate;
        private RspQryHistoryTrade RspQryHistoryTrade_delegate;
        private RspQryInvestorPosition RspQryInvestorPosition_delegate;
        private RspQryTradingAccount RspQryTradingAccount_delegate;
        private RspQryInvestor RspQryInvestor_delegate;
        private RspQryTradingCode RspQryTradingCode_delegate;
        private RspQryInstrumentMarginRate RspQryInstrumentMarginRate_delegate;
        private RspQryInstrumentCommissionRate RspQryInstrumentCommissionRate_delegate;
        private RspQryExchange RspQryExchange_delegate;
        private RspQryProduct RspQryProduct_delegate;
        private RspQryInstrument RspQryInstrument_delegate;
        private RspQryCombInstrument RspQryCombInstrument_delegate;
        private RspQryDepthMarketData RspQryDepthMarketData_delegate;
        private RspQrySettlementInfo RspQrySettlementInfo_delegate;
        private RspQryTransferBank RspQryTransferBank_delegate;
        private RspQryInvestorPositionDetail RspQryInvestorPositionDetail_delegate;
        private RspQryNotice RspQryNotice_delegate;
        private RspQrySettlementInfoConfirm RspQrySettlementInfoConfirm_delegate;
        private RspQryInvestorPositionCombineDetail RspQryInvestorPositionCombineDetail_delegate;
        private RspQryCFMMCTradingAccountKey RspQryCFMMCTradingAccountKey_delegate;
        private RspQryEWarrantOffset RspQryEWarrantOffset_delegate;
        private RspQryInvestorProductGroupMargin RspQryInvestorProductGroupMargin_delegate;
        private RspQryExchangeMarginRate RspQryExchangeMarginRate_delegate;
        private RspQryExchangeRate RspQryExchangeRate_delegate;
        private RspQryProductExchRate RspQryProductExchRate_delegate;
        private RspQryProductGroup RspQryProductGroup_delegate;
        private RspQryInstrumentOrderCommRate RspQryInstrumentOrderCommRate_delegate;
        private RspQryOptionInstrTradeCost RspQryOptionInstrTradeCost_delegate;
        private RspQryOptionInstrCommRate RspQryOptionInstrCommRate_delegate;
        private RspQryExecOrder RspQryExecOrder_delegate;
        private RspQryForQuote RspQryForQuote_delegate;
        private RspQryQuote RspQryQuote_delegate;
        private RspQryOptionSelfClose RspQryOptionSelfClose_delegate;
        private RspQryCancelAutoExecOption RspQryCancelAutoExecOption_delegate;
        private RspQryCombAction RspQryCombAction_delegate;
        private RspQryTransferSerial RspQryTransferSerial_delegate;
        private RspQryAccountregister RspQryAccountregister_delegate;
        /// <summary>
        /// RspError_delegate backs the only three-value event, with no leading record.
        /// </summary>
        private RspError RspError_delegate;
        /// <summary>
        /// From RtnOrder_delegate on, most fields back one-argument events, with RspQryContractBank
        /// through RspQueryCFMMCTradingAccountToken returning to the four-value shape.
        /// </summary>
        private RtnOrder RtnOrder_delegate;
        private RtnTrade RtnTrade_delegate;
        private RtnInstrumentStatus RtnInstrumentStatus_delegate;
        private RtnBulletin RtnBulletin_delegate;
        private RtnTradingNotice RtnTradingNotice_delegate;
        private RtnErrorConditionalOrder RtnErrorConditionalOrder_delegate;
        private RtnExecOrder RtnExecOrder_delegate;
        private RtnQuote RtnQuote_delegate;
        private RtnForQuoteRsp RtnForQuoteRsp_delegate;
        private RtnCFMMCTradingAccountToken RtnCFMMCTradingAccountToken_delegate;
        private RtnOptionSelfClose RtnOptionSelfClose_delegate;
        private RtnOptionSelfCloseDetail RtnOptionSelfCloseDetail_delegate;
        private RtnCancelAutoExecOption RtnCancelAutoExecOption_delegate;
        private RtnCancelAutoExecOptionDetail RtnCancelAutoExecOptionDetail_delegate;
        private RtnCombAction RtnCombAction_delegate;
        private RspQryContractBank RspQryContractBank_delegate;
        private RspQryParkedOrder RspQryParkedOrder_delegate;
        private RspQryTradingNotice RspQryTradingNotice_delegate;
        private RspQryBrokerTradingParams RspQryBrokerTradingParams_delegate;
        private RspQueryCFMMCTradingAccountToken RspQueryCFMMCTradingAccountToken_delegate;
        /// <summary>
        /// RtnFromBankToFutureByBank_delegate through
        /// RtnRepealFromFutureToBankByFutureManual_delegate each back a one-argument event carrying
        /// either a ThostFtdcRspTransferField or a ThostFtdcRspRepealField.
        /// </summary>
        private RtnFromBankToFutureByBank RtnFromBankToFutureByBank_delegate;
        private RtnFromFutureToBankByBank RtnFromFutureToBankByBank_delegate;
        private RtnRepealFromBankToFutureByBank RtnRepealFromBankToFutureByBank_delegate;
        private RtnRepealFromFutureToBankByBank RtnRepealFromFutureToBankByBank_delegate;
        private RtnFromBankToFutureByFuture RtnFromBankToFutureByFuture_delegate;
        private RtnFromFutureToBankByFuture RtnFromFutureToBankByFuture_delegate;
        private RtnRepealFromBankToFutureByFutureManual RtnRepealFromBankToFutureByFutureManual_delegate;
        private RtnRepealFromFutureToBankByFutureManual RtnRepealFromFutureToBankByFutureManual_delegate;
        private RtnQueryBankBalanceByFuture RtnQueryBankBalanceByFuture_delegate;
        /// <summary>
        /// These five fields back the two-argument events, whose handlers get a request record and
        /// a ThostFtdcRspInfoField but no request id or flag.
        /// </summary>
        private ErrRtnBankToFutureByFuture ErrRtnBankToFutureByFuture_delegate;
        private ErrRtnFutureToBankByFuture ErrRtnFutureToBankByFuture_delegate;
        private ErrRtnRepealBankToFutureByFutureManual ErrRtnRepealBankToFutureByFutureManual_delegate;
        private ErrRtnRepealFutureToBankByFutureManual ErrRtnRepealFutureToBankByFutureManual_delegate;
        private ErrRtnQueryBankBalanceByFuture ErrRtnQueryBankBalanceByFuture_delegate;
        private RtnRepealFromBankToFutureByFuture RtnRepealFromBankToFutureByFuture_delegate;
        private RtnRepealFromFutureToBankByFuture RtnRepealFromFutureToBankByFuture_delegate;
        /// <summary>
        /// RspFromBankToFutureByFuture_delegate, RspFromFutureToBankByFuture_delegate and
        /// RspQueryBankAccountMoneyByFuture_delegate return to the four-value shape.
        /// </summary>
        private RspFromBankToFutureByFuture RspFromBankToFutureByFuture_delegate;
        private RspFromFutureToBankByFuture RspFromFutureToBankByFuture_delegate;
        private RspQueryBankAccountMoneyByFuture RspQueryBankAccountMoneyByFuture_delegate;
        private RtnOpenAccountByBank RtnOpenAccountByBank_delegate;
        private RtnCancelAccountByBank RtnCancelAccountByBank_delegate;
        private RtnChangeAccountByBank RtnChangeAccountByBank_delegate;
        /// <summary>
        /// RspQuoteInsert_delegate and RspQuoteAction_delegate back the last two four-value events,
        /// whose records are ThostFtdcInputQuoteField and ThostFtdcInputQuoteActionField.
        /// </summary>
        private RspQuoteInsert RspQuoteInsert_delegate;
        private RspQuoteAction RspQuoteAction_delegate;



    }
}
