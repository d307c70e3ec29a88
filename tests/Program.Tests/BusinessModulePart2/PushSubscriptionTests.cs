using Privotec.BusinessModule;
using Privotec.Core;
using Program.Tests.BusinessModule;
using Xunit;

namespace Program.Tests.BusinessModulePart2
{
    /// <summary>
    /// The push checks of the data-check page. The step that reports a received push names the
    /// page (a WPF control), so only the subscription step runs here.
    /// </summary>
    [Collection(BusinessModuleCollection.Name)]
    public class PushSubscriptionTests
    {
        /// <summary>
        /// When the data center cannot be reached the subscription is bad and the package is
        /// marked failed at once; when it answers, the package waits for the first push.
        /// </summary>
        [Theory]
        [InlineData(true, false, ResultType.Fail)]
        [InlineData(false, false, ResultType.Fail)]
        [InlineData(true, true, ResultType.Default)]
        [InlineData(false, true, ResultType.Default)]
        public void Subscription_marks_the_package_failed_only_when_unreachable(bool trend, bool reachable, ResultType expected)
        {
            IPushDoSubcribe check = trend ? new TrendPushDoSubcribe() : new WatchPushDoSubcribe();
            var package = new SecurityPackage("推送", "订阅", "sub trend 1A0001", check);
            var old = DataCenter.Current.Server;
            try
            {
                DataCenter.Current.Server = reachable ? request => new byte[0] : null;

                check.PushPackage(package);

                Assert.Equal(expected, package._Result);
            }
            finally
            {
                DataCenter.Current.Server = old;
            }
        }
    }
}
