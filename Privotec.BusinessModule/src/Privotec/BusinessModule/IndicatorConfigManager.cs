/*
 * Maps a page or layout key to the set of indicator IDs that a chart may show, for three chart
 * kinds: trend, candle and tick. A single lazily created instance fills three dictionaries in its
 * constructor from static default sets, and after that the dictionaries are only read. Trend and
 * tick lookups return the stored set for the key, or a new empty set when the key is missing.
 * Candle lookups first read a per-account ini file, then fall back to built-in defaults, and write
 * any non-empty result back through IndicatorConfig.SaveIndicatorToFile. Many returned sets are
 * the instances held in the dictionaries or static fields, so a caller that changes one changes
 * what every later caller gets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Sdk;
using Jalsavan.Sdk;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// The constructor is private, so Instance is the only way to reach the dictionaries.
    /// </summary>
    public class IndicatorConfigManager
    {
        /// <summary>
        /// Guards only the creation of _manager. After creation, lookups take no lock.
        /// </summary>
        static object _lock = new object();
        private static IndicatorConfigManager _manager;

        /// <summary>
        /// Uses double-checked creation. The outer null test skips the lock once the instance
        /// exists. The inner test stops a second thread, which also saw null before the first
        /// finished, from building another instance.
        /// </summary>
        public static IndicatorConfigManager Instance
        {
            get
            {
                if (_manager == null)
                {
                    lock (_lock)
                    {
                        if (_manager == null)
                        {
                            _manager = new IndicatorConfigManager();
                        }
                    }
                }

                return _manager;
            }
        }

        /// <summary>
        /// Keys are QuotationLayoutKeys values plus one PageNames value, and they must all be
        /// distinct because Add throws on a duplicate key. Many keys share one HashSet instance, so
        /// changing the set for one key changes it for every key that shares it.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _trendIndicatorsDic =
            new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// Holds candle defaults that GetCandleIndicators uses only when the ini file gave no
        /// usable indicators. IndexFuture, SHSZ and MultiStockPage are left out on purpose because
        /// GetCandleIndicators handles them by name.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _candleIndicatorsDic =
            new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// Holds the tick chart sets. Only two keys are filled, so every other page gets an empty
        /// set.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _tickIndicatorsDic =
            new Dictionary<string, HashSet<string>>();

        // 默认期货指标集
        private static readonly HashSet<string> s_futuresDefaultCandleIndicators = new HashSet<string>()
        {
            IndicatorIds.CandleIndicatorId
            , IndicatorIds.CandlePositionIndicatorId
            , IndicatorIds.CandleVolumeIndicatorId
            , IndicatorIds.CandleFutureQZXIndicatorId
            , IndicatorIds.CandleAmountIndicatorId
            , IndicatorIds.CandleBasisIndicatorId
            , IndicatorIds.CandleMaIndicatorId
            , IndicatorIds.CandleMacdIndicatorId
            , IndicatorIds.CandleKdjIndicatorId
            , IndicatorIds.CandleBollIndicatorId
            , IndicatorIds.Candle9ZhuanIndicatorId
            , IndicatorIds.CandleCommodityIndicatorId
            , IndicatorIds.CandleBbiIndicatorId
            , IndicatorIds.CandleDkxIndicatorId
            , IndicatorIds.CandleRsiIndicatorId
            , IndicatorIds.CandleBiasIndicatorId
            , IndicatorIds.CandleExpmaIndicatorId
            , IndicatorIds.CandleWrIndicatorId
            , IndicatorIds.CandleAsiIndicatorId
            , IndicatorIds.CandleVrIndicatorId
            , IndicatorIds.CandleCciIndicatorId
            , IndicatorIds.CandleEneIndicatorId
            , IndicatorIds.CandleDmiIndicatorId
            , IndicatorIds.CandleKDIndicatorId
            , IndicatorIds.CandleMTMIndicatorId
            , IndicatorIds.CandlePSYIndicatorId
            , IndicatorIds.CandleARBRIndicatorId
            , IndicatorIds.CandleROCIndicatorId
            , IndicatorIds.CandleADTMIndicatorId
            , IndicatorIds.CandleATRIndicatorId
            , IndicatorIds.CandleB3612IndicatorId
            , IndicatorIds.CandleCRIndicatorId
            , IndicatorIds.CandleDBCDIndicatorId
            , IndicatorIds.CandleDDIIndicatorId
            , IndicatorIds.CandleMIIndicatorId
            , IndicatorIds.CandleMICDIndicatorId
            , IndicatorIds.CandleQHLSRIndicatorId
            , IndicatorIds.CandleRCIndicatorId
            , IndicatorIds.CandleRCCDIndicatorId
            , IndicatorIds.CandleSRDMIndicatorId
            , IndicatorIds.CandleZDZBIndicatorId
            , IndicatorIds.CandleShortLineIndicatorId
            , IndicatorIds.CandleLongLineIndicatorId
            , IndicatorIds.CandleDMAIndicatorId
            , IndicatorIds.CandleSARViceIndicatorId
            , IndicatorIds.CandleMainSarIndicatorId
            , IndicatorIds.CandleBBIViceIndicatorId
            , IndicatorIds.CandleDPOIndicatorId
            , IndicatorIds.CandleTRIXIndicatorId
            , IndicatorIds.CandleNewDMAIndicatorId
        };

        // 默认沪深指标集
        private static readonly HashSet<string> s_SHSZDefaultCandleIndicators = new HashSet<string>()
        {
            IndicatorIds.CandleIndicatorId
            , IndicatorIds.CandleVolumeIndicatorId
            , IndicatorIds.CandleAmountIndicatorId
            , IndicatorIds.CandleMaIndicatorId
            , IndicatorIds.CandleMacdIndicatorId
            , IndicatorIds.CandleKdjIndicatorId
            , IndicatorIds.CandleLgtMoneyIndicatorId
            , IndicatorIds.CandleLgtPositionIndicatorId
            , IndicatorIds.CandleBollIndicatorId
            , IndicatorIds.Candle9ZhuanIndicatorId
            , IndicatorIds.CandleWuXianPuIndicatorId
            , IndicatorIds.CandleBbiIndicatorId
            , IndicatorIds.CandleDkxIndicatorId
            , IndicatorIds.CandleRsiIndicatorId
            , IndicatorIds.CandleBiasIndicatorId
            , IndicatorIds.CandleExpmaIndicatorId
            , IndicatorIds.CandleWrIndicatorId
            , IndicatorIds.CandleAsiIndicatorId
            , IndicatorIds.CandleVrIndicatorId
            , IndicatorIds.CandleCciIndicatorId
            , IndicatorIds.CandleEneIndicatorId
            , IndicatorIds.CandleDmiIndicatorId
            , IndicatorIds.CandleKDIndicatorId
            , IndicatorIds.CandleMTMIndicatorId
            , IndicatorIds.CandlePSYIndicatorId
            , IndicatorIds.CandleARBRIndicatorId
            , IndicatorIds.CandleROCIndicatorId
            , IndicatorIds.CandleADTMIndicatorId
            , IndicatorIds.CandleATRIndicatorId
            , IndicatorIds.CandleB3612IndicatorId
            , IndicatorIds.CandleCRIndicatorId
            , IndicatorIds.CandleDBCDIndicatorId
            , IndicatorIds.CandleDDIIndicatorId
            , IndicatorIds.CandleMIIndicatorId
            , IndicatorIds.CandleMICDIndicatorId
            , IndicatorIds.CandleQHLSRIndicatorId
            , IndicatorIds.CandleRCIndicatorId
            , IndicatorIds.CandleRCCDIndicatorId
            , IndicatorIds.CandleSRDMIndicatorId
            , IndicatorIds.CandleZDZBIndicatorId
            , IndicatorIds.CandleShortLineIndicatorId
            , IndicatorIds.CandleLongLineIndicatorId
            , IndicatorIds.CandleDMAIndicatorId
            , IndicatorIds.CandleSARViceIndicatorId
            , IndicatorIds.CandleRZRQIndicatorId
            , IndicatorIds.CandleMainSarIndicatorId
            , IndicatorIds.CandleBBIViceIndicatorId
            , IndicatorIds.CandleDPOIndicatorId
            , IndicatorIds.CandleTRIXIndicatorId
            , IndicatorIds.CandleNewDMAIndicatorId
            , IndicatorIds.CandleOBVIndicatorId
        };


        // K线基础指标集
        private static readonly HashSet<string> s_BasicCandleIndicators = new HashSet<string>()
        {
            IndicatorIds.CandleIndicatorId
            , IndicatorIds.CandleVolumeIndicatorId
            , IndicatorIds.CandleAmountIndicatorId
            , IndicatorIds.CandleMaIndicatorId
            , IndicatorIds.CandleMacdIndicatorId
            , IndicatorIds.CandleKdjIndicatorId
            , IndicatorIds.CandleBollIndicatorId
            , IndicatorIds.Candle9ZhuanIndicatorId
            , IndicatorIds.CandleWuXianPuIndicatorId
            , IndicatorIds.CandleBbiIndicatorId
            , IndicatorIds.CandleDkxIndicatorId
            , IndicatorIds.CandleRsiIndicatorId
            , IndicatorIds.CandleBiasIndicatorId
            , IndicatorIds.CandleExpmaIndicatorId
            , IndicatorIds.CandleWrIndicatorId
            , IndicatorIds.CandleAsiIndicatorId
            , IndicatorIds.CandleCciIndicatorId
            , IndicatorIds.CandleEneIndicatorId
            , IndicatorIds.CandleDmiIndicatorId
            , IndicatorIds.CandleKDIndicatorId
            , IndicatorIds.CandleMTMIndicatorId
            , IndicatorIds.CandlePSYIndicatorId
            , IndicatorIds.CandleARBRIndicatorId
            , IndicatorIds.CandleROCIndicatorId
            , IndicatorIds.CandleADTMIndicatorId
            , IndicatorIds.CandleATRIndicatorId
            , IndicatorIds.CandleB3612IndicatorId
            , IndicatorIds.CandleCRIndicatorId
            , IndicatorIds.CandleDBCDIndicatorId
            , IndicatorIds.CandleDDIIndicatorId
            , IndicatorIds.CandleMIIndicatorId
            , IndicatorIds.CandleMICDIndicatorId
            , IndicatorIds.CandleQHLSRIndicatorId
            , IndicatorIds.CandleRCIndicatorId
            , IndicatorIds.CandleRCCDIndicatorId
            , IndicatorIds.CandleSRDMIndicatorId
            , IndicatorIds.CandleZDZBIndicatorId
            , IndicatorIds.CandleSARViceIndicatorId
            , IndicatorIds.CandleMainSarIndicatorId
            , IndicatorIds.CandleBBIViceIndicatorId
            , IndicatorIds.CandleDPOIndicatorId
            , IndicatorIds.CandleTRIXIndicatorId
            , IndicatorIds.CandleNewDMAIndicatorId
        };

        // K线基础指标集(无成交量)
        private static readonly HashSet<string> s_BasicCandleIndicatorsWithoutVolume = new HashSet<string>()
        {
            IndicatorIds.CandleIndicatorId
            , IndicatorIds.CandleMaIndicatorId
            , IndicatorIds.CandleMacdIndicatorId
            , IndicatorIds.CandleKdjIndicatorId
            , IndicatorIds.CandleBollIndicatorId
            , IndicatorIds.Candle9ZhuanIndicatorId
            , IndicatorIds.CandleBbiIndicatorId
            , IndicatorIds.CandleDkxIndicatorId
            , IndicatorIds.CandleRsiIndicatorId
            , IndicatorIds.CandleBiasIndicatorId
            , IndicatorIds.CandleExpmaIndicatorId
            , IndicatorIds.CandleWrIndicatorId
            , IndicatorIds.CandleAsiIndicatorId
            , IndicatorIds.CandleVrIndicatorId
            , IndicatorIds.CandleCciIndicatorId
            , IndicatorIds.CandleEneIndicatorId
            , IndicatorIds.CandleDmiIndicatorId
            , IndicatorIds.CandleKDIndicatorId
            , IndicatorIds.CandleMTMIndicatorId
            , IndicatorIds.CandlePSYIndicatorId
            , IndicatorIds.CandleARBRIndicatorId
            , IndicatorIds.CandleROCIndicatorId
            , IndicatorIds.CandleADTMIndicatorId
            , IndicatorIds.CandleATRIndicatorId
            , IndicatorIds.CandleB3612IndicatorId
            , IndicatorIds.CandleCRIndicatorId
            , IndicatorIds.CandleDBCDIndicatorId
            , IndicatorIds.CandleDDIIndicatorId
            , IndicatorIds.CandleMIIndicatorId
            , IndicatorIds.CandleMICDIndicatorId
            , IndicatorIds.CandleQHLSRIndicatorId
            , IndicatorIds.CandleRCIndicatorId
            , IndicatorIds.CandleRCCDIndicatorId
            , IndicatorIds.CandleSRDMIndicatorId
            , IndicatorIds.CandleZDZBIndicatorId
            , IndicatorIds.CandleShortLineIndicatorId
            , IndicatorIds.CandleLongLineIndicatorId
            , IndicatorIds.CandleOBVIndicatorId
            , IndicatorIds.CandleSARViceIndicatorId
            , IndicatorIds.CandleMainSarIndicatorId
            , IndicatorIds.CandleBBIViceIndicatorId
            , IndicatorIds.CandleDPOIndicatorId
            , IndicatorIds.CandleTRIXIndicatorId
            , IndicatorIds.CandleNewDMAIndicatorId
        };

        // 分时折线图默认指标集
        private static readonly HashSet<string> s_TickDefaultIndicators = new HashSet<string>()
        {
            IndicatorIds.TickIndicatorId
            , IndicatorIds.TickVolumeIndicatorId
        };

        // 走势图默认指标集
        private static readonly HashSet<string> s_TrendDefaultIndicators = new HashSet<string>()
        {
            IndicatorIds.Trend9ZhuanIndicatorId
            , IndicatorIds.CandleMacdIndicatorId
            , IndicatorIds.CandleRsiIndicatorId
            , IndicatorIds.CandleKDIndicatorId
            , IndicatorIds.CandleKdjIndicatorId
            , IndicatorIds.CandleWrIndicatorId
            , IndicatorIds.CandleMTMIndicatorId
            , IndicatorIds.CandleDmiIndicatorId
            , IndicatorIds.CandleBiasIndicatorId
            , IndicatorIds.CandlePSYIndicatorId
            , IndicatorIds.CandleARBRIndicatorId
            , IndicatorIds.CandleROCIndicatorId
            , IndicatorIds.CandleADTMIndicatorId
            , IndicatorIds.CandleAsiIndicatorId
            , IndicatorIds.CandleATRIndicatorId
            , IndicatorIds.CandleB3612IndicatorId
            , IndicatorIds.CandleCRIndicatorId
            , IndicatorIds.CandleDBCDIndicatorId
            , IndicatorIds.CandleDDIIndicatorId
            , IndicatorIds.CandleDMAIndicatorId
            , IndicatorIds.CandleMIIndicatorId
            , IndicatorIds.CandleQHLSRIndicatorId
            , IndicatorIds.CandleRCIndicatorId
            , IndicatorIds.CandleRCCDIndicatorId
            , IndicatorIds.CandleSRDMIndicatorId
            , IndicatorIds.CandleZDZBIndicatorId
            , IndicatorIds.CandleCciIndicatorId
            , IndicatorIds.CandleLongLineIndicatorId
            , IndicatorIds.CandleShortLineIndicatorId
            , IndicatorIds.CandleMICDIndicatorId
        };


        /// <summary>
        /// 初始化走势图资源字典
        /// </summary>
        private void InitTrendIndicatorDic()
        {
            // Clearing first lets this method run again without Add throwing on keys that already
            // exist.
            _trendIndicatorsDic.Clear();

            // The first of four trend sets: one volume indicator plus every shared trend default.
            // UnionWith ignores IDs that are already present.
            var hkTrendIndicatorIdSet = new HashSet<string>() { IndicatorIds.TrendVolumeIndicatorId };
            hkTrendIndicatorIdSet.UnionWith(s_TrendDefaultIndicators);
            //香港priceVolumn
            _trendIndicatorsDic.Add(QuotationLayoutKeys.GoldSpot, hkTrendIndicatorIdSet);
            //港股全球
            _trendIndicatorsDic.Add(QuotationLayoutKeys.@global, hkTrendIndicatorIdSet);
            //港股
            _trendIndicatorsDic.Add(QuotationLayoutKeys.hongkong, hkTrendIndicatorIdSet);

            //国债
            _trendIndicatorsDic.Add(QuotationLayoutKeys.Bonds, hkTrendIndicatorIdSet);
            //基金
            _trendIndicatorsDic.Add(QuotationLayoutKeys.Fund, hkTrendIndicatorIdSet);

            // UK and USA share the same instance as the Hong Kong, global, bond and fund keys.
            _trendIndicatorsDic.Add(QuotationLayoutKeys.UK, hkTrendIndicatorIdSet);
            _trendIndicatorsDic.Add(QuotationLayoutKeys.USA, hkTrendIndicatorIdSet);

            // Differs from the Hong Kong set only by adding the yesterday-volume indicator.
            var cnTrendIndicatorIdSet = new HashSet<string>()
                { IndicatorIds.TrendVolumeIndicatorId, IndicatorIds.TrendYesterdayVolumeIndicatorId };
            cnTrendIndicatorIdSet.UnionWith(s_TrendDefaultIndicators);
            //沪深板块
            _trendIndicatorsDic.Add(QuotationLayoutKeys.Block, cnTrendIndicatorIdSet);
            //沪深昨日涨跌板块
            _trendIndicatorsDic.Add(QuotationLayoutKeys.YesterdayUpperBlock, cnTrendIndicatorIdSet);
            //沪深大盘
            _trendIndicatorsDic.Add(QuotationLayoutKeys.INDEX, cnTrendIndicatorIdSet);
            //新三板指数
            _trendIndicatorsDic.Add(QuotationLayoutKeys.NewThreeBoardIndex, cnTrendIndicatorIdSet);
            //新三板
            _trendIndicatorsDic.Add(QuotationLayoutKeys.NewThreeBoard, cnTrendIndicatorIdSet);
            //新三板股转
            _trendIndicatorsDic.Add(QuotationLayoutKeys.NewThreeBoardT, cnTrendIndicatorIdSet);
            //沪深A股
            _trendIndicatorsDic.Add(QuotationLayoutKeys.SHSZ, cnTrendIndicatorIdSet);

            // Exchange gets the beat indicator in place of any volume indicator.
            var beatIndicatorIdSet = new HashSet<string>() { IndicatorIds.TrendBeatIndicatorId };
            beatIndicatorIdSet.UnionWith(s_TrendDefaultIndicators);
            //美股 指数
            _trendIndicatorsDic.Add(QuotationLayoutKeys.Exchange, beatIndicatorIdSet);

            // The futures trend set adds position, TAS volume, big volume and the QZX volume
            // indicator on top of the shared defaults.
            var futureTrendIndicatorIdSet = new HashSet<string>()
            {
                IndicatorIds.TrendVolumeIndicatorId,
                IndicatorIds.TrendPositionIndicatorId
                , IndicatorIds.TrendTASVolumeIndicatorId
                , IndicatorIds.TrendBigVolumeIndicatorId
                , IndicatorIds.TrendFutureQZXVolumeIndicatorId
            };
            futureTrendIndicatorIdSet.UnionWith(s_TrendDefaultIndicators);
            //期货页面
            _trendIndicatorsDic.Add(QuotationLayoutKeys.IndexFuture, futureTrendIndicatorIdSet);

            // LondonGold is given the static default set itself, not a copy. It therefore has no
            // volume indicator, and a change to it would also change the base that the other trend
            // sets were built from.
            _trendIndicatorsDic.Add(QuotationLayoutKeys.LondonGold, s_TrendDefaultIndicators);

            // This key comes from PageNames, not QuotationLayoutKeys, so the multi-stock page uses
            // the futures trend set.
            _trendIndicatorsDic.Add(PageNames.MultiStockPage, futureTrendIndicatorIdSet);
        }

        /// <summary>
        /// 初始化K线资源字典
        /// </summary>
        private void InitCandleIndicatorDic()
        {
            // Every value here is one of the static sets, not a copy, so the dictionary and those
            // fields share the same instances.
            _candleIndicatorsDic.Clear();
            //美股指数无交易量 
            _candleIndicatorsDic.Add(QuotationLayoutKeys.Exchange, s_BasicCandleIndicatorsWithoutVolume);
            //期货
            _candleIndicatorsDic.Add(QuotationLayoutKeys.GoldSpot, s_futuresDefaultCandleIndicators);
            // hongkong uses the futures candle set, which includes position and basis, while its
            // trend entry uses the plain volume set.
            _candleIndicatorsDic.Add(QuotationLayoutKeys.hongkong, s_futuresDefaultCandleIndicators);
            //沪深
            _candleIndicatorsDic.Add(QuotationLayoutKeys.Block, s_BasicCandleIndicators);
            _candleIndicatorsDic.Add(QuotationLayoutKeys.YesterdayUpperBlock, s_BasicCandleIndicators);
            //沪深大盘
            _candleIndicatorsDic.Add(QuotationLayoutKeys.@global, s_BasicCandleIndicators);
            _candleIndicatorsDic.Add(QuotationLayoutKeys.INDEX, s_BasicCandleIndicators);

            // LondonGold's candle set includes the volume and amount indicators, although its
            // trend entry has no volume indicator.
            _candleIndicatorsDic.Add(QuotationLayoutKeys.LondonGold, s_BasicCandleIndicators);
            _candleIndicatorsDic.Add(QuotationLayoutKeys.NewThreeBoardIndex, s_BasicCandleIndicators);
            _candleIndicatorsDic.Add(QuotationLayoutKeys.NewThreeBoard, s_BasicCandleIndicators);
            _candleIndicatorsDic.Add(QuotationLayoutKeys.NewThreeBoardT, s_BasicCandleIndicators);

            _candleIndicatorsDic.Add(QuotationLayoutKeys.UK, s_BasicCandleIndicators);
            _candleIndicatorsDic.Add(QuotationLayoutKeys.USA, s_BasicCandleIndicators);

            _candleIndicatorsDic.Add(QuotationLayoutKeys.Bonds, s_BasicCandleIndicators);
            _candleIndicatorsDic.Add(QuotationLayoutKeys.Fund, s_BasicCandleIndicators);
        }

        /// <summary>
        /// 初始化分时折线图资源字典
        /// </summary>
        private void InitTickIndicatorDic()
        {
            // Both tick keys share the two-item static default set.
            _tickIndicatorsDic.Clear();
            _tickIndicatorsDic.Add(QuotationLayoutKeys.GoldSpot, s_TickDefaultIndicators);
            _tickIndicatorsDic.Add(QuotationLayoutKeys.IndexFuture, s_TickDefaultIndicators);
        }

        /// <summary>
        /// The three Init calls touch separate dictionaries, so their order does not matter.
        /// </summary>
        private IndicatorConfigManager()
        {
            // Trend keys include IndexFuture and MultiStockPage, while the candle dictionary
            // leaves them out.
            InitTrendIndicatorDic();
            InitCandleIndicatorDic();
            InitTickIndicatorDic();
        }


        /// <summary>
        /// 获取走势图指标
        /// </summary>
        /// <param name="pageName"></param>
        /// <returns></returns>
        public HashSet<string> GetTrendIndicators(string pageName)
        {
            // Dictionary.TryGetValue throws ArgumentNullException for a null pageName. A missing
            // key does not throw and falls through to the empty set below.
            var ret = _trendIndicatorsDic.TryGetValue(pageName, out var resoult);
            if (ret)
            {
                // This is the shared stored instance, not a copy.
                return resoult;
            }

            // A new empty set on each miss, so callers may change it freely.
            return new HashSet<string>();
        }

        /// <summary>
        /// 获取K线指标
        /// </summary>
        /// <param name="pageName"></param>
        /// <returns></returns>
        public HashSet<string> GetCandleIndicators(string pageName)
        {
            // The helper reads the ini file and may also write the file, so every call has
            // file-system side effects.
            var indicatorSet = GetCandleIndicatorsByPageName(pageName);
            // A non-empty result from the ini file, or from the IndexFuture or SHSZ defaults,
            // takes priority over the dictionary defaults below.
            if (indicatorSet != null && indicatorSet.Count > 0) // 之前选择过指标 且完成了修改
            {
                return indicatorSet;
            }

            // 确定是否有默认值
            if (_candleIndicatorsDic.TryGetValue(pageName, out var result))
            {
                return result;
            }

            // For these two pages the helper already substitutes defaults when the ini file gave
            // nothing. This branch is reached only if its result was still empty, and it returns
            // that result as it is instead of a new set.
            if (pageName.Equals(QuotationLayoutKeys.IndexFuture) || pageName.Equals(QuotationLayoutKeys.SHSZ))
            {
                return indicatorSet;
            }

            // 期货多图默认指标
            if (pageName.Equals(PageNames.MultiStockPage))
            {
                // Unlike IndexFuture, this returns the shared static futures set with no TAS
                // volume indicator added and no custom-template replacement.
                return GetDefaultFutureCandleIndicators();
            }

            return new HashSet<string>();
        }

        /// <summary>
        /// 获取分时图指标
        /// </summary>
        /// <param name="pageName"></param>
        /// <returns></returns>
        public HashSet<string> GetTickIndicators(string pageName)
        {
            // Same lookup as GetTrendIndicators. Only GoldSpot and IndexFuture return a non-empty
            // set.
            var ret = _tickIndicatorsDic.TryGetValue(pageName, out var result);
            if (ret)
            {
                return result;
            }

            return new HashSet<string>();
        }

        /// <summary>
        /// 根据页面名称获取选择的指标集合
        /// </summary>
        private HashSet<string> GetCandleIndicatorsByPageName(string pageName)
        {
            // Stays empty if the file is missing or has no Candle entry, and in that case
            // isUserChoose stays false.
            var indicatorSet = new HashSet<string>();
            // Becomes true only when at least one non-empty token is read from the file.
            var isUserChoose = false; // 判断是否是用户做了选择
            // Expects a logged-in token with Info set, because the account name selects the folder
            // under users.
            var account = NewProtocol.CurrentToken.Info.Account;
            // The Windows-style path is built from the application base directory, the account
            // name and a fixed file name. Each page is a section inside that one file.
            var filePath = AppDomain.CurrentDomain.BaseDirectory + "users\\" + account + @"\index_setting\index_show_futures.ini";
            if (File.Exists(filePath))
            {
                // The file is parsed into a dictionary and then looked up with section pageName
                // and key "Candle", giving an empty string when the entry is absent.
                var dict = PrivotecHelper.ParseIniFile(filePath, Util.ParseIniFlag.None);
                var str = ini_file.GetPrivateProfileString(dict, pageName, "Candle", string.Empty);
                // A page with no entry of its own uses the Default section, so a Default entry
                // overrides the built-in dictionary defaults for every page.
                if (string.IsNullOrEmpty(str))
                {
                    str = ini_file.GetPrivateProfileString(dict, "Default", "Candle", string.Empty);
                }

                if (!string.IsNullOrEmpty(str))
                {
                    // Spaces are removed before the split. Example: "A, B,,C," becomes "A,B,,C,",
                    // which splits into A, B, an empty token, C and an empty token, and gives the
                    // set {A, B, C}.
                    str = str.Replace(" ", "");
                    var strArr = str.Split(',');
                    foreach (var s in strArr)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            indicatorSet.Add(s);
                            // A repeated ID collapses into a single entry in the HashSet, but it
                            // still counts as a user choice.
                            isUserChoose = true;
                        }
                    }
                }
            }

            // Runs on the values read from the file, or on the empty set, before any defaults are
            // chosen, so the built-in defaults never pass through this replacement.
            indicatorSet = IndicatorConfig.GetReplaceIndicatorSet(indicatorSet, true); // 去掉多日线指标

            // Only when the file gave nothing usable. Pages other than IndexFuture and SHSZ keep
            // the empty set here.
            if (!isUserChoose)
            {
                if (pageName.Equals(QuotationLayoutKeys.IndexFuture))
                {
                    // Copies the static futures set before adding to it, so the shared default
                    // used by MultiStockPage and the candle dictionary stays unchanged.
                    indicatorSet = new HashSet<string>(GetDefaultFutureCandleIndicators());
                    if (pageName.Equals(QuotationLayoutKeys.IndexFuture) &&
                        !indicatorSet.Contains(IndicatorIds.CandleTASVolumeIndicatorId))
                    {
                        // IndexFuture gets the TAS volume indicator on top of the futures
                        // defaults.
                        indicatorSet.Add(IndicatorIds.CandleTASVolumeIndicatorId);
                    }
                }
                else if (pageName.Equals(QuotationLayoutKeys.SHSZ))
                {
                    // Not copied. If no custom template replaces any ID, the static SHSZ instance
                    // itself is returned to callers and saved.
                    indicatorSet = GetDefaultChinaCandleIndicators();
                }

                // Runs for every page without a user choice. An empty set passes through unchanged
                // because no model's ParentId can match it.
                indicatorSet = TransSystemIndicatorIdToSelfIndicatorId(indicatorSet);
            }

            if (!string.IsNullOrEmpty(pageName) &&
                indicatorSet.Count > 0) // 如果选择的指标为空就不保存了，用于回复默认的设置
            {
                // This runs on every call with a non-empty set, including sets just read from the
                // file. As a result, each candle lookup for IndexFuture or SHSZ writes the
                // defaults out again.
                IndicatorConfig.SaveIndicatorToFile(pageName, indicatorSet);
            }

            return indicatorSet;
        }

        /// <summary>
        /// 自定义模板指标替换系统指标
        /// </summary>
        private static HashSet<string> TransSystemIndicatorIdToSelfIndicatorId(HashSet<string> idSet)
        {
            // Any model whose ParentId is in idSet is a custom indicator derived from that system
            // ID. It takes the system ID's place in the result.
            var indicatorModels = IndicatorConfig.GetAllIndicatorCache();
            if (indicatorModels != null && indicatorModels.Count > 0)
            {
                // Empty or null ParentId values are skipped, so only derived models are
                // considered.
                var indicators = indicatorModels
                    .Where(p => !string.IsNullOrEmpty(p.ParentId) &&
                                idSet.Contains(p.ParentId)).ToList();
                if (indicators != null && indicators.Count > 0)
                {
                    // The set is copied to a list so that each ID can be replaced where it stands.
                    var list = idSet.ToList();

                    foreach (var indicator in indicators)
                    {
                        // Example: the list is [A, B], and models B1 and B2 both have ParentId B.
                        // B1 replaces B, giving [A, B1]. Then IndexOf(B) returns -1 for B2, which
                        // is skipped, so the first match in cache order wins.
                        var index = list.IndexOf(indicator.ParentId);
                        if (index >= 0 && index < list.Count)
                        {
                            list[index] = indicator.IndicatorId;
                        }
                    }

                    // Returns a new set only when at least one model matched. Otherwise the
                    // caller's instance comes back unchanged. If a replacement ID was already
                    // present, ToHashSet merges it into one entry.
                    idSet = list.ToHashSet();
                }
            }

            return idSet;
        }


        /// <summary>
        /// 获取国内外期货默认的K线指标集
        /// </summary>
        /// <returns></returns>
        private HashSet<string> GetDefaultFutureCandleIndicators()
        {
            // Returns the shared static instance, so callers must copy it before adding to it, as
            // the IndexFuture path does.
            return s_futuresDefaultCandleIndicators;
        }

        /// <summary>
        /// 获取沪深默认的K线指标集
        /// </summary>
        /// <returns></returns>
        private HashSet<string> GetDefaultChinaCandleIndicators()
        {
            // Also returns the shared static instance. A caller that changes it changes the SHSZ
            // default for the rest of the process.
            return s_SHSZDefaultCandleIndicators;
        }
    }
}
