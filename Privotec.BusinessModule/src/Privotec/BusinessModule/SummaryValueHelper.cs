/*
 * Formats one candle summary field as display text paired with a theme brush key for its colour.
 * The field is picked by summary_id. Prices use the security's decimal count, while volume-style
 * fields are scaled into Chinese units of ten thousand, hundred million and trillion. Values that
 * are NaN, infinite or at double's limits show as -- in C1 colour before summary_id is looked at.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Privotec.Core;
using Privotec.Util;
using Privotec.UI;
using Privotec.UI.Control;
using Privotec.Sdk.Layout;
using Privotec.Sdk.ModuleModel;
using System.Windows.Controls;
using Privotec.UI.Constant;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using Flight.Base.Api;
using Flight.Sdk;
using Privotec.Sdk;
using Jalsavan.Sdk;
using Flight.Quote.Base;
using Privotec.Sdk.ApplicationFrame;
using Privotec.Sdk.Framework.Types;
using Jalsavan.Sdk.JalsavanConstants;

namespace Privotec.BusinessModule {
    public class SummaryValueHelper {
        public static KeyValuePair<string, string> MakeCandleSummaryValue(Security security, string summary_id, double value, double pre_close) {
            var format = "F";
            // For a security with 2 decimals this gives the format string F2.
            var pricFmt = format + CodeDecimalHelper.GetCodeDecimal(security).ToString();
            if (double.IsNaN(value) || double.MaxValue == value || double.MinValue == value || double.IsInfinity(value)) {
                return new KeyValuePair<string, string>("--", BrushKeys.C1);
            }
            switch (summary_id) {
                case "price": return new KeyValuePair<string, string>(value.ToString(pricFmt), BrushKeys.C1);
                case "close":
                case "open":
                case "settlement":
                    //这three个key与前收比较
                    //double科学计算法精度小数点后两位
                    var result = Math.Abs(value) > 100000000 || value.ToString().Contains("E") ? ScienceCalculate.ConvertToScienceCalculate(value, 2) : value.ToString(pricFmt);
                    // The colour comes from comparing with the previous close: higher is rise,
                    // lower is fall, equal is C1.
                    if (value > pre_close) return new KeyValuePair<string, string>(result, BrushKeys.DataRise);
                    else if (value < pre_close) return new KeyValuePair<string, string>(result, BrushKeys.DataFall);
                    else return new KeyValuePair<string, string>(result, BrushKeys.C1);
                // The change amount gets an explicit + sign when positive, and zero stays in C1.
                case "rise_and_fall": if (value > 0) return new KeyValuePair<string, string>("+" + value.ToString(pricFmt), BrushKeys.DataRise); if (value < 0) return new KeyValuePair<string, string>(value.ToString(pricFmt), BrushKeys.DataFall); else return new KeyValuePair<string, string>(value.ToString(pricFmt), BrushKeys.C1);
                // The value is a fraction: 0.0123 becomes +1.23% in rise colour, and -0.005
                // becomes -0.50% in fall colour.
                case "rise_precent": if (value > 0) return new KeyValuePair<string, string>("+" + (value * 100).ToString("F2") + "%", BrushKeys.DataRise); if (value < 0) return new KeyValuePair<string, string>((value * 100).ToString("F2") + "%", BrushKeys.DataFall); if (value == 0) return new KeyValuePair<string, string>((value * 100).ToString("F2") + "%", BrushKeys.C1); return new KeyValuePair<string, string>("--", BrushKeys.C1);
                // Unlike rise_precent, this value is not multiplied by 100, so 3.5 shows as 3.50%.
                case "turnover_rate": return new KeyValuePair<string, string>((value).ToString("F2") + "%", BrushKeys.Cyan8);
                // The value is multiplied by 100 and always prefixed with +, whatever its sign.
                case "amplitude": return new KeyValuePair<string, string>("+" + (value * 100).ToString("F2") + "%", BrushKeys.Cyan8);
                case "transaction_volume":
                case "transaction_amount":
                    // The bands go by magnitude with strict lower bounds. 123456 is divided by 1e4
                    // and becomes 12.35万, and 2.5e9 is divided by 1e8 and becomes 25.00亿. Exactly
                    // 10000, or anything within ±10000, prints as a plain F2 number.
                    if (value > 10000 && value < 100000000) return new KeyValuePair<string, string>((value / 10000).ToString("F2") + "万", BrushKeys.Cyan8);
                    else if (value >= 100000000 && value < 1000000000000) return new KeyValuePair<string, string>((value / 100000000).ToString("F2") + "亿", BrushKeys.Cyan8);
                    else if (value >= 1000000000000) return new KeyValuePair<string, string>((value / 1000000000000).ToString("F2") + "万亿", BrushKeys.Cyan8);
                    else if (value < -10000 && value > -100000000) return new KeyValuePair<string, string>((value / 10000).ToString("F2") + "万", BrushKeys.Cyan8);
                    else if (value <= -100000000 && value > -1000000000000) return new KeyValuePair<string, string>((value / 100000000).ToString("F2") + "亿", BrushKeys.Cyan8);
                    else if (value <= -1000000000000) return new KeyValuePair<string, string>((value / 1000000000000).ToString("F2") + "万亿", BrushKeys.Cyan8);
                    else return new KeyValuePair<string, string>(value.ToString("F2"), BrushKeys.Cyan8);
                // Position values are shown with no decimals.
                case "position": return new KeyValuePair<string, string>(value.ToString("F0"), BrushKeys.Cyan8);
                case "position_increase_daily": return new KeyValuePair<string, string>(value.ToString("F0"), BrushKeys.Cyan8);
                case "position_increase_daily_pre": return new KeyValuePair<string, string>(value.ToString("F2"), BrushKeys.Cyan8);
                case "no_value": return new KeyValuePair<string, string>("--", BrushKeys.C1);
                // An unrecognised id gives empty text, unlike no_value above, which shows --.
                default: return new KeyValuePair<string, string>("", BrushKeys.C1);
            }
        }
    }
}
