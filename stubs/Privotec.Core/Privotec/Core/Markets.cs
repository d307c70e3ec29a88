// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core
{
    /// <summary>
    /// 程序用到的市场; 名称即成员名
    /// </summary>
    public static class Markets
    {
        private static readonly List<Market> _all = new List<Market>();

        private static Market Add(string name, Market.Kind kind)
        {
            var market = new Market(name, kind, new MarketInfo());
            _all.Add(market);
            return market;
        }

        public static readonly Market ShangHaiFutures = Add(nameof(ShangHaiFutures), Market.Kind.HomeFutures);
        public static readonly Market DaLianFutures = Add(nameof(DaLianFutures), Market.Kind.HomeFutures);
        public static readonly Market ZhengZhouFutures = Add(nameof(ZhengZhouFutures), Market.Kind.HomeFutures);
        public static readonly Market GuangZhouFutures = Add(nameof(GuangZhouFutures), Market.Kind.HomeFutures);
        public static readonly Market IndexFuture = Add(nameof(IndexFuture), Market.Kind.HomeFutures | Market.Kind.IndexFuture);
        public static readonly Market CommodityIndex = Add(nameof(CommodityIndex), Market.Kind.HomeFutures);
        public static readonly Market IndexOption = Add(nameof(IndexOption), Market.Kind.Option);
        public static readonly Market ZZOption = Add(nameof(ZZOption), Market.Kind.Option);
        public static readonly Market DLOption = Add(nameof(DLOption), Market.Kind.Option);
        public static readonly Market SHOption = Add(nameof(SHOption), Market.Kind.Option);
        public static readonly Market GZOption = Add(nameof(GZOption), Market.Kind.Option);
        public static readonly Market UZFM = Add(nameof(UZFM), Market.Kind.Arbitrage);
        public static readonly Market UDFM = Add(nameof(UDFM), Market.Kind.Arbitrage);
        public static readonly Market UGAM = Add(nameof(UGAM), Market.Kind.Arbitrage);
        public static readonly Market UUAM = Add(nameof(UUAM), Market.Kind.DiyArbitrage);
        public static readonly Market ShanghaiIndex = Add(nameof(ShanghaiIndex), Market.Kind.None);
        public static readonly Market ShenzhenIndex = Add(nameof(ShenzhenIndex), Market.Kind.None);
        public static readonly Market ShanghaiBond = Add(nameof(ShanghaiBond), Market.Kind.Bond);
        public static readonly Market ShenzhenBond = Add(nameof(ShenzhenBond), Market.Kind.Bond);
        public static readonly Market foreign_exchange = Add(nameof(foreign_exchange), Market.Kind.None);
        public static readonly Market SpecialFutures = Add(nameof(SpecialFutures), Market.Kind.None);
        public static readonly Market ForeignFutures = Add(nameof(ForeignFutures), Market.Kind.None);
        public static readonly Market PreciousMetal = Add(nameof(PreciousMetal), Market.Kind.None);
        public static readonly Market UsaIndex = Add(nameof(UsaIndex), Market.Kind.None);
        public static readonly Market HongkongIndex = Add(nameof(HongkongIndex), Market.Kind.Hongkong);
        public static readonly Market ShanghaiStockA = Add(nameof(ShanghaiStockA), Market.Kind.StockA);
        public static readonly Market ShenzhenStockA = Add(nameof(ShenzhenStockA), Market.Kind.StockA);
        public static readonly Market ShenzhenStockB = Add(nameof(ShenzhenStockB), Market.Kind.None);
        public static readonly Market ShenzhenFund = Add(nameof(ShenzhenFund), Market.Kind.None);
        public static readonly Market HongkongStock = Add(nameof(HongkongStock), Market.Kind.Hongkong);
        public static readonly Market UsaAmes = Add(nameof(UsaAmes), Market.Kind.None);
        public static readonly Market UsaNasdaqQ = Add(nameof(UsaNasdaqQ), Market.Kind.None);
        public static readonly Market UsaNasdaqS = Add(nameof(UsaNasdaqS), Market.Kind.None);
        public static readonly Market UsaNyse = Add(nameof(UsaNyse), Market.Kind.None);
        public static readonly Market NewThreeBoardA = Add(nameof(NewThreeBoardA), Market.Kind.None);
        public static readonly Market NewThreeBoardB = Add(nameof(NewThreeBoardB), Market.Kind.None);
        public static readonly Market NewThreeBoardT = Add(nameof(NewThreeBoardT), Market.Kind.None);
        public static readonly Market UKQBYG = Add(nameof(UKQBYG), Market.Kind.None);
        public static readonly Market UCTF = Add(nameof(UCTF), Market.Kind.None);
        public static readonly Market UNXF = Add(nameof(UNXF), Market.Kind.None);
        public static readonly Market UCXF = Add(nameof(UCXF), Market.Kind.None);
        public static readonly Market UMEF = Add(nameof(UMEF), Market.Kind.None);
        public static readonly Market SHANGFOption = Add(nameof(SHANGFOption), Market.Kind.Option);
        public static readonly Market SHENFOption = Add(nameof(SHENFOption), Market.Kind.Option);
        public static readonly Market USHA = Add(nameof(USHA), Market.Kind.None);
        public static readonly Market USZA = Add(nameof(USZA), Market.Kind.None);
        public static readonly Market USTM = Add(nameof(USTM), Market.Kind.None);
        public static readonly Market USHT = Add(nameof(USHT), Market.Kind.None);
        public static readonly Market StockOff = Add(nameof(StockOff), Market.Kind.None);
        public static readonly Market UZZI = Add(nameof(UZZI), Market.Kind.None);
        public static readonly Market UCMI = Add(nameof(UCMI), Market.Kind.None);

        /// <summary>按名称或旧编号查找</summary>
        public static Market Find(string text)
        {
            foreach (var market in _all)
            {
                if (market.ToString() == text || (!market.IsNewMarket() && market.Info.OldID.ToString() == text))
                {
                    return market;
                }
            }
            return null;
        }
    }
}
