// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Core
{
    /// <summary>
    /// 市场: 以名称区分; 种类决定它属于期货、期权、套利等哪一类
    /// </summary>
    public class Market
    {
        [Flags]
        public enum Kind
        {
            None = 0,
            HomeFutures = 1,
            Option = 2,
            Arbitrage = 4,
            DiyArbitrage = 8,
            IndexFuture = 16,
            OtcFund = 32,
            Bond = 64,
            StockA = 128,
            Hongkong = 256,
        }

        public static readonly Market BadMarket = new Market(string.Empty, Kind.None, null);

        private readonly string _name;
        private readonly Kind _kind;

        public Market(string name, Kind kind, MarketInfo info)
        {
            _name = name ?? string.Empty;
            _kind = kind;
            Info = info;
        }

        public MarketInfo Info { get; }

        public bool IsBad => string.IsNullOrEmpty(_name);

        /// <summary>一对多的市场(如期权挂在其标的市场下)取上级市场; 没有上级的就是自己</summary>
        public Market ParentMarket => this;

        /// <summary>旧编号为 0 的是新市场</summary>
        public bool IsNewMarket() => Info == null || Info.OldID == 0;

        public string OldIdOrNewMarket => IsNewMarket() ? _name : Info.OldID.ToString();

        public bool IsOption() => (_kind & Kind.Option) != 0;

        public bool IsHomeFutures() => (_kind & Kind.HomeFutures) != 0;

        public bool IsIndexFuture() => (_kind & Kind.IndexFuture) != 0;

        public bool IsArbitrageMarket() => (_kind & Kind.Arbitrage) != 0;

        public bool IsDiyArbitrageMarket() => (_kind & Kind.DiyArbitrage) != 0;

        public bool IsOtcFund() => (_kind & Kind.OtcFund) != 0;

        /// <summary>可以下单的国内期货市场</summary>
        public bool IsProOrderFuture() => IsHomeFutures();

        /// <summary>可以下单的国内期权市场</summary>
        public bool IsProOrderOption() => IsOption();

        /// <summary>支持替换(主连换月)的国内期货市场</summary>
        public bool IsReplaceFutures() => IsHomeFutures();

        /// <summary>债券市场</summary>
        public bool IsOneofBonds() => (_kind & Kind.Bond) != 0;

        /// <summary>沪深A股市场</summary>
        public bool IsOneOfShanghaiShenzhenStockA() => (_kind & Kind.StockA) != 0;

        /// <summary>香港市场</summary>
        public bool IsOneOfHongkong() => (_kind & Kind.Hongkong) != 0;

        /// <summary>期货或现货市场 (这里只有国内期货)</summary>
        public bool IsFutureOrSpot() => IsHomeFutures();

        /// <summary>国内期货市场</summary>
        public bool IsChinaFutures() => IsHomeFutures();

        /// <summary>有秒级周期的国内期货市场</summary>
        public bool IsHasSecondPeriodChinaFutures() => IsHomeFutures();

        public bool IsOneOfStockB() => IsOneOf(Markets.ShenzhenStockB);

        public bool IsForeignExchange() => Equals(Markets.foreign_exchange);

        /// <summary>外盘 (境外期货与美股指数)</summary>
        public bool IsOneOfForeign() => IsOneOf(Markets.ForeignFutures, Markets.UsaIndex, Markets.UsaAmes, Markets.UsaNasdaqQ, Markets.UsaNasdaqS, Markets.UsaNyse) || IsCMERealtimeMarket();

        /// <summary>CME 集团的实时行情市场</summary>
        public bool IsCMERealtimeMarket() => IsOneOf(Markets.UCTF, Markets.UNXF, Markets.UCXF, Markets.UMEF);

        public static bool IsNullOrBad(Market market) => market is null || market.IsBad;

        public bool IsOneOf(params Market[] markets) => markets != null && Array.IndexOf(markets, this) >= 0;

        /// <summary>期货类市场 (期货, 期权, 套利)</summary>
        public bool IsFuturesSelf() => (_kind & (Kind.HomeFutures | Kind.Option | Kind.Arbitrage | Kind.DiyArbitrage)) != 0;

        /// <summary>按名称或旧编号找到市场; 找不到时按名称新建一个无种类的市场</summary>
        public static Market Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return BadMarket;
            }
            return Markets.Find(text) ?? new Market(text, Kind.None, null);
        }

        public override string ToString() => _name;

        public override bool Equals(object obj) => obj is Market m && m._name == _name;

        public override int GetHashCode() => _name.GetHashCode();

        public static bool operator ==(Market lhs, Market rhs) => ReferenceEquals(lhs, rhs) || (lhs is not null && lhs.Equals(rhs));

        public static bool operator !=(Market lhs, Market rhs) => !(lhs == rhs);
    }
}
