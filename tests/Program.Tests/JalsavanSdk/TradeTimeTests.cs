/*
 * Checks TradeTimeServer's session logic against hand-built VarietyInfo sessions, and the market
 * text that TimeZoneMarketInfoService stores per Security. Variety builds rebar's three day spans,
 * plus an optional night span flagged IsNight. At fixes every probe to one day, so only the clock
 * time matters. The service is one shared instance that keeps data between tests, so service tests
 * use Guid-suffixed codes, and packed times come from to_garvitia_time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Flight.Base;
using Jalsavan.Sdk;
using Privotec.Core;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class TradeTimeTests : SdkStaticsTest
    {
        private static VarietyInfo Variety(bool night)
        {
            var list = new List<Flight.Base.TradeTimeSpan>();
            if (night)
            {
                list.Add(new Flight.Base.TradeTimeSpan { StartTime = new TimeSpan(21, 0, 0), EndTime = new TimeSpan(23, 0, 0), IsNight = true });
            }
            list.Add(new Flight.Base.TradeTimeSpan { StartTime = new TimeSpan(9, 0, 0), EndTime = new TimeSpan(10, 15, 0) });
            list.Add(new Flight.Base.TradeTimeSpan { StartTime = new TimeSpan(10, 30, 0), EndTime = new TimeSpan(11, 30, 0) });
            list.Add(new Flight.Base.TradeTimeSpan { StartTime = new TimeSpan(13, 30, 0), EndTime = new TimeSpan(15, 0, 0) });
            return new VarietyInfo { Type = "rb", Market = Exchange_F.SHFE, TradeTimeList = list, IsNightTrading = night };
        }

        /// <summary>
        /// Every probe uses the same fixed day, so results depend only on the hour and minute.
        /// </summary>
        private static DateTime At(int hour, int minute) => new DateTime(2026, 12, 18, hour, minute, 0);

        [Fact]
        public void Trading_and_closed_times_follow_the_variety_sessions()
        {
            var rebar = Variety(night: true);

            Assert.True(TradeTimeServer.IsTradingTime(rebar, At(10, 0)));
            // 20:56 already counts as trading although the night span starts at 21:00, while 12:00
            // falls in the break between the morning and afternoon spans.
            Assert.True(TradeTimeServer.IsTradingTime(rebar, At(20, 56)));
            Assert.False(TradeTimeServer.IsTradingTime(rebar, At(12, 0)));
            // 16:00, after the day close, is closed. 23:30, after the night span, is not reported
            // as closed.
            Assert.True(TradeTimeServer.IsClosedTime(rebar, At(16, 0)));
            Assert.False(TradeTimeServer.IsClosedTime(rebar, At(23, 30)));
        }

        /// <summary>
        /// With 10 minutes passed in, 08:56 is within 10 minutes of the 09:00 open and is not
        /// closed. 08:50 falls outside that window and is closed, and 15:01, one minute after the
        /// close, is closed.
        /// </summary>
        [Theory]
        [InlineData(8, 50, true)]
        [InlineData(8, 56, false)]
        [InlineData(15, 1, true)]
        public void A_day_only_variety_is_closed_outside_its_day_session(int hour, int minute, bool closed)
        {
            Assert.Equal(closed, TradeTimeServer.IsClosedTime(Variety(night: false), At(hour, minute), 10));
        }

        [Fact]
        public void A_variety_without_sessions_is_neither_trading_nor_closed()
        {
            // With no sessions, both checks say false, so IsClosedTime is not the negation of
            // IsTradingTime.
            var empty = new VarietyInfo { Type = "xx" };

            Assert.False(TradeTimeServer.IsTradingTime(empty, At(10, 0)));
            Assert.False(TradeTimeServer.IsClosedTime(empty, At(10, 0)));
        }

        [Fact]
        public void Packed_times_unpack_to_the_minute()
        {
            var time = new DateTime(2026, 12, 18, 21, 35, 0);
            // Packing 21:35 and unpacking it gives back the same minute. The long form reads as
            // the digits yyyyMMddHHmm.
            long packed = JalsavanSdkHelper.to_garvitia_time(time);

            Assert.Equal(time, JalsavanSdkHelper.from_garvitia_time(packed));
            Assert.Equal(202612182135L, JalsavanSdkHelper.from_garvitia_time_with_long(packed));
        }

        [Fact]
        public async Task Saved_market_text_gives_sessions_dates_and_the_market_status()
        {
            var security = new Security(Markets.ShangHaiFutures, "tt" + Guid.NewGuid().ToString("N").Substring(0, 6));
            long open = JalsavanSdkHelper.to_garvitia_time(At(9, 0)), close = JalsavanSdkHelper.to_garvitia_time(At(11, 30));
            long open2 = JalsavanSdkHelper.to_garvitia_time(At(13, 30)), close2 = JalsavanSdkHelper.to_garvitia_time(At(15, 0));
            // timeindex holds packed open and close times in pairs. peraft lists numbers separated
            // by - and ;, where x-300 yields only 300. auctiontime is stored as given.
            var text = $"timeindex={open},{close},{open2},{close2}\nmarkettimezone=-28800\ndaylight=0\ntradedate=20261218\nperaft=100-200;x-300\nnewminute=1\nauctiontime=1797555300";

            var service = TimeZoneMarketInfoService.instance;
            service.SaveData(security, text);

            Assert.Equal("202612180900,202612181130,202612181330,202612181500", service.GetSession(security));
            Assert.Equal(-28800, service.GetTimeZone(security));
            Assert.False(service.GetTimeDayLights(security));
            Assert.Equal("20261218", service.GetTradeDate(security));
            // Only the numeric parts of peraft are kept, each followed by a comma.
            Assert.Equal("100,200,300,", service.GetBeforeAfterSession(security));
            Assert.True(service.IsNewTime(security));
            Assert.Equal("1797555300", service.GetNativeAuctiontimeSession(security));
            // The native getter returns the auction value as stored, while GetAuctiontimeSession
            // gives it as a yyyyMMddHHmm minute.
            Assert.Equal("202612180855", service.GetAuctiontimeSession(security));

            // The status follows the saved timeindex spans: Open inside a span, NoTrading between
            // spans and Closed after the last one.
            Assert.Equal(TradeTimeServer.MarketStatus.Open, await TradeTimeServer.IsTradeTime(security, At(10, 0)));
            Assert.Equal(TradeTimeServer.MarketStatus.NoTrading, await TradeTimeServer.IsTradeTime(security, At(12, 0)));
            Assert.Equal(TradeTimeServer.MarketStatus.Closed, await TradeTimeServer.IsTradeTime(security, At(16, 0)));
        }

        [Fact]
        public void An_empty_session_slot_leaves_the_other_session_times_whole()
        {
            var security = new Security(Markets.ShangHaiFutures, "tz" + Guid.NewGuid().ToString("N").Substring(0, 6));
            long open = JalsavanSdkHelper.to_garvitia_time(new DateTime(2026, 12, 10, 9, 0, 0));

            // A 0 slot does not break parsing. It reads as 190000000000, and the next slot keeps
            // its full time.
            TimeZoneMarketInfoService.instance.SaveData(security, $"timeindex=0,{open}");

            Assert.Equal("190000000000,202612100900", TimeZoneMarketInfoService.instance.GetSession(security));
        }

        [Fact]
        public void A_market_change_drops_the_sessions_and_zones_of_markets_named_by_the_code()
        {
            var guangzhou = new Security(Markets.GuangZhouFutures, "mc" + Guid.NewGuid().ToString("N").Substring(0, 6));
            var dalian = new Security(Markets.DaLianFutures, "mc" + Guid.NewGuid().ToString("N").Substring(0, 6));
            var service = TimeZoneMarketInfoService.instance;
            service.SetSession(guangzhou, "202612180900");
            service.SetSession(dalian, "202612180900");
            service.SetTimeZone(guangzhou, 0);

            // Gu begins GuangZhouFutures but not DaLianFutures, so only the Guangzhou security
            // loses its session and zone. Its zone then reads -28800, the same as a security with
            // nothing saved.
            service.MarketChanged("Gu");

            Assert.Equal(string.Empty, service.GetSession(guangzhou));
            Assert.Equal(-28800, service.GetTimeZone(guangzhou));
            Assert.Equal("202612180900", service.GetSession(dalian));
        }

        [Fact]
        public void A_security_without_saved_text_falls_back_to_beijing_time()
        {
            var security = new Security(Markets.DaLianFutures, "none" + Guid.NewGuid().ToString("N").Substring(0, 6));

            // A security with nothing saved reads -28800 as its zone and an empty session.
            Assert.Equal(-28800, TimeZoneMarketInfoService.instance.GetTimeZone(security));
            Assert.Equal(string.Empty, TimeZoneMarketInfoService.instance.GetSession(security));
        }
    }
}
