/*
 * Drives the quote/trade hub only through ConsoleEvents.InvokeFutureHelper. Register and cancel
 * commands attach and remove callbacks, and FutureOrderHelper's string parsers feed those
 * callbacks. Outgoing messages are checked in ApiController's shared SentMessages list. Init runs
 * once per process through a static Lazy, because xUnit builds a new class instance for each test.
 * Tests that change FlightCache statics or register callbacks undo this in finally, because every
 * test in the collection shares that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flight.API;
using Jalsavan.Sdk;
using Privotec.Sdk.FuturePro;
using Product.Base;
using Xunit;
using CommandMessageType = Privotec.Sdk.FuturePro.CommandMessageType;

namespace Program.Tests.ProductBase
{
    /// <summary>
    /// Job 6: the quote/trade message hub. Other modules reach the trade side through
    /// ConsoleEvents.FutureHelper; QuoteTradeMessageCenter.Init hooks it up, registered callbacks get
    /// what FutureOrderHelper parses from the trade module's strings, and messages go to the trade
    /// module through ApiController.
    /// </summary>
    [Collection("JalsavanSdk statics")]
    public class QuoteTradeMessageHubTests
    {
        /// <summary>
        /// A static Lazy runs Init once no matter how many test instances are created.
        /// </summary>
        private static readonly Lazy<bool> _init = new Lazy<bool>(() =>
        {
            QuoteTradeMessageCenter.Instance.Init();
            return true;
        });

        public QuoteTradeMessageHubTests()
        {
            // The constructor runs before each test, so the first test to start triggers Init.
            _ = _init.Value;
        }

        /// <summary>
        /// Scans the shared sent-message list under a lock on the list itself and matches both the
        /// message type and the exact text.
        /// </summary>
        private static bool Sent(MsgType type, string message)
        {
            lock (ApiController.Instance.SentMessages)
            {
                return ApiController.Instance.SentMessages.Any(m => m.Key == type && m.Value == message);
            }
        }

        /// <summary>
        /// Registers or cancels a callback. The action goes in as a plain object, and cancelling
        /// needs the same delegate instance that was registered.
        /// </summary>
        private static void Command(FutureCommandType type, EventTypes eventType, object action)
        {
            ConsoleEvents.InvokeFutureHelper(new FutureHelperCommandArg { CommandType = type, EventType = eventType, EventAction = action });
        }

        /// <summary>
        /// Sends a hub message. Which arguments the hub uses, and how many, depends on the message
        /// type, as the last test shows.
        /// </summary>
        private static void Message(CommandMessageType type, params object[] args)
        {
            ConsoleEvents.InvokeFutureHelper(new FutureHelperCommandArg { CommandType = FutureCommandType.SendMessage, MessageType = type, MessageArg = args });
        }

        [Fact]
        public void RegisteredPositionCallbackGetsParsedPositionsUntilCancelled()
        {
            var received = new List<List<FuturePosition>>();
            Action<List<FuturePosition>> callback = list => received.Add(list);
            Command(FutureCommandType.RegitEvent, EventTypes.RecievePosition, callback);

            // Rows are split on commas and fields on pipes, in the order
            // code|volume|side|cost|floating profit|IsMoNi|settlement flag|market|margin. The
            // "bad|row" row has only two fields and is dropped, so one call delivers 2 positions.
            FutureOrderHelper.RecivePosition("rb2505|3|多|3520.5|150|False|True|SHFE|10560,bad|row,ag2506|1|空|7800|-20|True|False|SHFE|1200");

            // A whole message reaches the callback as one list in one call.
            var positions = Assert.Single(received);
            Assert.Equal(2, positions.Count);
            Assert.Equal("rb2505", positions[0].Code);
            Assert.Equal(3, positions[0].Volumn);
            Assert.Equal("多", positions[0].PosSide);
            Assert.Equal(3520.5, positions[0].Cost);
            Assert.Equal(150, positions[0].ProfitFloat);
            Assert.False(positions[0].IsMoNi);
            Assert.True(positions[0].UseSettlementPrice);
            Assert.Equal("SHFE", positions[0].Market);
            Assert.Equal(10560, positions[0].Margin);
            Assert.True(positions[1].IsMoNi);
            Assert.Equal(-20, positions[1].ProfitFloat);

            // After the cancel, the same callback must not be called again, so received still has
            // one entry.
            Command(FutureCommandType.CancelEvent, EventTypes.RecievePosition, callback);
            FutureOrderHelper.RecivePosition("rb2505|3|多|3520.5|150|False|True|SHFE|10560");
            Assert.Single(received);
        }

        [Fact]
        public void OpenOrdersReachTheRegisteredCallbackAndARegistrationWithoutCallbackIsIgnored()
        {
            // A registration with a null action must neither throw nor disturb the real callback
            // registered next.
            Command(FutureCommandType.RegitEvent, EventTypes.RecieveOpenOrders, null);
            var received = new List<List<FutureRestingOrder>>();
            Action<List<FutureRestingOrder>> callback = list => received.Add(list);
            Command(FutureCommandType.RegitEvent, EventTypes.RecieveOpenOrders, callback);
            try
            {
                // The first row reads code|volume|direction|open or close|price|IsMoNi. The second
                // row has only four fields and is dropped, leaving a single order.
                FutureOrderHelper.ReciveOpenOrder("rb2505|2|买|开|3500|False,rb2505|2|买|开");
                var orders = Assert.Single(Assert.Single(received));
                Assert.Equal(("rb2505", "2", "买", "开", 3500d, false), (orders.Code, orders.Volumn, orders.Direction, orders.PosSide, orders.Price, orders.IsMoNi));

                // The trade module's empty answer (as on going offline) clears the orders.
                FutureOrderHelper.ReciveOpenOrder("");
                // The empty string still calls back, as a second call with an empty list.
                Assert.Empty(received[1]);
            }
            finally
            {
                Command(FutureCommandType.CancelEvent, EventTypes.RecieveOpenOrders, callback);
            }
        }

        [Fact]
        public void StopAndConditionOrdersArePassedOnOnlyWhenTheTradeSideSupportsThem()
        {
            var stops = new List<List<FutureStopOrder>>();
            var conditions = new List<List<FuturesConditionOrder>>();
            var sets = new List<FuturesConditionOrder>();
            Action<List<FutureStopOrder>> onStop = list => stops.Add(list);
            Action<List<FuturesConditionOrder>> onCondition = list => conditions.Add(list);
            Action<FuturesConditionOrder> onSet = order => sets.Add(order);
            Command(FutureCommandType.RegitEvent, EventTypes.RecieveStopOrder, onStop);
            Command(FutureCommandType.RegitEvent, EventTypes.LoadConditionLine, onCondition);
            Command(FutureCommandType.RegitEvent, EventTypes.ConditionLineSet, onSet);
            // The three FlightCache statics are saved as a tuple and put back in finally, because
            // other tests read them.
            var saved = (FlightCache.EnableStop, FlightCache.EnableCondition, FlightCache.flightState);
            try
            {
                const string condition = "rb2505|1|2|3|4|5|6|7|8|9|10|11";
                FlightCache.EnableStop = false;
                FlightCache.EnableCondition = true;
                FlightCache.flightState = FlightState.Online;
                FutureOrderHelper.ReciveStopOrder("rb2505|1|3400|3600");
                FutureOrderHelper.ReciveConditionOrder(condition);
                Assert.Empty(stops);
                Assert.Empty(conditions);

                // Going offline forces an empty stop list through even without stop support.
                FutureOrderHelper.ReciveStopOrder("", true);
                Assert.Empty(Assert.Single(stops));

                FlightCache.EnableStop = true;
                FlightCache.flightState = FlightState.Prepared;
                // Two rows of four fields give two stop orders in their original order, in the
                // second call.
                FutureOrderHelper.ReciveStopOrder("rb2505|1|3400|3600,ag2506|2|7000|8000");
                Assert.Equal(new[] { "rb2505", "ag2506" }, stops[1].Select(r => r.Code));

                // The "too|short" row is dropped, so the single call carries only the rb2505
                // order.
                FutureOrderHelper.ReciveConditionOrder(condition + ",too|short");
                Assert.Equal("rb2505", Assert.Single(Assert.Single(conditions)).Code);

                // "CLEAR" does not reach onSet, while the full condition string does, so sets ends
                // with one order.
                FutureOrderHelper.ReciveConditionSet("CLEAR");
                FutureOrderHelper.ReciveConditionSet(condition);
                Assert.Equal("rb2505", Assert.Single(sets).Code);
            }
            finally
            {
                (FlightCache.EnableStop, FlightCache.EnableCondition, FlightCache.flightState) = saved;
                // Every callback is cancelled so that later tests' parser calls do not reach this
                // test's lists.
                Command(FutureCommandType.CancelEvent, EventTypes.RecieveStopOrder, onStop);
                Command(FutureCommandType.CancelEvent, EventTypes.LoadConditionLine, onCondition);
                Command(FutureCommandType.CancelEvent, EventTypes.ConditionLineSet, onSet);
            }
        }

        [Fact]
        public void MessagesReachTheTradeModuleOnlyWithTheExpectedArguments()
        {
            // Only flightState changes here, so only it is restored.
            var saved = FlightCache.flightState;
            try
            {
                // ShowTradeClearAccount sends its first argument as the WM_CLEAR_ACCOUNT message.
                // Each test uses its own text so that it cannot match messages other tests left in
                // the shared list.
                Message(CommandMessageType.ShowTradeClearAccount, "hub-clear-1");
                Assert.True(Sent(MsgType.WM_CLEAR_ACCOUNT, "hub-clear-1"));

                // With a second argument added, no OP_INFORMATION_ALERT carrying that text is
                // sent.
                Message(CommandMessageType.SendFutureAlert, "hub-alert-1", "extra");
                Assert.False(Sent(MsgType.OP_INFORMATION_ALERT, "hub-alert-1"));

                // The lock state text passes through unchanged as the PerformanceUpdateTredeLock
                // message.
                Message(CommandMessageType.NoticeTradeLockState, "True");
                Assert.True(Sent(MsgType.PerformanceUpdateTredeLock, "True"));

                // A position request goes out (as the trade code) only once the trade side is ready.
                FlightCache.flightState = FlightState.LoginSuccess;
                // In state LoginSuccess the request for "hubpos1" is held back.
                Message(CommandMessageType.ShowFutureHasGet, "ShangHaiFutures", "hubpos1");
                Assert.False(Sent(MsgType.RequestFuturePosition, "hubpos1"));
                FlightCache.flightState = FlightState.Prepared;
                // In state Prepared the second argument goes out as the RequestFuturePosition
                // message.
                Message(CommandMessageType.ShowFutureHasGet, "ShangHaiFutures", "hubpos2");
                Assert.True(Sent(MsgType.RequestFuturePosition, "hubpos2"));
                // Quitting sends the same message type with a prefix, so "hubpos2" goes out as
                // "remove_hubpos2".
                Message(CommandMessageType.ShowFutureHasQuit, "ShangHaiFutures", "hubpos2");
                Assert.True(Sent(MsgType.RequestFuturePosition, "remove_hubpos2"));
            }
            finally
            {
                FlightCache.flightState = saved;
            }
        }
    }
}
