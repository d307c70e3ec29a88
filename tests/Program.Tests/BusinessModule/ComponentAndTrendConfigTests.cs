/*
 * Tests two singletons. FuncComponentConfigManager gives the chart components each quote page
 * offers for the current product type. TrendConfigManager stores, per window and chart group, how
 * many trend days are overlaid. The component test signs in and switches ApiController's
 * ProductType, setting it back to FuturesIntelligent at the end because the collection shares that
 * state.
 */
using Flight.API;
using Jalsavan.Sdk;
using Privotec.BusinessModule;
using Privotec.Core;
using Privotec.Interface;
using Xunit;

namespace Program.Tests.BusinessModule
{
    [Collection(BusinessModuleCollection.Name)]
    public class ComponentAndTrendConfigTests
    {
        [Fact]
        public void A_quote_page_offers_its_chart_components_and_futures_panels_only_outside_protocol1()
        {
            BusinessModuleCollection.SignIn("components");
            ApiController.Instance.ProductType = ProductType.FuturesIntelligent;
            var manager = FuncComponentConfigManager.Instance;

            Assert.Contains(ComponentType.FuturesTrendPanel, manager.GetTrendComponents(QuotationLayoutKeys.IndexFuture));
            Assert.Contains(ComponentType.MinuteChart, manager.GetCandleComponents(QuotationLayoutKeys.USA));
            // Equal rather than Contains, so both the members and their order are fixed.
            Assert.Equal(new[] { ComponentType.Chart, ComponentType.EnvironmentButtom, ComponentType.FlexibleStatement, ComponentType.NewsList }, manager.GetTickComponents(QuotationLayoutKeys.GoldSpot));
            // An unknown page key gives an empty list, not null.
            Assert.Empty(manager.GetCandleComponents("NoSuchPage"));
            Assert.Contains(ComponentType.FuturesCandlePanel, manager.GetAllCandleComponents());

            // Under Protocol1 the futures panels and the economic calendar are left out of the
            // all-components lists.
            ApiController.Instance.ProductType = ProductType.Protocol1;
            Assert.DoesNotContain(ComponentType.FuturesTrendPanel, manager.GetAllTrendComponents());
            Assert.DoesNotContain(ComponentType.EconomicCalendar, manager.GetAllCandleComponents());
            ApiController.Instance.ProductType = ProductType.FuturesIntelligent;
        }

        [Theory]
        [InlineData(15, 10)]
        [InlineData(0, 1)]
        [InlineData(4, 4)]
        public void A_windows_overlaid_trend_days_are_kept_between_1_and_10_until_the_window_closes(int set, int expected)
        {
            var trend = TrendConfigManager.GetInstance();
            // Each case uses its own window name, so stored counts from other cases cannot leak
            // in.
            var window = "win-" + set;

            trend.SetMultipleTrendCount(set, ChartGroupBusType.MultiPeriod, window);

            Assert.Equal(expected, trend.GetMultipleTrendCount(true, ChartGroupBusType.MultiPeriod, 7, window));
            // With the first argument false, the stored count is not used and 1 comes back.
            Assert.Equal(1, trend.GetMultipleTrendCount(false, ChartGroupBusType.MultiPeriod, 7, window));
            // Closing the window drops its stored count, so the same query falls back to 1.
            ConsoleEvents.InvokeLayoutWindowClosed(window);
            Assert.Equal(1, trend.GetMultipleTrendCount(true, ChartGroupBusType.MultiPeriod, 7, window));
        }

        [Fact]
        public void Own_column_chart_groups_keep_their_local_count()
        {
            var trend = TrendConfigManager.GetInstance();

            trend.SetMultipleTrendCount(5, ChartGroupBusType.交易画面, "win-local");

            // For the 交易画面 group, the third argument (3) comes back and the stored 5 is ignored.
            // MultiPeriod was never set for this window, so it gives 1.
            Assert.Equal(3, trend.GetMultipleTrendCount(true, ChartGroupBusType.交易画面, 3, "win-local"));
            Assert.Equal(1, trend.GetMultipleTrendCount(true, ChartGroupBusType.MultiPeriod, 3, "win-local"));
        }
    }
}
