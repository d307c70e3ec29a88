using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Privotec.BusinessModule;
using Privotec.Sdk;
using Program.Tests.BusinessModule;
using Xunit;

namespace Program.Tests.BusinessModulePart2
{
    [Collection(BusinessModuleCollection.Name)]
    public class ExitStatisticsTests
    {
        /// <summary>
        /// At exit PushStatusData reports each page's status through the telemetry stand-in as
        /// (status text, status name) on the status's page, built from the personal configuration,
        /// chart settings and notification switches. PushStatusData itself also runs the left-list
        /// status, which asks the framework's Helpers (a WPF type) for the user directory, so here
        /// the same status list is run without that one entry.
        /// </summary>
        [Fact]
        public void PushStatusData_reports_each_status_with_its_name_and_page()
        {
            var reports = Push(config =>
            {
                config.SetValue("layouts/SHSZ/candle_index", "MA,MACD,,KDJ", false);
                config.SetValue("light_chart_group_global", "2", false);
                ChartConfigManager.ChartShowConfig = new ChartShowConfig { KLineTypeName = "AmericanLine", CountDown = new CountDownConfig { CountDownStatus = true } };
                NotificationSetManger.Current.SetValue(NotificationTypes.MustRead, "popuWindow", false);
                CbsHelpers.table_Item_Location = "右侧";
                CbsHelpers.FlashNewsOpen = true;
            });

            Assert.Equal(new[]
            {
                (PageNames.QuotationPage, "指标个数3|指标状态"),
                (PageNames.GlobalPage, "消息订阅_12345|消息中心"),
                (PageNames.GlobalPage, "弹窗提醒_1345|消息中心"),
                (PageNames.QuotationPage, "右侧_盘口|沪深指数"),
                (PageNames.QuotationPage, "开启|快讯"),
                (PageNames.GlobalMarketPage, "周线|指数_简版图表"),
                (PageNames.GlobalPage, "美国线图|K线类型"),
                (PageNames.GlobalPage, "K线倒计时已经开启|K线倒计时"),
            }, reports);
        }

        /// <summary>
        /// With nothing saved the defaults are reported: the day line for the light
        /// chart, the normal K-line name and a closed countdown.
        /// </summary>
        [Fact]
        public void Unset_settings_report_the_defaults()
        {
            var reports = Push(config =>
            {
                ChartConfigManager.ChartShowConfig = new ChartShowConfig();
                CbsHelpers.FlashNewsOpen = false;
            });

            Assert.Contains((PageNames.QuotationPage, "关闭|快讯"), reports);
            Assert.Contains((PageNames.GlobalMarketPage, "日线|指数_简版图表"), reports);
            Assert.Contains((PageNames.GlobalPage, "普通K线类型|K线类型"), reports);
            Assert.Contains((PageNames.GlobalPage, "K线倒计时已经关闭|K线倒计时"), reports);
        }

        /// <summary>
        /// Runs the status list that PushStatusData reports (all but the left-list entry) on a fresh
        /// personal configuration in a temp directory and returns each report as (page, "value|name").
        /// </summary>
        private static List<(string, string)> Push(Action<personal_center> arrange)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cbs-" + Guid.NewGuid().ToString("N"));
            string oldPath = personal_center.instance.ConfigurationPath;
            var oldChart = ChartConfigManager.ChartShowConfig;
            try
            {
                personal_center.instance.ConfigurationPath = Path.Combine(dir, "personal_configuration.xml");
                personal_center.instance.init_personal_configuration();
                arrange(personal_center.instance);

                var statuses = (List<Global_Status>)typeof(CbsHelpers).GetField("Get_Page_Status_Func", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var reports = new List<(string, string)>();
                foreach (var status in statuses.Where(s => s.statusName != "左侧列表"))
                {
                    var values = status.func();
                    while (values.MoveNext())
                    {
                        reports.Add((status.page, values.Current + "|" + status.statusName));
                    }
                }
                return reports;
            }
            finally
            {
                NotificationSetManger.Current.SetValue(NotificationTypes.MustRead, "popuWindow", true);
                ChartConfigManager.ChartShowConfig = oldChart;
                personal_center.instance.ConfigurationPath = oldPath;
                personal_center.instance.init_personal_configuration();
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
