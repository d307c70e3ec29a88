/*
 * Answers trading-session questions for futures and securities. GetTradeTimeFromQuote reads a
 * cached session string, fetches and caches today's time info from the data center when none is
 * cached, and parses the string into start/stop spans. The Code_F overloads first map the exchange
 * to a market and build a Security. IsOnStartTime, GetOpenTime, GetCloseTime and IsTradeTime work
 * on those spans. IsNoTrading and IsOpenTime use fixed clock times, while IsTradingTime and
 * IsClosedTime use a VarietyInfo's TradeTimeList; overloads without a time use
 * DateTimeService.ServerTime.
 */
using Flight.Base;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
	public class TradeTimeServer
	{
		public enum MarketStatus
		{
			Open,
			NoTrading,
			Closed
		}

		public static async System.Threading.Tasks.Task<bool> IsOnStartTime(Code_F code,TimeSpan time)
		{
			TradeTimeSpanCollection tradeTimes = await GetTradeTimeFromQuote(code).ConfigureAwait(false);
			if (tradeTimes == null)
			{
				return false;
			}
			// Midnight is never treated as a session start. Otherwise only an exact match on hour,
			// minute and second with some span's start counts.
			if (time.Hours == 0 && time.Minutes == 0 && time.Seconds == 0)
			{
				return false;
			}
			foreach (Privotec.Core.TradeTimeSpan item in (List<Privotec.Core.TradeTimeSpan>)tradeTimes)
			{
				TimeSpan timeSpan = new TimeSpan(item.start.Hour, item.start.Minute, item.start.Second);
				if (time == timeSpan)
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsNoTrading(Exchange_F exchange, DateTime time)
		{
			// A time whose hour is outside 10 to 13 is never in a break, which bounds the checks
			// below.
			if (time.Hour < 10 || time.Hour > 13)
			{
				return false;
			}
			// SH, SZ and CFFEX have one break, 11:30 to 13:00. The four listed commodity exchanges
			// break at 10:15 to 10:30 and at 11:30 to 13:30. Other exchanges give false, and all
			// bounds are inclusive.
			if (exchange == Exchange_F.SH_F || exchange == Exchange_F.SZ_F || exchange == Exchange_F.CFFEX_F)
			{
				if (time.TimeOfDay >= new TimeSpan(11, 30, 0) && time.TimeOfDay <= new TimeSpan(13, 0, 0))
				{
					return true;
				}
			}
			else if (exchange == Exchange_F.SHFE_F || exchange == Exchange_F.DCE_F || exchange == Exchange_F.CZCE_F || exchange == Exchange_F.INE_F)
			{
				if (time.TimeOfDay >= new TimeSpan(10, 15, 0) && time.TimeOfDay <= new TimeSpan(10, 30, 0))
				{
					return true;
				}
				if (time.TimeOfDay >= new TimeSpan(11, 30, 0) && time.TimeOfDay <= new TimeSpan(13, 30, 0))
				{
					return true;
				}
			}
			return false;
		}

		public static async System.Threading.Tasks.Task<DateTime> GetOpenTime(Code_F code)
		{
			TradeTimeSpanCollection tradeTimes = await GetTradeTimeFromQuote(code).ConfigureAwait(false);
			if (tradeTimes == null || tradeTimes.Count == 0)
			{
				// MinValue signals that there is no session data. GetCloseTime uses MaxValue the
				// same way.
				return System.DateTime.MinValue;
			}
			return tradeTimes.First().start;
		}

		public static async System.Threading.Tasks.Task<DateTime> GetCloseTime(Code_F code)
		{
			TradeTimeSpanCollection tradeTimes = await GetTradeTimeFromQuote(code).ConfigureAwait(false);
			if (tradeTimes == null || tradeTimes.Count == 0)
			{
				return DateTime.MaxValue;
			}
			return tradeTimes.Last().stop;
		}

		public static async System.Threading.Tasks.Task<MarketStatus> IsTradeTime(Code_F code)
		{
			return await IsTradeTime(code, DateTimeService.ServerTime).ConfigureAwait(false);
		}

		public static async System.Threading.Tasks.Task<MarketStatus> IsTradeTime(Code_F code, DateTime time)
		{
			string market = QuerySupport.MarketFutDic[code.Exchange];
			Security security = new Security(market, code.DisplayCode);
			return await IsTradeTime(security, time).ConfigureAwait(false);
		}

		public static async System.Threading.Tasks.Task<MarketStatus> IsTradeTime(Security security, DateTime time)
		{
			TradeTimeSpanCollection tradeTimes = await GetTradeTimeFromQuote(security).ConfigureAwait(false);
			if (tradeTimes == null)
			{
				return MarketStatus.Closed;
			}
			// Spans are walked in order and must be sorted. A time before the first start is
			// Closed, one inside a span (bounds included) is Open, one strictly between two spans
			// is NoTrading, and one after the last stop is Closed. With spans 9:00–10:15 and
			// 10:30–11:30, 10:20 is NoTrading at i=0. Full DateTime values are compared, so the
			// date of time matters.
			for (int i = 0; i < tradeTimes.Count; i++)
			{
				if (i == 0 && time < tradeTimes[i].start) return MarketStatus.Closed;
				if( time >= tradeTimes[i].start && time <= tradeTimes[i].stop) return MarketStatus.Open;
				if (i < tradeTimes.Count - 1 && time > tradeTimes[i].stop && time < tradeTimes[i + 1].start) return MarketStatus.NoTrading;
				if (i == tradeTimes.Count - 1 && time > tradeTimes[i].stop) return MarketStatus.Closed;
			}
			return MarketStatus.Closed;
		}

		protected static async System.Threading.Tasks.Task<TradeTimeSpanCollection> GetTradeTimeFromQuote(Code_F code)
		{
			// Null or bad codes yield null, which callers read as having no session data.
			if (code == null || code.IsBad)
			{
				return null;
			}
			string market = QuerySupport.MarketFutDic[code.Exchange];
			Security security = new Security(market, code.DisplayCode);
			return await GetTradeTimeFromQuote(security).ConfigureAwait(false);
		}

		public static async System.Threading.Tasks.Task<TradeTimeSpanCollection> GetTradeTimeFromQuote(Security security)
		{
			try
			{
				string sessions = TimeZoneMarketInfoService.instance.GetSession(security);
				// On a cache miss, today's time info is requested, stored, and then read back
				// through the same service, so parsing sees the cached form.
				if (string.IsNullOrEmpty(sessions))
				{
					DataResponseV2 response = await DataCenterExtension.RequestTodayTimeInfoV2(NewProtocol.DataCenter, security).ConfigureAwait(false);
					TimeZoneMarketInfoService.instance.SaveData(security, response.AsString());
					sessions = TimeZoneMarketInfoService.instance.GetSession(security);
				}
				if (string.IsNullOrEmpty(sessions))
				{
					return null;
				}
				ConvertTimeArg arg = JalsavanSdkHelper.GetTimeConvertArg(security, false, security);
				TradeTimeSpanCollection data = TradeTimeSpanCollectionHelper.GetTradeTime(security.Market, sessions, arg);
				if (data == null)
				{
					return null;
				}
				for (int i = 0; i < data.Count; i++)
				{
					DateTime startTime = data[i].start;
					// Each span after the first whose start minute ends in 1 is moved one minute
					// earlier, so 13:31 becomes 13:30 and 10:31 becomes 10:30. The first span is
					// left as it is.
					if (i > 0 && startTime.Minute.ToString().EndsWith("1"))
						data[i].start = data[i].start.AddMinutes(-1);
				}
				return data;
			}
			catch (Exception ex)
			{
				// Any failure is logged and turned into null, which callers treat as having no
				// session data.
				APMLogger.AddTradeExceptionAndLocal(ex, "TradeTimeServer.GetTradeTimeFromQuote", ex.ToString() ?? "");
				return null;
			}
		}

		public static bool IsOpenTime(int forwardMin = 0, int backwoardMin = 0, bool isNightTrading = true)
		{
			TimeSpan forwardArg = new TimeSpan(0, forwardMin, 0);
			TimeSpan backwordArg = new TimeSpan(0, backwoardMin, 0);
			DateTime now = DateTimeService.ServerTime;
			// Uses fixed windows: 9:00 to 15:15 and, when night trading counts, 21:00 through 2:30
			// across midnight. forwardMin opens the window early and backwoardMin keeps it open
			// late; forwardMin 5 makes 8:55 count as open.
			if (now.TimeOfDay.Add(forwardArg) >= new TimeSpan(9, 0, 0) && now.TimeOfDay <= new TimeSpan(15, 15, 0).Add(backwordArg)) return true;
			if (isNightTrading && (now.TimeOfDay.Add(forwardArg) >= new TimeSpan(21, 0, 0) || now.TimeOfDay <= new TimeSpan(2, 30, 0).Add(backwordArg))) return true;
			return false;
		}

		public static bool IsTradingTime(VarietyInfo variety, int forwardSecond = 10, int backwoardSecond = 10)
		{
			return IsTradingTime(variety, DateTimeService.ServerTime, forwardSecond, backwoardSecond);
		}

		public static bool IsTradingTime(VarietyInfo variety, DateTime dateTime, int forwardSecond = 10, int backwoardSecond = 10)
		{
			if (variety == null || variety.TradeTimeList == null || variety.TradeTimeList.Count == 0) return false;

			var t = dateTime.TimeOfDay;
			var forwardArg = new TimeSpan(0, 0, forwardSecond);
			var backwordArg = new TimeSpan(0, 0, backwoardSecond);
			// For a night variety this is the first night span's start, otherwise the first day
			// span's start. The span starting there gets five extra minutes of lead time.
			var nightTradeStart = variety.IsNightTrading ? variety.TradeTimeList.First(x => x.IsNight).StartTime : variety.TradeTimeList.First(x => !x.IsNight).StartTime;
			foreach (var timeSpan in variety.TradeTimeList)
			{
				var tStart = timeSpan.StartTime;
				if (timeSpan.StartTime == nightTradeStart)
				{
					//容错夜盘开盘5分钟
					tStart = timeSpan.StartTime.Add(new TimeSpan(0, -5, 0));
				}
				// A span matches from forwardSecond before its start to backwoardSecond after its
				// end. With a 9:00 start and a forward of 10 s, 8:59:50 matches.
				if (t.Add(forwardArg) >= tStart && t <= timeSpan.EndTime.Add(backwordArg)) return true;
			}

			return false;
		}

		public static bool IsClosedTime(VarietyInfo variety, int backwoardSecond = 10)
		{
			return IsClosedTime(variety, DateTimeService.ServerTime, backwoardSecond);
		}

		public static bool IsClosedTime(VarietyInfo variety, DateTime dateTime, int backwoardSecond = 10)
		{
			if (variety == null || variety.TradeTimeList == null || variety.TradeTimeList.Count == 0) return false;

			var t = dateTime.TimeOfDay;
			var forwardArg = new TimeSpan(0, -5, 0);
			var backwordArg = new TimeSpan(0, 0, backwoardSecond);

			// Day trading runs from five minutes before the first day start to backwoardSecond
			// after the last day end.
			var dayTradeStart = variety.TradeTimeList.First(x => !x.IsNight).StartTime.Add(forwardArg);
			var dayTradeEnd = variety.TradeTimeList.Last(x => !x.IsNight).EndTime.Add(backwordArg);
			if (variety.IsNightTrading)
			{
				var nightTradeStart = variety.TradeTimeList.First(x => x.IsNight).StartTime.Add(forwardArg);
				// With night trading, only the gap between the extended day end and five minutes
				// before the night start counts as closed. Take a day end of 15:00, a night start
				// of 21:00 and 10 s: 15:00:11 is closed, but 20:55:00 is not.
				if (t < nightTradeStart && t > dayTradeEnd) return true;
			}
			else
			{
				// Without night trading, any time after the extended day end or before the early
				// day start is closed.
				if (t > dayTradeEnd || t < dayTradeStart) return true;
			}

			return false;
		}
	}
}
