/*
 * Holds, per page key, which component types each chart mode offers: one table for trend views,
 * one for candle views and one for tick views. The single shared instance fills all three tables
 * once, in its constructor, and the Get*Components methods only look entries up, returning an
 * empty list for unknown keys. Entries for the IndexFuture key and the GetAll* results gain two
 * extra types whenever ApiController.Instance.ProductType differs from ProductType.Protocol1. The
 * tables are built on first Instance access and never rebuilt, so that first access fixes which
 * product type they reflect. The GetAll* methods, by contrast, read the product type again on
 * every call.
 */
using System;
using System.Collections.Generic;
using Privotec.Core;
using Privotec.Interface;
using static Jalsavan.Sdk.NewProtocol;
using Flight.API;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// Lazily created singleton whose constructor is private, so Instance is the only way to reach
    /// the three lookup tables.
    /// </summary>
    public class FuncComponentConfigManager
    {
        /// <summary>
        /// Stays null until the first successful Instance read; if the constructor throws, it
        /// remains null and the next read tries again.
        /// </summary>
        private static FuncComponentConfigManager _manager;
        /// <summary>
        /// Uses double-checked locking: the outer null test avoids taking the lock once the
        /// instance exists, and the inner test stops a second thread that was waiting on the lock
        /// from building another instance.
        /// </summary>
        public static FuncComponentConfigManager Instance
        {
            get
            {
                if (_manager == null)
                {
                    // _lock is declared at the bottom of the class but is a static field with an
                    // initializer, so it is set before any static member, this getter included,
                    // can be used.
                    lock (_lock)
                    {
                        // Re-tested under the lock because another thread may have finished
                        // construction while this one waited.
                        if (_manager == null)
                            _manager = new FuncComponentConfigManager();
                    }
                }
                return _manager;
            }
        }

        /// <summary>
        /// 分时功能组件字典(key：市场代码；value：市场分时功能组件列表)
        /// </summary>
        private Dictionary<string, List<ComponentType>> _trendComponentsDic = new Dictionary<string, List<ComponentType>>();

        /// <summary>
        /// K线功能组件字典(key：市场代码；value：市场K线功能组件列表)
        /// </summary>
        private Dictionary<string, List<ComponentType>> _candleComponentsDic = new Dictionary<string, List<ComponentType>>();

        /// <summary>
        /// 即时走势功能组件字典(key：市场代码；value：市场即时走势功能组件列表)
        /// </summary>
        private Dictionary<string, List<ComponentType>> _tickComponentsDic = new Dictionary<string, List<ComponentType>>();

        /// <summary>
        /// All three tables are filled here and nowhere else, so every later lookup sees the data
        /// as it stood at construction time, including the product-type check inside the first two
        /// Init methods.
        /// </summary>
        private FuncComponentConfigManager()
        {
            // The three Init calls touch separate dictionaries, so their order does not affect the
            // result.
            InitTrendComponentDic();
            InitCandleComponentDic();
            InitTickComponentDic();
        }

        /// <summary>
        /// Fills the trend table with 17 page keys, each mapped to its own list instance, so
        /// editing one key's list never changes another key's list.
        /// </summary>
        private void InitTrendComponentDic()
        {
            // Reads CurrentToken.AuthPassport when the singleton is built, so that token must
            // already be reachable at first Instance access; the resulting flag does not change
            // any list below.
            bool isLevel2 = CurrentToken.AuthPassport.IsLevel2 ? true : false;

            // Dictionary.Add throws ArgumentException on a repeated key, so clearing first lets
            // this method run again without that error; it also means every QuotationLayoutKeys
            // constant used below must hold a distinct string.
            _trendComponentsDic.Clear();

            // Block has 13 entries and is the only trend key without IndexReport; IndustryTopRank
            // comes before Chart here, as it does for GoldSpot and IndexFuture.
            _trendComponentsDic.Add(QuotationLayoutKeys.Block, new List<ComponentType>()
            {
                ComponentType.IndustryTopRank,
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.Environment,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.OverseasSymbol,
                ComponentType.IndexList,
                ComponentType.FinanceReport,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool
            });
            // Exchange has 12 entries, starting with Chart and ending with IndexReport.
            _trendComponentsDic.Add(QuotationLayoutKeys.Exchange, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.Environment,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // GoldSpot has 12 entries and, unlike Exchange, omits FlexibleStatement but includes
            // IndustryTopRank.
            _trendComponentsDic.Add(QuotationLayoutKeys.GoldSpot, new List<ComponentType>()
            {
                ComponentType.IndustryTopRank,
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.Environment,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // IndexFuture starts with 15 entries; it and SHSZ are the only trend keys that include
            // QHNewsList.
            _trendComponentsDic.Add(QuotationLayoutKeys.IndexFuture, new List<ComponentType>(){
                ComponentType.IndustryTopRank,
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.Environment,
                ComponentType.OverseasSymbol,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.QHNewsList,
                ComponentType.FinanceReport,
                ComponentType.NewsList,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // Only this key's list is extended, and the two types go at the end. For example, when
            // ProductType is not Protocol1 the IndexFuture trend list grows from 15 to 17 entries,
            // ending with FuturesTrendPanel and EconomicCalendar.
            if (ApiController.Instance.ProductType != ProductType.Protocol1)
            {
                // Indexing the dictionary directly is fine here because IndexFuture was added just
                // above; with a missing key this indexer would throw KeyNotFoundException.
                _trendComponentsDic[QuotationLayoutKeys.IndexFuture].Add(ComponentType.FuturesTrendPanel);
                _trendComponentsDic[QuotationLayoutKeys.IndexFuture].Add(ComponentType.EconomicCalendar);
            }

            // The global key is spelled @global because global is a C# contextual keyword; this
            // list has 11 entries.
            _trendComponentsDic.Add(QuotationLayoutKeys.@global, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.Environment,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });
                

            // hongkong has 10 entries and carries neither IndustryBtmRank nor StockBtmRank,
            // although it keeps StockTopRank.
            _trendComponentsDic.Add(QuotationLayoutKeys.hongkong, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.StockTopRank,
                ComponentType.Environment,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });
            
            // INDEX has 14 entries; it and SHSZ are the only trend keys that include BlockList.
            _trendComponentsDic.Add(QuotationLayoutKeys.INDEX, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.Environment,
                ComponentType.NewsReport,
                ComponentType.BlockList,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // LondonGold has 12 entries and no IndexList.
            _trendComponentsDic.Add(QuotationLayoutKeys.LondonGold, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.NewsList,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.Environment,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // NewThreeBoardIndex has 13 entries, and NewThreeBoard and NewThreeBoardT below repeat
            // the same types in the same order in separate list instances.
            _trendComponentsDic.Add(QuotationLayoutKeys.NewThreeBoardIndex, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.Environment,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // Same 13 entries as NewThreeBoardIndex; changing one of these three lists does not
            // change the others.
            _trendComponentsDic.Add(QuotationLayoutKeys.NewThreeBoard, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.Environment,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // Third copy of the 13-entry list shared by the NewThreeBoard keys.
            _trendComponentsDic.Add(QuotationLayoutKeys.NewThreeBoardT, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.Environment,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // Bonds has 11 entries and is the only trend key without Environment.
            _trendComponentsDic.Add(QuotationLayoutKeys.Bonds, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // Fund matches Bonds entry for entry and adds Environment at the end, giving 12.
            _trendComponentsDic.Add(QuotationLayoutKeys.Fund, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.Environment
            });

            // SHSZ is the largest fixed trend list at 15 entries, matching the size IndexFuture
            // has before its conditional additions.
            _trendComponentsDic.Add(QuotationLayoutKeys.SHSZ, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.BlockList,
                ComponentType.StockTopRank,
                ComponentType.QHNewsList,
                ComponentType.FinanceReport,
                ComponentType.Environment,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // UK has 9 entries, the same set as USA below but in a different order, ending with
            // Environment.
            _trendComponentsDic.Add(QuotationLayoutKeys.UK, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.FinanceReport,
                ComponentType.NewsList,
                ComponentType.StockTopRank,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.Environment
            });

            // USA has 9 entries with Environment third rather than last.
            _trendComponentsDic.Add(QuotationLayoutKeys.USA, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.Environment,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });

            // YesterdayUpperBlock has 12 entries, with IndexList placed after FinanceReport.
            _trendComponentsDic.Add(QuotationLayoutKeys.YesterdayUpperBlock, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.Environment,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.IndexList,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport
            });
        }

        /// <summary>
        /// Fills the candle table with the same 17 page keys as the trend table. Candle lists use
        /// EnvironmentButtom where trend lists use Environment: no candle list here contains
        /// Environment, and no trend list contains EnvironmentButtom.
        /// </summary>
        private void InitCandleComponentDic()
        {
            // Like the trend builder, reads the Level2 flag at construction, but no candle list
            // depends on it.
            bool isLevel2 = CurrentToken.AuthPassport.IsLevel2 ? true : false;

            // Cleared before the Add calls for the same reason as the trend table: Add rejects
            // duplicate keys.
            _candleComponentsDic.Clear();

            // Block has 20 entries and, unlike most candle keys, no EnvironmentButtom.
            _candleComponentsDic.Add(QuotationLayoutKeys.Block, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndustryTopRank,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.OverseasSymbol,
                ComponentType.FinanceReport,
                ComponentType.IndexList,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.CandleChart,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.NewsReport,
                ComponentType.NewsList,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // Exchange has 19 entries and omits both IndexList and IndustryTopRank.
            _candleComponentsDic.Add(QuotationLayoutKeys.Exchange, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.CandleChart,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // GoldSpot has 20 entries; compared with Exchange it adds IndustryTopRank.
            _candleComponentsDic.Add(QuotationLayoutKeys.GoldSpot, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.IndustryTopRank,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // IndexFuture starts with 21 entries, the largest fixed candle list together with
            // INDEX.
            _candleComponentsDic.Add(QuotationLayoutKeys.IndexFuture, new List<ComponentType>(){
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.IndustryTopRank,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.OverseasSymbol,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.NewsReport,
                ComponentType.NewsList,
                ComponentType.FlexibleStatement,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // Mirrors the trend case, with FuturesCandlePanel instead of FuturesTrendPanel. For
            // example, when ProductType is not Protocol1 this list grows from 21 to 23 entries,
            // and the two new types come last.
            if (ApiController.Instance.ProductType != ProductType.Protocol1)
            {
                // Direct indexing is valid only because the IndexFuture entry was added just
                // above.
                _candleComponentsDic[QuotationLayoutKeys.IndexFuture].Add(ComponentType.FuturesCandlePanel);
                _candleComponentsDic[QuotationLayoutKeys.IndexFuture].Add(ComponentType.EconomicCalendar);
            }

            // Keyword-escaped global key with 20 entries.
            _candleComponentsDic.Add(QuotationLayoutKeys.@global, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.IndustryTopRank,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });
                

            // hongkong has 13 entries and no ranking below StockTopRank, no interval statistics
            // and no EnvironmentButtom; UK and USA hold the same 13 types.
            _candleComponentsDic.Add(QuotationLayoutKeys.hongkong, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });
            
            // INDEX has 21 entries, the same count as IndexFuture before its product-type
            // additions.
            _candleComponentsDic.Add(QuotationLayoutKeys.INDEX, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.IndustryTopRank,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.NewsList,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });


            // LondonGold has 19 entries, the same types as Exchange in a different order.
            _candleComponentsDic.Add(QuotationLayoutKeys.LondonGold, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // NewThreeBoardIndex has 20 entries; NewThreeBoard and NewThreeBoardT below repeat it
            // exactly in their own list instances.
            _candleComponentsDic.Add(QuotationLayoutKeys.NewThreeBoardIndex, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // Same 20 entries as NewThreeBoardIndex, held in a separate list.
            _candleComponentsDic.Add(QuotationLayoutKeys.NewThreeBoard, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // Third copy of the 20-entry NewThreeBoard list.
            _candleComponentsDic.Add(QuotationLayoutKeys.NewThreeBoardT, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // Bonds has 20 entries; here it keeps EnvironmentButtom, even though its trend
            // counterpart has no Environment.
            _candleComponentsDic.Add(QuotationLayoutKeys.Bonds, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.CandleChart,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // Fund has 20 entries, with NewsList placed after NewsReport instead of near the top.
            _candleComponentsDic.Add(QuotationLayoutKeys.Fund, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.CandleChart,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.NewsList,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // YesterdayUpperBlock has 17 entries and lacks StructureView, EnvironmentButtom and
            // FlexibleStatement.
            _candleComponentsDic.Add(QuotationLayoutKeys.YesterdayUpperBlock, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.StockTopRank,
                ComponentType.IndexList,
                ComponentType.NewsList,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.OverseasSymbol,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // SHSZ has 20 entries.
            _candleComponentsDic.Add(QuotationLayoutKeys.SHSZ, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.IndexList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.IndustryBtmRank,
                ComponentType.StockBtmRank,
                ComponentType.CandleChart,
                ComponentType.IntervalStatistics,
                ComponentType.IntervalStatisticsDetail,
                ComponentType.EnvironmentButtom,
                ComponentType.NewsList,
                ComponentType.FlexibleStatement,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // UK has 13 entries, the same set as hongkong and USA, with FinanceReport second.
            _candleComponentsDic.Add(QuotationLayoutKeys.UK, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.FinanceReport,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.CandleChart,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });

            // USA has 13 entries, ordered like hongkong.
            _candleComponentsDic.Add(QuotationLayoutKeys.USA, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.NewsList,
                ComponentType.StructureView,
                ComponentType.StockTopRank,
                ComponentType.FinanceReport,
                ComponentType.CandleChart,
                ComponentType.OverseasSymbol,
                ComponentType.NewsReport,
                ComponentType.DrawingTool,
                ComponentType.IndexReport,
                ComponentType.OrgReport,
                ComponentType.IndexOrgReport,
                ComponentType.MinuteChart
            });
        }

        /// <summary>
        /// Tick views are configured for only two keys, GoldSpot and IndexFuture, so a tick lookup
        /// for any other page, such as SHSZ, falls through to an empty list.
        /// </summary>
        private void InitTickComponentDic()
        {
            // Cleared so the Add calls below cannot hit a duplicate-key exception if this runs
            // again.
            _tickComponentsDic.Clear();

            // GoldSpot and IndexFuture get identical four-entry tick lists, each its own instance;
            // neither depends on the product type.
            _tickComponentsDic.Add(QuotationLayoutKeys.GoldSpot, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.NewsList
            });

            _tickComponentsDic.Add(QuotationLayoutKeys.IndexFuture, new List<ComponentType>()
            {
                ComponentType.Chart,
                ComponentType.EnvironmentButtom,
                ComponentType.FlexibleStatement,
                ComponentType.NewsList
            });
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so a caller that adds or removes
        /// items changes what every later call for that key returns. An unknown key gets a new
        /// empty list that is not stored, so changes to it are lost. A null pageName makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        public List<ComponentType> GetTrendComponents(string pageName)
        {
            List<ComponentType> componentTypes;
            // TryGetValue does a single hash lookup and covers both the found and the missing case
            // without an exception.
            if (_trendComponentsDic.TryGetValue(pageName, out componentTypes))
            {
                return componentTypes;
            }
            else
            {
                // Built fresh on each miss, so callers can modify it without affecting the table.
                return new List<ComponentType>();
            }
        }

        /// <summary>
        /// Same lookup rules as GetTrendComponents, applied to the candle table: the stored list is
        /// returned by reference, and an unknown key gets a fresh empty list.
        /// </summary>
        public List<ComponentType> GetCandleComponents(string pageName)
        {
            List<ComponentType> componentTypes;
            if (_candleComponentsDic.TryGetValue(pageName, out componentTypes))
            {
                return componentTypes;
            }
            else
            {
                return new List<ComponentType>();
            }
        }

        /// <summary>
        /// Same lookup rules against the tick table, which holds only GoldSpot and IndexFuture;
        /// every other key returns a fresh empty list.
        /// </summary>
        public List<ComponentType> GetTickComponents(string pageName)
        {
            List<ComponentType> componentTypes;
            if (_tickComponentsDic.TryGetValue(pageName, out componentTypes))
            {
                return componentTypes;
            }
            else
            {
                return new List<ComponentType>();
            }
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. Unlike the per-key
        /// tables, it checks ProductType at call time: the 15 fixed types become 17 when the
        /// product is not Protocol1, with FuturesTrendPanel and EconomicCalendar appended last.
        /// </summary>
        public List<ComponentType> GetAllTrendComponents()
        {
            List<ComponentType> types = new List<ComponentType>()
                {ComponentType.BlockList, ComponentType.OverseasSymbol, ComponentType.IndexList, ComponentType.FinanceReport, ComponentType.Chart, ComponentType.IndustryTopRank, ComponentType.StockTopRank,ComponentType.IndustryBtmRank,ComponentType.StockBtmRank,ComponentType.NewsList,ComponentType.Environment,ComponentType.QHNewsList,ComponentType.NewsReport,ComponentType.DrawingTool,ComponentType.IndexReport
                };
            // This check runs on every call, so if ProductType changes after the singleton is
            // built, this result can differ from the IndexFuture list built at construction.
            if (ApiController.Instance.ProductType != ProductType.Protocol1)
            {
                types.Add(ComponentType.FuturesTrendPanel);
                types.Add(ComponentType.EconomicCalendar);
            }
            return types;
        }

        /// <summary>
        /// Also builds a new list per call: 21 fixed candle types, or 23 when the product is not
        /// Protocol1, with FuturesCandlePanel and EconomicCalendar appended.
        /// </summary>
        public List<ComponentType> GetAllCandleComponents()
        {
            List<ComponentType> types = new List<ComponentType>()
                {ComponentType.OverseasSymbol, ComponentType.IndexList, ComponentType.FinanceReport, ComponentType.Chart, ComponentType.IndustryTopRank,ComponentType.CandleChart,ComponentType.StructureView,ComponentType.StockTopRank,ComponentType.IndustryBtmRank,ComponentType.StockBtmRank,ComponentType.IntervalStatistics,ComponentType.IntervalStatisticsDetail,ComponentType.EnvironmentButtom,ComponentType.FlexibleStatement,ComponentType.NewsList,ComponentType.NewsReport,ComponentType.DrawingTool,ComponentType.IndexReport,ComponentType.OrgReport,ComponentType.IndexOrgReport,ComponentType.MinuteChart};
            // Evaluated at call time, like the trend variant above, rather than fixed at
            // construction.
            if (ApiController.Instance.ProductType != ProductType.Protocol1)
            {
                types.Add(ComponentType.FuturesCandlePanel);
                types.Add(ComponentType.EconomicCalendar);
            }
            return types;
        }

        /// <summary>
        /// Returns a new three-entry list on each call, with no product-type branch.
        /// </summary>
        public List<ComponentType> GetAllTickComponents()
        {
            List<ComponentType> types = new List<ComponentType>()
                {ComponentType.Chart, ComponentType.EnvironmentButtom, ComponentType.FlexibleStatement};
            return types;
        }

        /// <summary>
        /// Lock object for the double-checked creation in Instance; it is static because the
        /// instance it guards does not exist until creation finishes.
        /// </summary>
        private static object _lock = new object();
    }
}
