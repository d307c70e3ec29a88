/*
 * Caches market data for each security, parsed from server key=value text: trading sessions,
 * auction times, pre/post-session times, time-zone offset, daylight-saving flag, trade date, and a
 * per-market new-session flag. SaveData is the entry point: it parses the text and routes each key
 * to a setter, and the getters read the caches under one shared lock. Auction times are converted
 * in a second pass because that conversion needs the time zone and daylight flag stored by the
 * first pass over the same text. One shared instance is exposed statically, and Clear and
 * MarketChanged drop some of the caches.
 */
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 市场信息服务管理,单实例
    /// </summary>
    public class TimeZoneMarketInfoService
    {
        /// <summary>
        /// Private, so the only instance is the static instance field below.
        /// </summary>
        private TimeZoneMarketInfoService()
        {

        }

        /// <summary>
        /// 跨时区市场集合
        /// </summary>
        private List<Market> _multiMarkets = new List<Market> { Markets.foreign_exchange, Markets.ZhengZhouFutures,Markets.SpecialFutures,
                                                                Markets.ForeignFutures,Markets.PreciousMetal,
                                                                Markets.DaLianFutures,Markets.ShangHaiFutures,
                                                                Markets.ZhengZhouFutures,Markets.UsaIndex,
                                                                Markets.IndexFuture,Markets.ShanghaiBond,Markets.ShenzhenBond,
                                                                Markets.GuangZhouFutures };
        /// <summary>
        /// 合约秒数转utc时间
        /// </summary>
        private Dictionary<Security, int> _combinecodeToTimeZone = new Dictionary<Security, int>();
        /// <summary>
        /// 市场秒数转utc时间
        /// </summary>
        private Dictionary<Market, int> _marketToTimeZone = new Dictionary<Market, int>();

        /// <summary>
        /// 市场夏令时
        /// </summary>
        private List<Market> _marketToDayLight = new List<Market>();
        /// <summary>
        /// Securities flagged as daylight-saving; being in the list is the flag, and a false flag
        /// never removes an entry, so it lasts until Clear or MarketChanged.
        /// </summary>
        private List<Security> _combinecodeToDaylight = new List<Security>();

        /// <summary>
        /// 合约交易时段
        /// </summary>
        private Dictionary<Security, string> _combinecodeToTimeasix = new Dictionary<Security, string>();
        /// <summary>
        /// 市场交易时段
        /// </summary>
        private Dictionary<Market, string> _marketToTimeasix = new Dictionary<Market, string>();

        /// <summary>
        /// 新时段市场缓存,市场是否开启新时段，准确的说是这个市场有开启新时段的合约（新时段市场不是所有合约）
        /// </summary>
        private Dictionary<Market, bool> _marketToNewTime = new Dictionary<Market, bool>();

        /// <summary>
        /// 合约交易日
        /// </summary>
        private Dictionary<Security, string> _combinecodeToTradedate = new Dictionary<Security, string>();
        /// <summary>
        /// 市场交易日
        /// </summary>
        private Dictionary<Market, string> _marketToTradedate = new Dictionary<Market, string>();
        /// <summary>
        /// 合约竞价交易日
        /// </summary>
        private Dictionary<Security, string> _autiontimeToTimeasix = new Dictionary<Security, string>();

        /// <summary>
        /// 合约竞价交易日(保留原始数据，页面提取数据不要再从这里取)
        /// </summary>
        private Dictionary<Security, string> _nativeAutiontimeToTimeasix = new Dictionary<Security, string>();

        /// <summary>
        /// Pre/post-session numbers from the peraft key, stored as a comma-terminated list.
        /// </summary>
        private Dictionary<Security, string> _beforeAfterTimeasix = new Dictionary<Security, string>();

        /// <summary>
        /// 跨市场单实例，可通过TimeZoneMarketInfoService.instance获得实例
        /// </summary>
        public static TimeZoneMarketInfoService instance = new TimeZoneMarketInfoService();

        /// <summary>
        /// Guards every cache; each getter and setter takes it on its own, and SaveData does not
        /// hold it across its whole run.
        /// </summary>
        private object _sync = new object();

        /// <summary>
        /// Parses newline-separated key=value lines for one security; a line without exactly one
        /// '=' (including a value that contains '=') is skipped, unknown keys are ignored, and null
        /// or empty data does nothing.
        /// </summary>
        public void SaveData(Security code, string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                var arrays = data.Split('\n');

                foreach (var elem in arrays)
                {
                    var group = elem.Split('=');
                    if (group.Length == 2)
                    {
                        if (group[0] == "peraft")
                        {
                            var sxtz = string.Empty;
                            // Splits ranges by ';' and their ends by '-', keeps only integer
                            // pieces and joins them with a trailing comma: "100-200;300-400"
                            // becomes "100,200,300,400,".
                            var items = group[1].Split(';');
                            foreach (var elems in items)
                            {
                                var item = elems.Split('-');
                                foreach (var elem1 in item)
                                {
                                    long result = 0;
                                    if (long.TryParse(elem1, out result))
                                    {
                                        sxtz += elem1 + ",";
                                    }
                                }
                            }
                            this.SetBeforeAfterSession(code, sxtz);
                        }
                        else if (group[0] == "timeindex")
                        {
                            {
                                // Each integer token is passed through
                                // from_garvitia_time_with_long and written back in its own
                                // place, so separators and non-numeric text stay as
                                // received.
                                var item = group[1].Split(',');
                                for (int i = 0; i < item.Length; i++)
                                {
                                    long result = 0;
                                    if (long.TryParse(item[i], out result))
                                    {
                                        long temp_time = JalsavanSdkHelper.from_garvitia_time_with_long(result);
                                        item[i] = temp_time.ToString();
                                    }
                                }
                                group[1] = string.Join(",", item);
                            }
                            this.SetSession(code, group[1]);

                        }
                        else if (group[0] == "daylight")
                        {
                            // Only "1" means true; a false value stores nothing, see
                            // SetTimeDayLights.
                            this.SetTimeDayLights(code, group[1] == "1" ? true : false);

                        }
                        else if (group[0] == "markettimezone")
                        {
                            var timeZoneOffset = 0;
                            // A value that isn't an integer leaves the previous offset, or the
                            // default from GetTimeZone, in place.
                            if (int.TryParse(group[1], out timeZoneOffset))
                                this.SetTimeZone(code, timeZoneOffset);
                        }
                        else if (group[0] == "newminute")
                        {
                            // Any value other than "1" stores false, overwriting a true already
                            // set for the same market.
                            if (group[1] == "1")
                            {
                                this.SetNewTime(code, true);
                            }
                            else
                            {
                                this.SetNewTime(code, false);
                            }
                        }
                        else if (group[0] == "tradedate")
                        {
                            // Stored as received, without parsing.
                            this.SetTradeDate(code, group[1]);
                        }
                    }
                }

                // Second pass: auction times are converted with GetTimeZone and GetTimeDayLights,
                // which reflect markettimezone and daylight from this same text only after the
                // first pass has stored them; merging the loops would make the result depend on
                // line order.
                foreach (var elem in arrays)
                {
                    var group = elem.Split('=');
                    if (group.Length == 2)
                    {
                        if (group[0] == "auctiontime")
                        {
                            // The raw value is stored first, before its tokens are rewritten.
                            SetNativeAuctiontimeSession(code, group[1]);
                            var item = group[1].Split(',');
                            foreach (var elem1 in item)
                            {
                                long result = 0;
                                if (long.TryParse(elem1, out result))
                                {
                                    // Each integer token becomes a yyyyMMddHHmm string through
                                    // PrivotecHelper.ToDateTime with this security's offset and
                                    // daylight flag, so two numeric tokens t1,t2 become two
                                    // 12-digit stamps separated by the original comma.
                                    var time = PrivotecHelper.ToDateTime(result, GetTimeZone(code), GetTimeDayLights(code));
                                    string str = time.ToString("yyyyMMddHHmm");
                                    group[1] = group[1].Replace(elem1.ToString(), str);
                                }
                            }
                            this.SetAuctiontimeSession(code, group[1]);
                            // Only the first auctiontime line is used; later ones are ignored.
                            break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 查询合约市场的时区
        /// </summary>
        /// <return>秒数(-3600 * 8)</return>
        public int GetTimeZone(Security code)
        {
            // Falls back to -3600 * 8 = -28800 seconds when no offset was stored for the security;
            // the per-market map is not consulted.
            lock (this._sync)
            {
                {
                    if (this._combinecodeToTimeZone.ContainsKey(code))
                    {
                        return this._combinecodeToTimeZone[code];
                    }
                }
            }

            return -3600 * 8;
        }
        public bool IsDayLighting(Security code)
        {
            return false;
        }
        /// <summary>
        /// 设置合约跨时区秒数
        /// </summary>
        /// <param name="code"></param>
        /// <param name="timezone"></param>
        public void SetTimeZone(Security code, int timezone)
        {
            lock (this._sync)
            {
                this._combinecodeToTimeZone[code] = timezone;
                // The value is also written into
                // PublicDictionary.instance.combinecode_to_time_zone under the same lock, so both
                // maps get the same offset for the security.
                PublicDictionary.instance.combinecode_to_time_zone[code] = timezone;
            }
        }
        /// <summary>
        /// 如果市场被发生改变，上一个市场的设置信息被清空（采用市场2个字母匹配（如：现货yh））
        /// </summary>
        /// <param name="market"></param>
        public void MarketChanged(string market)
        {
            // Does nothing unless market is exactly two characters long; otherwise six caches are
            // rebuilt without the entries whose market name holds that text, while the trade
            // date, auction, pre/post-session and new-time caches and the PublicDictionary copies
            // are left as they are.
            if (market.Length == 2)
            {
                lock (_sync)
                {
                    // Rebuilt with ToDictionary and ToList rather than removed in place, so
                    // afterwards the fields point to new collections.
                    this._combinecodeToTimeZone = _combinecodeToTimeZone.Where(item => item.Key.Market.ToString().IndexOf(market) == -1).ToDictionary(item => item.Key, item => item.Value);
                    this._marketToTimeZone      = _marketToTimeZone.Where(item => item.Key.ToString().IndexOf(market) == -1).ToDictionary(item => item.Key, item => item.Value);
                    this._marketToDayLight      = _marketToDayLight.Where(item => item.ToString().IndexOf(market) == -1).ToList();
                    this._combinecodeToDaylight = _combinecodeToDaylight.Where(item => item.Market.ToString().IndexOf(market) == -1).ToList();
                    this._combinecodeToTimeasix = _combinecodeToTimeasix.Where(item => item.Key.Market.ToString().IndexOf(market) == -1).ToDictionary(item => item.Key, item => item.Value);
                    this._marketToTimeasix      = _marketToTimeasix.Where(item => item.Key.ToString().IndexOf(market) == -1).ToDictionary(item => item.Key, item => item.Value);
                }
            }
        }
        /// <summary>
        /// 清空市场信息缓存
        /// </summary>
        public void Clear()
        {
            // Empties only the time-zone, daylight and session caches; trade dates, auction and
            // pre/post-session times, new-time flags and the PublicDictionary mirrors survive.
            lock (_sync)
            {
                this._combinecodeToTimeZone.Clear();
                this._marketToTimeZone.Clear();
                this._marketToDayLight.Clear();
                this._combinecodeToDaylight.Clear();
                this._combinecodeToTimeasix.Clear();
                this._marketToTimeasix.Clear();
            }
        }
        /// <summary>
        /// 设置是否夏令时
        /// </summary>
        /// <param name="code"></param>
        /// <param name="is_daylights"></param>
        public void SetTimeDayLights(Security code, bool is_daylights)
        {
            lock (_sync)
            {
                // Adds only when the flag is true and the security isn't listed yet, so repeated
                // true calls don't duplicate it and the PublicDictionary mirror gets one add for
                // each local add.
                if ((this._combinecodeToDaylight.IndexOf(code) < 0) & is_daylights)
                {
                    this._combinecodeToDaylight.Add(code);
                    PublicDictionary.instance.combinecode_to_daylight.Add(code);
                }

            }
        }
        /// <summary>
        /// 获取是否夏令时
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool GetTimeDayLights(Security code)
        {
            lock (this._sync)
            {
                {
                    // Linear search of the list; true only for securities flagged by an earlier
                    // true call.
                    if (this._combinecodeToDaylight.IndexOf(code) >= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获取合约交易时段缓存数据集合
        /// </summary>
        /// <returns></returns>
        public List<KeyValuePair<Security, string>> GetAllSessionData()
        {
            lock (_sync)
            {
                // Returns a copied snapshot taken under the lock, so callers can enumerate it
                // while SaveData keeps writing.
                return this._combinecodeToTimeasix.ToList();
            }
        }
        /// <summary>
        /// 获取合约交易时段(返回成交时段，默认使用,用来构建业务数据的用（如k线）)
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetSession(Security code)
        {
            lock (_sync)
            {
                var result = string.Empty;
                // Returns the timeindex value after its tokens were converted, or an empty string
                // if none was stored.
                if (this._combinecodeToTimeasix.ContainsKey(code))
                {
                    return this._combinecodeToTimeasix[code];
                }
                return result;
            }

        }
        /// <summary>
        /// 设置合约交易时段
        /// </summary>
        /// <param name="code"></param>
        /// <param name="session"></param>
        public void SetSession(Security code, string session)
        {
            lock (_sync)
            {
                this._combinecodeToTimeasix[code] = session;
            }
        }

        /// <summary>
        /// 获取合约竞价交易时间段(保留原始数据，页面提取数据不要再从这里取)
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetNativeAuctiontimeSession(Security code)
        {
            lock (_sync)
            {
                var result = string.Empty;
                // Holds the auctiontime value exactly as received, before conversion to
                // yyyyMMddHHmm.
                if (this._nativeAutiontimeToTimeasix.ContainsKey(code))
                {
                    return this._nativeAutiontimeToTimeasix[code];
                }
                return result;
            }
        }

        /// <summary>
        /// 设置合约竞价交易时间段(保留原始数据，页面提取数据不要再从这里取)
        /// </summary>
        /// <param name="code"></param>
        public void SetNativeAuctiontimeSession(Security code, string session)
        {
            lock (_sync)
            {
                this._nativeAutiontimeToTimeasix[code] = session;
            }
        }

        /// <summary>
        /// 获取合约竞价交易时间段
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetAuctiontimeSession(Security code)
        {
            lock (_sync)
            {
                var result = string.Empty;
                // Returns the converted auction text, with yyyyMMddHHmm stamps in place of the
                // integer tokens.
                if (this._autiontimeToTimeasix.ContainsKey(code))
                {
                    return this._autiontimeToTimeasix[code];
                }
                return result;
            }
        }
        /// <summary>
        /// 设置合约竞价交易时间段
        /// </summary>
        /// <param name="code"></param>
        /// <param name="session"></param>
        public void SetAuctiontimeSession(Security code, string session)
        {
            lock (_sync)
            {
                this._autiontimeToTimeasix[code] = session;
            }
        }

        /// <summary>
        /// Only SaveData writes this cache, from the peraft key.
        /// </summary>
        private void SetBeforeAfterSession(Security code, string session)
        {
            lock (_sync)
            {
                this._beforeAfterTimeasix[code] = session;
            }
        }

        public string GetBeforeAfterSession(Security code)
        {
            lock (_sync)
            {
                var result = string.Empty;
                // Empty string when no peraft line was seen for the security.
                if (this._beforeAfterTimeasix.ContainsKey(code))
                {
                    return this._beforeAfterTimeasix[code];
                }
                return result;
            }
        }
        /// <summary>
        /// 获取合约交易日
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetTradeDate(Security code)
        {
            lock (this._sync)
            {
                {
                    var result = string.Empty;
                    // Returns the tradedate value as received, or an empty string.
                    if (this._combinecodeToTradedate.ContainsKey(code))
                    {
                        return this._combinecodeToTradedate[code];
                    }
                    return result;
                }

            }
        }
        /// <summary>
        /// 设置合约交易日
        /// </summary>
        /// <param name="code"></param>
        /// <param name="session"></param>
        public void SetTradeDate(Security code, string session)
        {
            lock (_sync)
            {
                this._combinecodeToTradedate[code] = session;
            }
        }


        /// <summary>
        /// 设置市场否开启新时段
        /// </summary>
        /// <param name="code"></param>
        /// <param name="isNew"></param>
        public void SetNewTime(Security code, bool isNew)
        {
            lock (_sync)
            {
                // Keyed by the security's market, not by the security, so the last call for any
                // security of that market decides the flag: true from one security, then false
                // from another, leaves false.
                _marketToNewTime[code.Market] = isNew;
            }
        }

        /// <summary>
        /// 判断市场是否开启新时段
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool IsNewTime(Security code)
        {
            lock (_sync)
            {
                // False for markets never set.
                if (_marketToNewTime.ContainsKey(code.Market))
                {
                    return _marketToNewTime[code.Market];
                }
                return false;
            }
        }

    }
}
