/*
 * Collects the current state of several UI settings and sends each as a status action through
 * CbasControl. Get_Page_Status_Func pairs a page and a status name with an iterator method.
 * PushStatusData runs each iterator and sends every string it yields, with the status name, as
 * action 24592. The iterators read saved layout and personal settings, chart configuration,
 * notification settings and a per-user XML file. They also read the static fields FlashNewsOpen
 * and table_Item_Location at push time.
 */
using Privotec.Sdk;
using Privotec.Core;
using System.Collections.Generic;
using Privotec.UI.StandardWindows;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Privotec.Util;
using Jalsavan.Sdk;
using static Jalsavan.Sdk.NewProtocol;
using System.Text;
using Privotec.Cbas;
using Privotec.Interface;
using System.Xml;
using System.IO;
using Privotec.Sdk.ModuleModel;
using Privotec.UI.Theming;
using System;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// One status to send: its page, the iterator producing its values, and how each value is
    /// named. statusNameFormat, when set, is formatted with the 1-based index of the yielded value;
    /// send_as_keyvalue sends "key=value" instead of the bare value.
    /// </summary>
    public class Global_Status
    {
        public string page { get; set; }
        public Func<IEnumerator<string>> func { get; set; }
        public string statusName { get; set; }
        public string statusNameFormat { get; set; }
        public string key { get; set; }
        public bool send_as_keyvalue { get; set; } = false;
    }
    public class CbsHelpers
    {
        /// <summary>
        /// Eight entries sent in this order; none sets statusNameFormat or send_as_keyvalue, so
        /// every value goes out under its statusName.
        /// </summary>
        internal static List<Global_Status> Get_Page_Status_Func = new List<Global_Status>
        {
            new Global_Status{ page=PageNames.QuotationPage, func = GetHsCandleSeriesCount , statusName = "指标状态"},
            new Global_Status{ page=PageNames.GlobalPage, func = GetNotificationSetttings , statusName = "消息中心"},
            new Global_Status{ page=PageNames.QuotationPage, func = GetHSindex , statusName = "沪深指数"},
            new Global_Status{ page=PageNames.QuotationPage, func = GetFlashNews , statusName = "快讯"},
            new Global_Status{ page=PageNames.QuotationPage, func = GetLeftItemStatus , statusName = "左侧列表"},
            new Global_Status{ page=PageNames.GlobalMarketPage, func = GetLightChartStatus , statusName = "指数_简版图表"},
            new Global_Status{ page=PageNames.GlobalPage, func = GetKLineTypeStatus , statusName = "K线类型"},
            new Global_Status{ page = PageNames.GlobalPage, func = GetCountDownConfig,statusName = "K线倒计时" }
        };

        /// <summary>
        /// Iterator bodies run only when PushStatusData calls MoveNext, so settings are read at
        /// push time. Counts non-empty comma-separated indicator entries, e.g. "MA,MACD," gives
        /// 指标个数2.
        /// </summary>
        internal static IEnumerator<string> GetHsCandleSeriesCount()
        {
            var trend_index = personal_center.instance.GetLayoutValue("SHSZ", "candle_index");
            var trend_index_list = trend_index.Split(',').Where(it => !string.IsNullOrEmpty(it));
            var cbsText = trend_index_list.Count().ToString();
            yield return "指标个数" + cbsText;
        }

        internal static IEnumerator<string> GetKLineTypeStatus()
        {
            var type = ChartConfigManager.ChartShowConfig.KLineTypeName;
            // Any name not listed, including null, maps to the ordinary K-line label.
            string KlineName = type switch
            {
                "AverageKLine" => "平均K线图",
                "SolidKLine" => "实心K线图",
                "AmericanLine" => "美国线图",
                "BaseLineMap" => "基准线图",
                "LinearMap" => "线线图",
                _ => "普通K线类型",
            };
            yield return KlineName;
        }
        internal static IEnumerator<string> GetCountDownConfig()
        {
            string cbsText = "";
            var status = ChartConfigManager.ChartShowConfig.CountDown.CountDownStatus;
            if (status)
                cbsText = "K线倒计时已经开启";
            else
                cbsText = "K线倒计时已经关闭";
            yield return cbsText;
        }
        internal static IEnumerator<string> GetNotificationSetttings()
        {
            // The 1-based positions in this list are what get appended below, so the output
            // encodes enabled types by list order, not by their NotificationTypes values.
            List<int> enums = new List<int>()
            {
                NotificationTypes.PrivotecPush,
                NotificationTypes.MustRead,
                NotificationTypes.RealtimeAnalysis,
                NotificationTypes.SelfStockInfo,
                NotificationTypes.TradeChance
            };

            StringBuilder str = new StringBuilder("消息订阅_");
            StringBuilder str2 = new StringBuilder("弹窗提醒_");
            var index = 1;
            // Example: if types 1 and 3 are subscribed and only type 2 pops up, the yields are
            // 消息订阅_13 and 弹窗提醒_2; with nothing enabled, just the two prefixes.
            foreach (var item in enums)
            {
                if (NotificationSetManger.Current.GetValue(item, "Subscrip"))
                    str.Append(index);
                if (NotificationSetManger.Current.GetValue(item, "popuWindow"))
                    str2.Append(index);
                index++;
            }
            yield return str.ToString();
            yield return str2.ToString();
        }
        internal static IEnumerator<string> GetHSindex()
        {
            // A null table_Item_Location concatenates as empty, yielding just the suffix.
            var location = CbsHelpers.table_Item_Location + "_盘口";
            yield return location;
        }
        internal static IEnumerator<string> GetLightChartStatus()
        {
            // Missing, blank or bad_value settings report the day label.
            var str = personal_center.instance.GetValue("//light_chart_group_global");
            if (string.IsNullOrEmpty(str) || string.IsNullOrWhiteSpace(str) ||
                str.Equals("bad_value"))
            {
                yield return "日线";
            }
            else
            {
                // The stored value is a position in this 12-entry list, 0 to 11; "1" selects
                // Periods.day.
                var perod_list = new List<Period> { Periods.trend, Periods.day, Periods.week, Periods.month,
                Periods.season, Periods.year, Periods.one_min, Periods.five_min, Periods.fifteen_min,
                Periods.thirty_min, Periods.sixty_min,new Period(12408,"120分") };
                yield return perod_list[Convert.ToInt32(str)].ToString();
            }

        }
        internal static IEnumerator<string> GetLeftItemStatus()
        {
            XmlDocument xmld = new XmlDocument();
            string status = "";
            try
            {
                // Any failure loading or reading the file is swallowed and leaves status empty; a
                // missing CheckState node leaves it null.
                xmld.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users", Helpers.GetCurUserName(), "SpecialAttentionSecuritiesConfig.xml"));
                var node = xmld.SelectSingleNode("//CheckState");
                status = node?.Attributes["state"].Value.ToString();
            }
            catch
            {

            }
            var str = status;
            // Only "0" to "5" produce a label; any other value yields nothing, so nothing is sent
            // for this entry.
            switch (str)
            {
                case "0":
                    yield return "恢复默认";
                    break;
                case "1":
                    yield return "分时走势预览";
                    break;
                case "2":
                    yield return "60日走势预览";
                    break;
                case "3":
                    yield return "所属细分行业";
                    break;
                case "4":
                    yield return "市盈(TTM)";
                    break;
                case "5":
                    yield return "主力净额";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Read by GetFlashNews at push time.
        /// </summary>
        public static bool FlashNewsOpen = false;
        internal static IEnumerator<string> GetFlashNews()
        {
            var location = FlashNewsOpen ? "开启" : "关闭";
            yield return location;
        }
        /// <summary>
        /// Read by GetHSindex as the prefix of the 盘口 status.
        /// </summary>
        public static string table_Item_Location;
        public static void PushStatusData()
        {

            // Level-2 authorization is read once per push and applied to every entry.
            var IsLevel2 = CurrentToken.AuthPassport.IsLevel2;
            foreach (var item in Get_Page_Status_Func)
            {
                var statuss = item.func();
                // Counts the values of one iterator from 1; it only feeds statusNameFormat.
                int index = 1;
                while (statuss.MoveNext())
                {
                    string itemstr = statuss.Current.ToString();
                    string index_name = "";
                    if (!string.IsNullOrEmpty(item.statusNameFormat))
                    {
                        index_name = string.Format(item.statusNameFormat, index);
                    }
                    else
                    {
                        index_name = item.statusName;
                    }
                    // Key-value entries are sent whatever the value; other entries skip the value
                    // "-1".
                    if (item.send_as_keyvalue)
                    {
                        StringBuilder str = new StringBuilder();
                        str.Append(item.key);
                        str.Append("=");
                        str.Append(itemstr);
                        CbasControl.SendActionAnywhere(24592, item.page,
                          Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.NoneMouse, CbasBurying.Block, null, new string[] { str.ToString(), index_name });
                    }
                    else if (itemstr != "-1")
                    {
                        // The 逐笔- prefix applies only to an entry named 盘口状态 under Level-2; no
                        // entry in the initial list carries that name.
                        if (IsLevel2 && item.statusName == "盘口状态")
                        {
                            itemstr = itemstr.Insert(0, "逐笔-");
                        }
                        CbasControl.SendActionAnywhere(24592, item.page,
                        Privotec.Cbas.CbasKeyInput.NoneKey, Privotec.Cbas.CbasMouseInput.NoneMouse, CbasBurying.Block, null, new string[] { itemstr, index_name });
                    }

                    index++;
                }
            }
        }
    }
}
