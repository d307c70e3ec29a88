/*
 * These tests check PRITANIATraderAdapter without a live native connection. Each test calls the
 * adapter's raise_ methods in place of the native callbacks and records what the subscribed
 * handlers receive. The Dispose test first uses NativeSide to plant zero-filled native blocks in
 * the adapter's private pointer fields, so Dispose has native objects to release.
 */
using System.Collections.Generic;
using PRITANIA;
using Xunit;

namespace Program.Tests.TradingApis
{
    public class PRITANIATraderAdapterTests
    {
        [Fact]
        public void Native_callbacks_reach_the_subscribed_handlers_with_their_payload_and_flags()
        {
            var trader = new PRITANIATraderAdapter();
            // Each handler appends one array: an event tag followed by its arguments. Comparing
            // this single list checks both the payloads and the order in which events fired.
            var log = new List<object[]>();
            trader.OnFrontConnected += () => log.Add(new object[] { "connected" });
            trader.OnRspUserLogin += (login, info, id, last) => log.Add(new object[] { "login", login, info, id, last });
            trader.OnRspOrderInsert += (input, info, id, last) => log.Add(new object[] { "insert", input, info, id, last });
            trader.OnRtnOrder += order => log.Add(new object[] { "order", order });
            trader.OnRtnTrade += trade => log.Add(new object[] { "trade", trade });
            trader.OnRspError += (info, id, last) => log.Add(new object[] { "error", info, id, last });
            trader.OnFrontDisconnected += reason => log.Add(new object[] { "disconnected", reason });
            var login = new ThostFtdcRspUserLoginField();
            var refused = new ThostFtdcRspInfoField();
            var input = new ThostFtdcInputOrderField();
            var order = new ThostFtdcOrderField();
            var trade = new ThostFtdcTradeField();
            var error = new ThostFtdcRspInfoField();

            trader.raise_OnFrontConnected();
            trader.raise_OnRspUserLogin(login, refused, 1, true);
            trader.raise_OnRspUserLogin(login, null, 2, true);
            // No handler is subscribed for the heartbeat warning, so this call must add nothing to
            // the log. The expected list accordingly skips from the second login straight to the
            // insert.
            trader.raise_OnHeartBeatWarning(30);
            trader.raise_OnRspOrderInsert(input, null, 3, true);
            trader.raise_OnRtnOrder(order);
            trader.raise_OnRtnTrade(trade);
            trader.raise_OnRspError(error, 4, false);
            trader.raise_OnFrontDisconnected(0x1001);

            // The expected arrays hold the same instances that were raised. The two login entries
            // differ only in the info object (refused, then null) and the request id.
            Assert.Equal(new List<object[]>
            {
                new object[] { "connected" },
                new object[] { "login", login, refused, 1, true },
                new object[] { "login", login, null, 2, true },
                new object[] { "insert", input, null, 3, true },
                new object[] { "order", order },
                new object[] { "trade", trade },
                new object[] { "error", error, 4, false },
                new object[] { "disconnected", 0x1001 },
            }, log);
        }

        [Fact]
        public void A_query_answered_in_several_parts_arrives_part_by_part_ending_with_bIsLast()
        {
            var trader = new PRITANIATraderAdapter();
            var got = new List<(ThostFtdcInvestorPositionField, int, bool)>();
            trader.OnRspQryInvestorPosition += (position, info, id, last) => got.Add((position, id, last));
            var parts = new[] { new ThostFtdcInvestorPositionField(), new ThostFtdcInvestorPositionField(), new ThostFtdcInvestorPositionField() };

            // With three parts, only i == 2 passes true for the last flag. All parts share request
            // id 7, so a handler can group them by id and stop at the part marked last.
            for (int i = 0; i < parts.Length; i++)
                trader.raise_OnRspQryInvestorPosition(parts[i], null, 7, i == parts.Length - 1);

            Assert.Equal(new[] { (parts[0], 7, false), (parts[1], 7, false), (parts[2], 7, true) }, got);
        }

        [Fact]
        public void An_unsubscribed_handler_no_longer_fires()
        {
            var trader = new PRITANIATraderAdapter();
            int removed = 0, kept = 0;
            // The handler is kept in a typed variable because removal only works with the same
            // delegate instance that was added; a fresh lambda would not match.
            RtnTrade handler = trade => removed++;
            trader.OnRtnTrade += handler;
            trader.OnRtnTrade += trade => kept++;

            trader.raise_OnRtnTrade(new ThostFtdcTradeField());
            trader.OnRtnTrade -= handler;
            trader.raise_OnRtnTrade(new ThostFtdcTradeField());

            // The first raise reaches both handlers and the second reaches only the kept one,
            // giving removed = 1 and kept = 2.
            Assert.Equal(1, removed);
            Assert.Equal(2, kept);
        }

        [Fact]
        public void Raising_with_no_subscriber_does_nothing()
        {
            var trader = new PRITANIATraderAdapter();

            // Record.Exception returns null when the calls throw nothing, so raising an event with
            // no subscriber must be a silent no-op.
            var thrown = Record.Exception(() =>
            {
                trader.raise_OnFrontConnected();
                trader.raise_OnRspUserLogin(new ThostFtdcRspUserLoginField(), null, 1, true);
                trader.raise_OnRtnOrder(new ThostFtdcOrderField());
            });

            Assert.Null(thrown);
        }

        [Fact]
        public void Dispose_frees_the_native_objects_and_a_second_Dispose_is_harmless()
        {
            var trader = new PRITANIATraderAdapter();
            // Each field name must match a private instance field exactly; otherwise the
            // reflection lookup returns null and Attach fails.
            NativeSide.Attach<KingstarAPI.CThostFtdcTraderApi>(trader, "m_pApi");
            NativeSide.Attach<Native.CTraderSpi>(trader, "m_pSpi");
            NativeSide.Attach<KingstarAPI.CKSVocApi>(trader, "voc_Api");

            trader.Dispose();
            trader.Dispose();

            // All three fields must read as null after the second Dispose, which requires Dispose
            // to clear them and to tolerate being called twice.
            Assert.False(NativeSide.Holds(trader, "m_pApi"));
            Assert.False(NativeSide.Holds(trader, "m_pSpi"));
            Assert.False(NativeSide.Holds(trader, "voc_Api"));
        }
    }
}
