/*
 * Tests formula building and parsing for custom spreads. Formulas are built item by item in
 * DiyArbitrageParseInfo. The tests read back each leg's ratio sign from GetPeibiDic, the prefix
 * request string, and the infix display text. They also check that ExpressionParse converts
 * between prefix and infix token lists in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Jalsavan.Sdk.DiyArbitrage;
using Privotec.Core;
using Xunit;

namespace Program.Tests.JalsavanSdk
{
    [Collection("JalsavanSdk statics")]
    public class DiyArbitrageFormulaTests : SdkStaticsTest
    {
        private static readonly Security Rebar = new Security(Markets.ShangHaiFutures, "rb2605");
        private static readonly Security IronOre = new Security(Markets.DaLianFutures, "i2605");
        private static readonly Security Coke = new Security(Markets.DaLianFutures, "j2605");

        /// <summary>
        /// A leg item's Content is the contract code. Its Security carries the market used in the
        /// prefix string.
        /// </summary>
        private static ExpItemInfo Leg(Security security) => new ExpItemInfo { ItemType = ExpItemType.Security, Security = security, Content = security.Code.ToString() };

        private static ExpItemInfo Op(string op) => new ExpItemInfo { ItemType = ExpItemType.Operator, Content = op };

        private static ExpItemInfo Number(string value) => new ExpItemInfo { ItemType = ExpItemType.Coefficient, Content = value };

        [Fact]
        public void Formula_of_two_contracts_gives_legs_ratios_and_a_prefix_that_loads_back()
        {
            var info = new DiyArbitrageParseInfo();
            foreach (var item in new[] { Leg(Rebar), Op("-"), Number("2"), Op("*"), Leg(IronOre) })
            {
                info.AddItem(item);
            }

            var ratios = info.GetPeibiDic();
            // Ratios hold only each leg's sign. The 2 coefficient doesn't change them, so IronOre
            // gets -1, not -2.
            Assert.Equal(1, ratios[Rebar]);
            Assert.Equal(-1, ratios[IronOre]);
            var prefix = info.GetPrefixRequestArg();
            // For rb2605 - 2*i2605, the legs are written as Market:Code:sign, while operators and
            // numbers stay as plain tokens.
            Assert.Equal("-,ShangHaiFutures:rb2605:1,*,2,DaLianFutures:i2605:-1", prefix);

            var loaded = new DiyArbitrageParseInfo(prefix);
            // Loading the prefix back gives the compact infix text, the distinct legs in formula
            // order, and the same prefix string.
            Assert.Equal("rb2605-2*i2605", loaded.GetInfixShowTip());
            Assert.Equal(new[] { Rebar, IronOre }, loaded.GetDistinctSecurities());
            Assert.Equal(prefix, loaded.GetPrefixRequestArg());
        }

        [Fact]
        public void Legs_added_inside_brackets_after_a_minus_are_sold()
        {
            var info = new DiyArbitrageParseInfo();
            foreach (var item in new[] { Leg(Rebar), Op("-"), Op("("), Leg(IronOre), Op("+"), Leg(Coke), Op(")") })
            {
                info.AddItem(item);
            }

            var ratios = info.GetPeibiDic();
            // The minus before the bracket turns both legs inside it into sells.
            Assert.Equal(new[] { 1, -1, -1 }, new[] { ratios[Rebar], ratios[IronOre], ratios[Coke] });
        }

        [Fact]
        public void A_leg_added_after_the_ratios_were_read_gets_its_own_ratio()
        {
            var info = new DiyArbitrageParseInfo("+,ShangHaiFutures:rb2605:1,DaLianFutures:i2605:1");
            info.GetPeibiDic();

            info.AddItem(Op("-"));
            info.AddItem(Leg(Coke));

            // The later "-" makes the earlier formula its left operand, so the prefix gains a
            // leading "-,", and Coke is given -1.
            Assert.Equal(-1, info.GetPeibiDic()[Coke]);
            Assert.Equal("-,+,ShangHaiFutures:rb2605:1,DaLianFutures:i2605:1,DaLianFutures:j2605:-1", info.GetPrefixRequestArg());
        }

        [Theory]
        [InlineData("-,A,+,B,C", "A - ( B + C )")]
        [InlineData("/,A,*,B,C", "A / ( B * C )")]
        [InlineData("*,-,*,+,a,b,c,d,e", "( ( a + b ) * c - d ) * e")]
        [InlineData("-,+,A,B,C", "A + B - C")]
        public void Prefix_to_infix_keeps_the_brackets_the_formula_needs(string prefix, string infix)
        {
            var tokens = ExpressionParse.PrefixToInfix(prefix.Split(',').ToList());
            Assert.Equal(infix, string.Join(" ", tokens));

            var back = new List<string>();
            ExpressionParse.GetPrefixOrder(ExpressionParse.ParseExpressionByInfix(tokens), back);
            // Converting the infix back through the expression tree must rebuild the original
            // prefix tokens.
            Assert.Equal(prefix, string.Join(",", back));
        }

        [Fact]
        public void A_formula_ending_in_an_operator_is_refused()
        {
            var info = new DiyArbitrageParseInfo();
            info.AddItem(Leg(Rebar));
            info.AddItem(Op("+"));

            // A formula that ends in an operator gives no prefix, only null.
            Assert.Null(info.GetPrefixRequestArg());
        }

        [Fact]
        public void Loading_stops_at_a_leg_without_a_whole_ratio()
        {
            var info = new DiyArbitrageParseInfo("+,ShangHaiFutures:rb2605:1,DaLianFutures:i2605:half");

            // "half" is not a whole number, so loading stops there and leaves only the first leg
            // and the operator.
            Assert.Equal(new[] { "rb2605", "+" }, info.GetInfixShowList());
        }
    }
}
