/*
 * Exercises the KSFTMDAdapter market-data wrapper through its raise_ methods. Connection, login,
 * error and disconnect events must reach handlers with the same objects, ids and last flags, in
 * call order. Subscription answers and depth ticks are also checked for order. Removing one
 * delegate stops only that delegate, raising without subscribers must not throw, and after native
 * objects are attached under m_pApi and m_pSpi, two Dispose calls leave neither held. Each test
 * uses a fresh adapter.
 */
using System.Collections.Generic;
using PRITANIA;
using Xunit;

namespace Program.Tests.TradingApis
{
    public class KSFTMDAdapterTests
    {
        [Fact]
        public void Native_callbacks_reach_the_subscribed_handlers_with_their_payload_and_flags()
        {
            var md = new KSFTMDAdapter();
            var log = new List<object[]>();
            // Every handler logs its event name and arguments, so the log records both order and
            // payload.
            md.OnFrontConnected += () => log.Add(new object[] { "connected" });
            md.OnRspUserLogin += (login, info, id, last) => log.Add(new object[] { "login", login, info, id, last });
            md.OnRspError += (info, id, last) => log.Add(new object[] { "error", info, id, last });
            md.OnFrontDisconnected += reason => log.Add(new object[] { "disconnected", reason });
            var login = new ThostFtdcRspUserLoginField();
            var refused = new ThostFtdcRspInfoField();
            var error = new ThostFtdcRspInfoField();

            md.raise_OnFrontConnected();
            // Both a refused info and a null info are passed through to the handler as they are.
            md.raise_OnRspUserLogin(login, refused, 1, true);
            md.raise_OnRspUserLogin(login, null, 2, true);
            // Nothing subscribes to OnHeartBeatWarning, so it leaves no entry in the expected log.
            md.raise_OnHeartBeatWarning(30);
            md.raise_OnRspError(error, 3, true);
            md.raise_OnFrontDisconnected(0x1001);

            // Compared entry by entry in order, so any dropped, added or reordered event fails.
            Assert.Equal(new List<object[]>
            {
                new object[] { "connected" },
                new object[] { "login", login, refused, 1, true },
                new object[] { "login", login, null, 2, true },
                new object[] { "error", error, 3, true },
                new object[] { "disconnected", 0x1001 },
            }, log);
        }

        [Fact]
        public void Subscription_answers_and_market_data_ticks_reach_their_handlers_in_order()
        {
            var md = new KSFTMDAdapter();
            var log = new List<object[]>();
            md.OnRspSubMarketData += (instrument, info, id, last) => log.Add(new object[] { "sub", instrument, info, id, last });
            md.OnRtnDepthMarketData += tick => log.Add(new object[] { "tick", tick });
            md.OnRspUnSubMarketData += (instrument, info, id, last) => log.Add(new object[] { "unsub", instrument, info, id, last });
            var first = new ThostFtdcSpecificInstrumentField();
            var second = new ThostFtdcSpecificInstrumentField();
            var tick1 = new ThostFtdcDepthMarketDataField();
            var tick2 = new ThostFtdcDepthMarketDataField();

            // Two answers to the same request id 5, with last set only on the second, as a
            // subscription answered in parts would arrive.
            md.raise_OnRspSubMarketData(first, null, 5, false);
            md.raise_OnRspSubMarketData(second, null, 5, true);
            md.raise_OnRtnDepthMarketData(tick1);
            md.raise_OnRtnDepthMarketData(tick2);
            // The unsubscribe answer carries its own request id, 6, and its last flag is true.
            md.raise_OnRspUnSubMarketData(first, null, 6, true);

            Assert.Equal(new List<object[]>
            {
                new object[] { "sub", first, null, 5, false },
                new object[] { "sub", second, null, 5, true },
                new object[] { "tick", tick1 },
                new object[] { "tick", tick2 },
                new object[] { "unsub", first, null, 6, true },
            }, log);
        }

        [Fact]
        public void An_unsubscribed_handler_no_longer_fires()
        {
            var md = new KSFTMDAdapter();
            int removed = 0, kept = 0;
            RtnDepthMarketData handler = tick => removed++;
            md.OnRtnDepthMarketData += handler;
            md.OnRtnDepthMarketData += tick => kept++;

            md.raise_OnRtnDepthMarketData(new ThostFtdcDepthMarketDataField());
            // Only the second handler is left, so the counts end at removed 1 and kept 2.
            md.OnRtnDepthMarketData -= handler;
            md.raise_OnRtnDepthMarketData(new ThostFtdcDepthMarketDataField());

            Assert.Equal(1, removed);
            Assert.Equal(2, kept);
        }

        [Fact]
        public void Raising_with_no_subscriber_does_nothing()
        {
            var md = new KSFTMDAdapter();

            // Runs three raises with no handlers, and a null result means no exception was thrown.
            var thrown = Record.Exception(() =>
            {
                md.raise_OnFrontConnected();
                md.raise_OnRspSubMarketData(new ThostFtdcSpecificInstrumentField(), null, 1, true);
                md.raise_OnRtnDepthMarketData(new ThostFtdcDepthMarketDataField());
            });

            Assert.Null(thrown);
        }

        [Fact]
        public void Dispose_frees_the_native_objects_and_a_second_Dispose_is_harmless()
        {
            var md = new KSFTMDAdapter();
            // Attaches native objects under the m_pApi and m_pSpi names that the Dispose checks
            // look at.
            NativeSide.Attach<KingstarAPI.CThostFtdcMdApi>(md, "m_pApi");
            NativeSide.Attach<Native.CMdSpi>(md, "m_pSpi");

            md.Dispose();
            // The repeated Dispose must not throw once both objects are released.
            md.Dispose();

            Assert.False(NativeSide.Holds(md, "m_pApi"));
            Assert.False(NativeSide.Holds(md, "m_pSpi"));
        }
    }
}
