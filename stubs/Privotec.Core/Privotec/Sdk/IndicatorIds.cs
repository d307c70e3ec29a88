// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 系统指标的标识
    /// </summary>
    public static class IndicatorIds
    {
        public const string Candle9ZhuanIndicatorId = "Candle9Zhuan";
        public const string CandleADTMIndicatorId = "CandleADTM";
        public const string CandleARBRIndicatorId = "CandleARBR";
        public const string CandleATRIndicatorId = "CandleATR";
        public const string CandleAmountIndicatorId = "CandleAmount";
        public const string CandleAsiIndicatorId = "CandleAsi";
        public const string CandleB3612IndicatorId = "CandleB3612";
        public const string CandleBBIViceIndicatorId = "CandleBBIVice";
        public const string CandleBasisIndicatorId = "CandleBasis";
        public const string CandleBbiIndicatorId = "CandleBbi";
        public const string CandleBiasIndicatorId = "CandleBias";
        public const string CandleBollIndicatorId = "CandleBoll";
        public const string CandleCRIndicatorId = "CandleCR";
        public const string CandleCciIndicatorId = "CandleCci";
        public const string CandleCommodityIndicatorId = "CandleCommodity";
        public const string CandleDBCDIndicatorId = "CandleDBCD";
        public const string CandleDDIIndicatorId = "CandleDDI";
        public const string CandleDMAIndicatorId = "CandleDMA";
        public const string CandleDPOIndicatorId = "CandleDPO";
        public const string CandleDkxIndicatorId = "CandleDkx";
        public const string CandleDmiIndicatorId = "CandleDmi";
        public const string CandleEneIndicatorId = "CandleEne";
        public const string CandleExpmaIndicatorId = "CandleExpma";
        public const string CandleFutureQZXIndicatorId = "CandleFutureQZX";
        public const string CandleIndicatorId = "Candle";
        public const string CandleKDIndicatorId = "CandleKD";
        public const string CandleKdjIndicatorId = "CandleKdj";
        public const string CandleLgtMoneyIndicatorId = "CandleLgtMoney";
        public const string CandleLgtPositionIndicatorId = "CandleLgtPosition";
        public const string CandleLongLineIndicatorId = "CandleLongLine";
        public const string CandleMICDIndicatorId = "CandleMICD";
        public const string CandleMIIndicatorId = "CandleMI";
        public const string CandleMTMIndicatorId = "CandleMTM";
        public const string CandleMaIndicatorId = "CandleMa";
        public const string CandleMacdIndicatorId = "CandleMacd";
        public const string CandleMainSarIndicatorId = "CandleMainSar";
        public const string CandleNewDMAIndicatorId = "CandleNewDMA";
        public const string CandleOBVIndicatorId = "CandleOBV";
        public const string CandlePSYIndicatorId = "CandlePSY";
        public const string CandlePositionIndicatorId = "CandlePosition";
        public const string CandleQHLSRIndicatorId = "CandleQHLSR";
        public const string CandleRCCDIndicatorId = "CandleRCCD";
        public const string CandleRCIndicatorId = "CandleRC";
        public const string CandleROCIndicatorId = "CandleROC";
        public const string CandleRZRQIndicatorId = "CandleRZRQ";
        public const string CandleRsiIndicatorId = "CandleRsi";
        public const string CandleSARViceIndicatorId = "CandleSARVice";
        public const string CandleSRDMIndicatorId = "CandleSRDM";
        public const string CandleShortLineIndicatorId = "CandleShortLine";
        public const string CandleTASVolumeIndicatorId = "CandleTASVolume";
        public const string CandleTRIXIndicatorId = "CandleTRIX";
        public const string CandleVolumeIndicatorId = "CandleVolume";
        public const string CandleVrIndicatorId = "CandleVr";
        public const string CandleWrIndicatorId = "CandleWr";
        public const string CandleWuXianPuIndicatorId = "CandleWuXianPu";
        public const string CandleZDZBIndicatorId = "CandleZDZB";
        public const string TickIndicatorId = "Tick";
        public const string TickVolumeIndicatorId = "TickVolume";
        public const string Trend9ZhuanIndicatorId = "Trend9Zhuan";
        public const string TrendBeatIndicatorId = "TrendBeat";
        public const string TrendBigVolumeIndicatorId = "TrendBigVolume";
        public const string TrendFutureQZXVolumeIndicatorId = "TrendFutureQZXVolume";
        public const string TrendIndicatorId = "Trend";
        public const string TrendKdjIndicatorId = "TrendKdj";
        public const string TrendMacdIndicatorId = "TrendMacd";
        public const string TrendPositionIndicatorId = "TrendPosition";
        public const string TrendRsiIndicatorId = "TrendRsi";
        public const string TrendTASVolumeIndicatorId = "TrendTASVolume";
        public const string TrendVolumeIndicatorId = "TrendVolume";
        public const string TrendYesterdayVolumeIndicatorId = "TrendYesterdayVolume";
    }
}
