/*
 * Parses futures, option, combination and TAS codes with Code_F against the varieties that
 * Varieties.EnsureLoaded reads from the local backup cache. The constructor triggers that load,
 * which runs once per test process, and each test then only reads the static VarietyManager
 * tables. The expected keys show how the cached list is normalised: lowercase sr becomes SR,
 * uppercase A becomes a and if becomes IF, while the LME entry ca is not kept.
 */
using Flight.Base;
using Jalsavan.Sdk;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class FuturesSymbolTests : SdkStaticsTest
    {
        public FuturesSymbolTests()
        {
            Assert.True(Varieties.EnsureLoaded());
        }

        [Fact]
        public void Varieties_come_from_the_cache_when_the_web_is_down_and_parse_futures_codes()
        {
            var rebar = VarietyManager.VarietyInfos["rb"];
            Assert.Equal(Exchange_F.SHFE, rebar.Market);
            Assert.True(rebar.IsNightTrading);
            // Rebar's cached entry has one night span and three day spans, which gives four spans
            // and the night flag.
            Assert.Equal(4, rebar.TradeTimeList.Count);
            Assert.True(VarietyManager.VarietyInfos.ContainsKey("SR"));
            Assert.True(VarietyManager.VarietyInfos.ContainsKey("a"));
            Assert.True(VarietyManager.VarietyInfos.ContainsKey("IF"));
            Assert.False(VarietyManager.VarietyInfos.ContainsKey("ca"));

            var code = new Code_F("rb2605");
            Assert.False(code.IsBad);
            Assert.Equal(Exchange_F.SHFE, code.Exchange);
            Assert.Equal(ProductClass.ProdClassFuture, code.ProductClass);
            Assert.Equal("螺纹钢2605", code.GetChineseName());
        }

        [Fact]
        public void Zhengzhou_codes_keep_three_year_digits_and_show_four()
        {
            // A four-digit Zhengzhou year is cut to three in InstrumentId, so SR2705 becomes
            // SR705, and DisplayCode shows the four-digit form. Built from SR705 alone, the added
            // year digit is only checked to be some digit.
            var fourDigits = new Code_F("SR2705");
            var threeDigits = new Code_F("SR705");

            Assert.Equal("SR705", fourDigits.InstrumentId);
            Assert.Equal("SR2705", fourDigits.DisplayCode);
            Assert.Equal("SR705", threeDigits.InstrumentId);
            Assert.Matches("^SR[0-9]705$", threeDigits.DisplayCode);
            // Both spellings name the same contract under ==.
            Assert.True(fourDigits == threeDigits);
        }

        [Fact]
        public void An_option_code_names_its_target_strike_and_side()
        {
            // SR705 before the C is taken as the target contract and 6000 after it as the strike
            // price. The full text stays the InstrumentId, and the variety is SR.
            var option = new Code_F("SR705C6000");

            Assert.False(option.IsBad);
            Assert.Equal(ProductClass.ProdClassOption, option.ProductClass);
            Assert.Equal("SR705", option.TargetContract.InstrumentId);
            Assert.Equal(6000, option.ExecutePrice);
            Assert.Equal("SR705C6000", option.InstrumentId);
            Assert.Equal("SR", option.GetFutureVarietyCode());
        }

        [Fact]
        public void A_combination_code_gives_its_legs()
        {
            // The SP prefix and the & separator give a two-leg combination on DCE, matching the
            // cached arbitrage variety SP a&a. Legs are counted from 0, so index 2 gives null.
            var combo = new Code_F("SP a2605&a2609");

            Assert.False(combo.IsBad);
            Assert.Equal(ProductClass.ProdClassArbitrage, combo.ProductClass);
            Assert.Equal(Exchange_F.DCE, combo.Exchange);
            Assert.Equal("a2605", combo.GetLegSymbol(0));
            Assert.Equal("a2609", combo.GetLegSymbol(1));
            Assert.Null(combo.GetLegSymbol(2));
        }

        [Fact]
        public void A_tas_code_maps_to_its_future()
        {
            // The TAS suffix is removed to get the underlying future, and it is kept after the
            // Chinese variety name.
            var tas = new Code_F("rb2605TAS");

            Assert.True(tas.IsTAS());
            Assert.Equal("rb2605", tas.GetTASFutureSymbol());
            Assert.Equal("螺纹钢2605TAS", tas.GetChineseName());
        }

        [Theory]
        [InlineData("zz999")]
        [InlineData("")]
        public void A_code_of_no_known_variety_is_bad(string text)
        {
            // Both an unknown variety prefix and empty text give a bad code rather than throwing.
            Assert.True(new Code_F(text).IsBad);
        }
    }
}
