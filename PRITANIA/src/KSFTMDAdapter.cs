/*
 * Exposes native market-data API callbacks as .NET events and holds raw pointers to a native
 * KingstarAPI.CThostFtdcMdApi and a Native.CMdSpi. Each callback kind has a private delegate
 * field, an event whose add and remove accessors combine handlers into that field, and a public
 * raise_ method that invokes the stored handlers with the callback's arguments. Dispose(true)
 * reaches Release through ReleaseResources, and SuppressFinalize then stops the garbage collector
 * from finalizing the adapter.
 */
using System;
using System.Runtime.InteropServices;
using KingstarAPI;

namespace PRITANIA
{
    // C# adapter for CThostFtdcMdApi
    public unsafe partial class KSFTMDAdapter : System.IDisposable
    {
        private KingstarAPI.CThostFtdcMdApi* m_pApi;				//指向CThostFtdcMdApi的指针
        /// <summary>
        /// Raw pointer to the native CMdSpi object; it is not garbage-collected, so its lifetime is
        /// managed outside the GC.
        /// </summary>
        private unsafe Native.CMdSpi* m_pSpi;
        /// <summary>
        /// The accessors write a private field, so subscribers can only add or remove handlers;
        /// only the matching raise_ method invokes them.
        /// </summary>
        public event FrontConnected OnFrontConnected
        {
            add
            {
                // Delegate.Combine with a null field returns the new handler itself, so the first
                // subscription needs no special case. Later handlers are appended and run in the
                // order they were added.
                OnFrontConnected_delegate = (FrontConnected)System.Delegate.Combine(OnFrontConnected_delegate, value);
                // GC.KeepAlive(this) keeps the adapter reachable until this point, so the
                // collector cannot treat it as dead earlier in the accessor while native pointers
                // are held.
                System.GC.KeepAlive(this);
            }
            remove
            {
                // Delegate.Remove drops the last matching occurrence of the handler. Removing the
                // only remaining handler leaves the field null, and removing a handler that was
                // never added leaves the field unchanged.
                OnFrontConnected_delegate = (FrontConnected)System.Delegate.Remove(OnFrontConnected_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// This is the single dispatch point for the connected callback. Handlers run synchronously
        /// on the calling thread, and an exception from one handler stops the handlers after it.
        /// </summary>
        public void raise_OnFrontConnected()
        {
            // The field is null when there are no subscribers or after the last one is removed, so
            // invoking it without this check would throw NullReferenceException.
            if (OnFrontConnected_delegate != null)
            {
                this.OnFrontConnected_delegate();
            }
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Backing store for the event. It holds the combined multicast delegate, or null.
        /// </summary>
        private FrontConnected OnFrontConnected_delegate;
        public event FrontDisconnected OnFrontDisconnected
        {
            add
            {
                OnFrontDisconnected_delegate = (FrontDisconnected)System.Delegate.Combine(OnFrontDisconnected_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnFrontDisconnected_delegate = (FrontDisconnected)System.Delegate.Remove(OnFrontDisconnected_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The reason code is passed to every handler unchanged; this method does not interpret it.
        /// </summary>
        public void raise_OnFrontDisconnected(int nReason)
        {
            if (OnFrontDisconnected_delegate != null)
            {
                this.OnFrontDisconnected_delegate(nReason);
            }
            System.GC.KeepAlive(this);
        }

        private FrontDisconnected OnFrontDisconnected_delegate;
        public event HeartBeatWarning OnHeartBeatWarning
        {
            add
            {
                OnHeartBeatWarning_delegate = (HeartBeatWarning)System.Delegate.Combine(OnHeartBeatWarning_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnHeartBeatWarning_delegate = (HeartBeatWarning)System.Delegate.Remove(OnHeartBeatWarning_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same pattern as above: nTimeLapse goes to each subscribed handler as-is.
        /// </summary>
        public void raise_OnHeartBeatWarning(int nTimeLapse)
        {
            if (OnHeartBeatWarning_delegate != null)
            {
                this.OnHeartBeatWarning_delegate(nTimeLapse);
            }
            System.GC.KeepAlive(this);
        }

        private HeartBeatWarning OnHeartBeatWarning_delegate;
        public event RspUserLogin OnRspUserLogin
        {
            add
            {
                OnRspUserLogin_delegate = (RspUserLogin)System.Delegate.Combine(OnRspUserLogin_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnRspUserLogin_delegate = (RspUserLogin)System.Delegate.Remove(OnRspUserLogin_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// MarshalAs U1 marshals the bool as a single byte when the method is reached through
        /// interop, rather than the default four-byte form.
        /// </summary>
        public void raise_OnRspUserLogin(ThostFtdcRspUserLoginField pRspUserLogin, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAsAttribute(UnmanagedType.U1)]bool bIsLast)
        {
            if (OnRspUserLogin_delegate != null)
            {
                // The field objects and the request ID are handed straight to the handlers, so
                // every subscriber receives the same instances.
                this.OnRspUserLogin_delegate(pRspUserLogin, pRspInfo, nRequestID, bIsLast);
            }
            System.GC.KeepAlive(this);
        }

        private RspUserLogin OnRspUserLogin_delegate;
        public event RspUserLogout OnRspUserLogout
        {
            add
            {
                OnRspUserLogout_delegate = (RspUserLogout)System.Delegate.Combine(OnRspUserLogout_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnRspUserLogout_delegate = (RspUserLogout)System.Delegate.Remove(OnRspUserLogout_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        public void raise_OnRspUserLogout(ThostFtdcUserLogoutField pUserLogout, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAsAttribute(UnmanagedType.U1)]bool bIsLast)
        {
            if (OnRspUserLogout_delegate != null)
            {
                this.OnRspUserLogout_delegate(pUserLogout, pRspInfo, nRequestID, bIsLast);
            }
            System.GC.KeepAlive(this);
        }

        private RspUserLogout OnRspUserLogout_delegate;
        public event RspError OnRspError
        {
            add
            {
                OnRspError_delegate = (RspError)System.Delegate.Combine(OnRspError_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnRspError_delegate = (RspError)System.Delegate.Remove(OnRspError_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Error responses carry only the status object, the request ID and the last-item flag,
        /// with no payload object.
        /// </summary>
        public void raise_OnRspError(ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAsAttribute(UnmanagedType.U1)]bool bIsLast)
        {
            if (OnRspError_delegate != null)
            {
                this.OnRspError_delegate(pRspInfo, nRequestID, bIsLast);
            }
            System.GC.KeepAlive(this);
        }

        private RspError OnRspError_delegate;
        public event RspSubMarketData OnRspSubMarketData
        {
            add
            {
                OnRspSubMarketData_delegate = (RspSubMarketData)System.Delegate.Combine(OnRspSubMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnRspSubMarketData_delegate = (RspSubMarketData)System.Delegate.Remove(OnRspSubMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Subscription and unsubscription responses both deliver a
        /// ThostFtdcSpecificInstrumentField alongside the status object.
        /// </summary>
        public void raise_OnRspSubMarketData(ThostFtdcSpecificInstrumentField pSpecificInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAsAttribute(UnmanagedType.U1)]bool bIsLast)
        {
            if (OnRspSubMarketData_delegate != null)
            {
                this.OnRspSubMarketData_delegate(pSpecificInstrument, pRspInfo, nRequestID, bIsLast);
            }
            System.GC.KeepAlive(this);
        }

        private RspSubMarketData OnRspSubMarketData_delegate;
        public event RspUnSubMarketData OnRspUnSubMarketData
        {
            add
            {
                OnRspUnSubMarketData_delegate = (RspUnSubMarketData)System.Delegate.Combine(OnRspUnSubMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnRspUnSubMarketData_delegate = (RspUnSubMarketData)System.Delegate.Remove(OnRspUnSubMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        public void raise_OnRspUnSubMarketData(ThostFtdcSpecificInstrumentField pSpecificInstrument, ThostFtdcRspInfoField pRspInfo, int nRequestID, [MarshalAsAttribute(UnmanagedType.U1)]bool bIsLast)
        {
            if (OnRspUnSubMarketData_delegate != null)
            {
                this.OnRspUnSubMarketData_delegate(pSpecificInstrument, pRspInfo, nRequestID, bIsLast);
            }
            System.GC.KeepAlive(this);
        }

        private RspUnSubMarketData OnRspUnSubMarketData_delegate;
        public event RtnDepthMarketData OnRtnDepthMarketData
        {
            add
            {
                OnRtnDepthMarketData_delegate = (RtnDepthMarketData)System.Delegate.Combine(OnRtnDepthMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
            remove
            {
                OnRtnDepthMarketData_delegate = (RtnDepthMarketData)System.Delegate.Remove(OnRtnDepthMarketData_delegate, value);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Unlike the Rsp callbacks, market data pushes carry only the data object, with no request
        /// ID, status or last-item flag.
        /// </summary>
        public void raise_OnRtnDepthMarketData(ThostFtdcDepthMarketDataField pDepthMarketData)
        {
            if (OnRtnDepthMarketData_delegate != null)
            {
                this.OnRtnDepthMarketData_delegate(pDepthMarketData);
            }
            System.GC.KeepAlive(this);
        }

        private RtnDepthMarketData OnRtnDepthMarketData_delegate;
        /// <summary>
        /// Isolates the Release call so Dispose(bool) has one place to free native resources.
        /// </summary>
        private void ReleaseResources()
        {
            this.Release();
        }

        /// <summary>
        /// Release runs only when disposing is true. A call with false does nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            // Passing true is what makes Release run.
            this.Dispose(true);
            // Marks the object as already cleaned up so the finalizer, if any, is not queued for
            // it.
            System.GC.SuppressFinalize(this);
            // Keeps the instance reachable until Dispose has fully returned.
            System.GC.KeepAlive(this);
        }
    }
}
