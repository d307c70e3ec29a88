/*
 * Exercises the event wiring of three trading-API wrappers: each block creates wrappers in using
 * statements, attaches console-printing lambdas, then calls raise_On* methods with new field
 * objects and chosen info, id and last values, so each printed line reflects the arguments of one
 * raise.
 */
using System;

namespace TradingApiCallbacks
{
    // Subscribes to each wrapper's events, then plays the native side by calling its raise_On* methods.
    internal static class Program
    {
        private static void Main()
        {
            using (var femas = new Femas.FemasTrader())
            {
                femas.OnFrontConnected += () => Console.WriteLine("Femas: front connected");
                // Only whether info is null gets printed, so the null raised below gives "error
                // none" with id 1 and last True.
                femas.OnRspUserLogin += (login, info, id, last) => Console.WriteLine($"Femas: login answer #{id}, error {(info == null ? "none" : "present")}, last {last}");
                femas.OnRtnOrder += order => Console.WriteLine("Femas: order return");
                femas.OnRtnTrade += trade => Console.WriteLine("Femas: trade return");
                femas.raise_OnFrontConnected();
                femas.raise_OnRspUserLogin(new Femas.UstpFtdcRspUserLoginField(), null, 1, true);
                femas.raise_OnRtnOrder(new Femas.UstpFtdcOrderField());
                femas.raise_OnRtnTrade(new Femas.UstpFtdcTradeField());
            }

            using (var trader = new PRITANIA.PRITANIATraderAdapter())
            using (var md = new PRITANIA.KSFTMDAdapter())
            {
                trader.OnRspOrderInsert += (input, info, id, last) => Console.WriteLine($"PRITANIA: order insert answer #{id}, error {(info == null ? "none" : "present")}");
                trader.OnRspQryInvestorPosition += (position, info, id, last) => Console.WriteLine($"PRITANIA: position part, last {last}");
                md.OnRtnDepthMarketData += tick => Console.WriteLine("PRITANIA: market-data tick");
                // A non-null info makes this handler print "error present", unlike the null given
                // for the login.
                trader.raise_OnRspOrderInsert(new PRITANIA.ThostFtdcInputOrderField(), new PRITANIA.ThostFtdcRspInfoField(), 2, true);
                // Both raises carry request id 3; only the second passes last as true, so the
                // lines read last False, then last True.
                trader.raise_OnRspQryInvestorPosition(new PRITANIA.ThostFtdcInvestorPositionField(), null, 3, false);
                trader.raise_OnRspQryInvestorPosition(new PRITANIA.ThostFtdcInvestorPositionField(), null, 3, true);
                md.raise_OnRtnDepthMarketData(new PRITANIA.ThostFtdcDepthMarketDataField());
            }

            using (var welro = new WelroRix.DalviDexTrader())
            {
                // Kept in a local so the same delegate can be removed later; a second lambda
                // written at the removal would not match. The :X format prints 0x1001 as "reason
                // 0x1001".
                WelroRix.FrontDisconnected onDisconnected = reason => Console.WriteLine($"WelroRix: front disconnected, reason 0x{reason:X}");
                welro.OnFrontDisconnected += onDisconnected;
                welro.OnRspError += (info, id, last) => Console.WriteLine($"WelroRix: error answer #{id}");
                welro.raise_OnRspError(new WelroRix.ThostFtdcRspInfoField(), 4, true);
                welro.raise_OnFrontDisconnected(0x1001);
                welro.OnFrontDisconnected -= onDisconnected;
                // The only handler this code attached to the event was removed just above, so none
                // of these lambdas receives 0x1002.
                welro.raise_OnFrontDisconnected(0x1002);
            }
        }
    }
}
